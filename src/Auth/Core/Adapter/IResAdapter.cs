// Auth product (own code): the adapters that describe a kind of resource and serve its rows.
using System.Collections;
using System.Collections.Generic;
using VALRELIO.Auth.ViewFormatter;

namespace VALRELIO.Auth.Core.Adapter
{
    /// <summary>Anything an adapter serves: it has an id and a display name.</summary>
    public interface IAuthResource
    {
        string ID { get; }
        string Name { get; }
    }

    public interface IMetaInfoAble
    {
        IGTPPropertyInfoCollection GetMetaInfoList();
    }

    /// <summary>
    /// A kind of resource ("EntityAdapter", "OrgAdapter", "#BoolAdapter", "#NumAdapter", "#DateTimeAdapter").
    /// Callers go through <see cref="ResourceController"/>, which asks the abilities before the rows.
    /// </summary>
    public interface IResAdapter : IMetaInfoAble
    {
        bool TreeAble { get; }
        bool GridAble { get; }
        bool ScriptFunctionAble { get; }
        /// <summary>The rows themselves (entities), for a grid; empty for plain values.</summary>
        IList GetList();
        List<AuthResEntity> GetRoots();
        /// <summary>Direct children of node pid whose node type is type.</summary>
        List<AuthResEntity> GetChildren(string pid, string type);
        /// <summary>Every resource of the adapter, flat.</summary>
        List<AuthResEntity> GetAll();
        /// <summary>A page of resources whose name contains condition (all when empty), sorted by the property sort.</summary>
        List<AuthResEntity> GetPage(string condition, string sort, int pageSize, int pageIndex, out int total);
        /// <summary>Dynamic values ("current user's department", "today") that a rule may use instead of a fixed one.</summary>
        List<AuthResEntity> GetScriptFunctions();
    }

    /// <summary>An adapter over one entity type (or one organisation type).</summary>
    public interface IEntityAdapter : IResAdapter
    {
        string EntityName { get; }
    }
}
