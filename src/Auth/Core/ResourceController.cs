// Auth product (own code): what the metadata service and the rule builders ask of a resource.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.Core.Adapter;
using VALRELIO.Auth.ViewFormatter;

namespace VALRELIO.Auth.Core
{
    /// <summary>Front of one adapter: its abilities, metadata, tree, list, pages and script functions.</summary>
    public class ResourceController
    {
        private readonly IResAdapter adapter;

        public ResourceController(IResAdapter adapter)
        {
            if (adapter == null) throw new ArgumentNullException("adapter");
            this.adapter = adapter;
        }

        public bool ScriptFunctionAble { get { return adapter.ScriptFunctionAble; } }
        public bool TreeFormatAble { get { return adapter.TreeAble; } }
        public bool GirdFormatAble { get { return adapter.GridAble; } }

        public IList GetList()
        {
            return adapter.GetList();
        }

        public IGTPPropertyInfoCollection GetMetaInfoList()
        {
            return adapter.GetMetaInfoList();
        }

        public List<AuthResEntity> GetRootResource()
        {
            return adapter.GetRoots();
        }

        /// <summary>Children of node pid (of node type type); level &gt; 0 also takes that many further levels, flat.</summary>
        public List<AuthResEntity> GetChildResources(string pid, string type, int level)
        {
            List<AuthResEntity> result = adapter.GetChildren(pid, type);
            List<AuthResEntity> layer = result;
            for (int i = 0; i < level && layer.Count > 0; i++)
            {
                layer = layer.Where(e => !e.IsLeaf).SelectMany(e => adapter.GetChildren(e.ID, e.Type)).ToList();
                result.AddRange(layer);
            }
            return result;
        }

        public List<AuthResEntity> GetScriptFunctions()
        {
            return adapter.GetScriptFunctions();
        }

        /// <summary>Every resource of the adapter, as a List&lt;IAuthResEntity&gt;.</summary>
        public IList GetAuthResEntityList()
        {
            return adapter.GetAll().Cast<IAuthResEntity>().ToList();
        }

        /// <summary>One page (pageIndex 1-based, below 1 = all) of resources whose name contains condition, sorted by the property sort.</summary>
        public AuthResEntityPageInfo GetAuthResEntityPageInfo(string condition, string sort, int pageSize, int pageIndex)
        {
            int total;
            List<AuthResEntity> list = adapter.GetPage(condition, sort, pageSize, pageIndex, out total);
            return new AuthResEntityPageInfo
            {
                pageIndex = pageIndex,
                pageCount = pageSize < 1 || pageIndex < 1 ? 1 : (total + pageSize - 1) / pageSize,
                EntityList = list
            };
        }
    }
}
