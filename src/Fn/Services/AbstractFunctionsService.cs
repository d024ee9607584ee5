/*
 * Base class for the Functions entity service, keyed by Int64. Each IFunctionsService member is
 * implemented explicitly and only forwards its arguments to a protected abstract method of the
 * same name. A concrete subclass supplies the behavior by overriding those hooks, while callers
 * reach it through the interface. The entity name given to the constructor goes to
 * BaseEntityService, which provides the generic entity operations.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.EntityService;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Auth.Biz.Fn.Entities;

namespace VALRELIO.Auth.Biz.Fn.Services {
[Version("1.0.0.0")]
[Generated]
public abstract class AbstractFunctionsService : BaseEntityService<Int64, VALRELIO.Auth.Biz.Fn.Entities.Functions>, VALRELIO.Auth.Biz.Fn.Services.IFunctionsService
{
    /// <summary>
    /// Metadata name of the Functions entity, kept as a constant for subclasses.
    /// </summary>
    protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Functions";
    #region Methods ##
    [Generated]
    protected abstract IPagedList GetPageList(string FullCode, string condition, int pageSize, int pageIndex, bool needCount, string id, int type);
    [Generated]
    protected abstract void BatchRegFunction(Functions[] functions);
    [Generated]
    protected abstract void BatchUpdateGroupName(Int64[] FunctionsID, Int64 GroupName);
    [Generated]
    protected abstract FuncQueryItem[] QueryByFullCodes(string[] FullCode);
    [Generated]
    protected abstract Functions GetDetail(Int64 ID);
    [Generated]
    protected abstract int BatchDelete(Int64[] IDS);
    /// <summary>
    /// Hook behind IFunctionsService.BatchRemoveGroup. FnGroupService calls it with the IDs of a
    /// group's functions before it deletes that group.
    /// </summary>
    [Generated]
    protected abstract void BatchRemoveGroup(Int64[] IDs);
    [Generated]
    protected abstract FuncQueryItem[] GetReleVantFunctions(Int64[] IDs);
    #endregion
    /// <summary>
    /// Protected, so only subclasses can construct it; entityName is passed to BaseEntityService
    /// unchanged.
    /// </summary>
    protected AbstractFunctionsService(string entityName) : base(entityName)
    {
    }

    #region ## Interface Invoker ##
    /// <summary>
    /// With explicit implementations these members are visible only through the interface, and each
    /// one just calls the matching protected hook.
    /// </summary>
    [Generated]
    IPagedList IFunctionsService.GetPageList(string FullCode, string condition, int pageSize, int pageIndex, bool needCount, string id, int type)
    {
        return GetPageList(FullCode, condition, pageSize, pageIndex, needCount, id, type);
    }
    [Generated]
    void IFunctionsService.BatchRegFunction(Functions[] functions)
    {
        BatchRegFunction(functions);
    }
    [Generated]
    void IFunctionsService.BatchUpdateGroupName(Int64[] FunctionsID, Int64 GroupName)
    {
        BatchUpdateGroupName(FunctionsID, GroupName);
    }
    [Generated]
    FuncQueryItem[] IFunctionsService.QueryByFullCodes(string[] FullCode)
    {
        return QueryByFullCodes(FullCode);
    }
    [Generated]
    Functions IFunctionsService.GetDetail(Int64 ID)
    {
        return GetDetail(ID);
    }
    [Generated]
    int IFunctionsService.BatchDelete(Int64[] IDS)
    {
        return BatchDelete(IDS);
    }
    [Generated]
    void IFunctionsService.BatchRemoveGroup(Int64[] IDs)
    {
        BatchRemoveGroup(IDs);
    }
    [Generated]
    FuncQueryItem[] IFunctionsService.GetReleVantFunctions(Int64[] IDs)
    {
        return GetReleVantFunctions(IDs);
    }
    #endregion
}
}
