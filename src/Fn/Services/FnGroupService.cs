/*
 * Service for function groups (FnGroup entities) with Int64 keys. The abstract base exposes
 * GetDetail through IFnGroupService by forwarding to a protected override. FnGroupService
 * implements it by loading the group and attaching the full resource record from
 * IDataResourceService. Updates and saves pass through ProcessFnGrp before reaching the base
 * service. Deleting a group first detaches its functions and removes the OptRule rows tied to it,
 * and only then deletes the group row.
 */
using System;
using System.Linq;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.EntityService;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;

using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Services;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Entities;

namespace VALRELIO.Auth.Biz.Fn.Services
{
    [Version("1.0.0.0")]
	[Generated]
	public abstract class AbstractFnGroupService: BaseEntityService<Int64, VALRELIO.Auth.Biz.Fn.Entities.FnGroup>, VALRELIO.Auth.Biz.Fn.Services.IFnGroupService
	{
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.FnGroup";
		#region Methods ##
		[Generated]
		protected abstract VALRELIO.Auth.Biz.Fn.Entities.FnGroup GetDetail(Int64 ID);
		#endregion
		protected AbstractFnGroupService(string entityName) : base(entityName)
		{
		}

		#region ## Interface Invoker ##
		[Generated]
		VALRELIO.Auth.Biz.Fn.Entities.FnGroup IFnGroupService.GetDetail(Int64 ID)
		{ 
		return GetDetail(ID);
		}
		#endregion
	}
}
namespace VALRELIO.Auth.Biz.Fn.Services {
using VALRELIO.Services.Common.Services;
using VALRELIO.Auth.Biz.Fn.Entities;

/// <summary>
/// 功能组实体操作类GTP.Auth.Biz.Fn.FnGroup。
/// 该类继承<c>VALRELIO.Auth.Biz.Fn.Services.AbstractFnGroupService</c>。
/// <p>该类由模型工具于 星期二, 14 四月 2015 17:33:09 生成。</p>
/// </summary>
[Business("VALRELIO.Auth.Biz.Fn.FnGroup",MetadataRuntimeType.Simple)]
public class FnGroupService : AbstractFnGroupService
{
    private static void ProcessFnGrp(FnGroup grp)
    {
    }

    protected override FnGroup GetDetail(long ID)
    {
        var bizResult = GetEntity(ID);                     //功能组
        // A group that has a resource gets the record that GetDetail returns for its ResourceId.
        if (null != bizResult.Resource)                    //增加资源具体数据
        {
            bizResult.Resource = ServiceFactory.GetService<IDataResourceService>()
                    .GetDetail(bizResult.Resource.ResourceId);
        }
        else
        {                                                  //如果资源是null，必须增加资源
            // A group with no resource is given the first resource whose AdapterType equals
            // "#BoolAdapter". Only the returned object is changed; nothing is saved here.
            var resources = ServiceFactory.GetService<IDataResourceService>()
                                                 .GetEntityList(new Criteria().SetFilter(
                                                            Filter.Equal("AdapterType", "#BoolAdapter")));
            // First throws when no resource matches, so at least one such resource must exist.
            var resource = resources.First();
            bizResult.Resource = ServiceFactory.GetService<IDataResourceService>()
                                      .GetDetail(resource.ResourceId);
        }
        return bizResult;
    }

    protected override int UpdateEntity(FnGroup entity)
    {
        // Runs the group through ProcessFnGrp before the base update, just as SaveChanges does.
        ProcessFnGrp(entity);
        return base.UpdateEntity(entity);
    }

    protected override int SaveChanges(FnGroup entity)
    {
        ProcessFnGrp(entity);
        return base.SaveChanges(entity);
    }

    protected override int DeleteEntity(KeyCriteria<long> key)
    {
        //清理当前组下的功能 
        var fnSvc = ServiceFactory.GetService<IFunctionsService>();
        // Finds the functions whose FnGroup equals the key being deleted. The Count check skips
        // BatchRemoveGroup when the group has no functions.
        var functions = fnSvc.GetEntityList(new Criteria().SetFilter(Filter.Equal("FnGroup", key.Key)));
        if (functions.Count > 0)
            fnSvc.BatchRemoveGroup(functions.Select(item => item.FunctionId).ToArray());

        //功能需要删除授权
        var optSvc = ServiceFactory.GetService<IOptRuleService>();
        // Deletes the OptRule rows for this group by condition, directly on the OptRule service's
        // data source, without loading them first.
        EntityServiceUtils.DeleteEntity(optSvc.DataSourceName,
             "VALRELIO.Auth.Biz.Fn.Per.OptRule",Condition.Equal("FnGroup",key.Key));
        // The group row is deleted last, after its functions are detached and its rules are
        // removed.
        return base.DeleteEntity(key);
    }

    /// <summary>
    /// Registers under METADATA_NAME; the second constructor lets a subclass use a different entity
    /// name.
    /// </summary>
    protected FnGroupService()
        : base(METADATA_NAME )
    {
    }

    protected FnGroupService(string entityName)
        : base(entityName )
    {
    }
}
}
