/*
 * Provides the abstract base for the data resource service: it builds on an entity service keyed
 * by Int64 over DataResource and implements IDataResourceService with explicit interface members.
 * Each interface member forwards its arguments unchanged to a protected abstract method, so a
 * subclass supplies the real paging, code lookup, detail and batch-delete logic, while outside
 * callers reach it only through the interface.
 */
namespace VALRELIO.Auth.Biz.Res.Services
{
    using VALRELIO.Auth.Biz.Res.Entities;
    using VALRELIO.Runtime.Biz.Service;
    using System;

    /// <summary>
    /// 数据资源服务的抽象类
    /// </summary>
    [VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
    [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
    public abstract class AbstractDataResourceService : BaseEntityService<Int64, DataResource>, IDataResourceService
    {
        /// <summary>
        /// 获取服务的实体名。
        /// </summary>
        protected const  string METADATA_NAME = "VALRELIO.Auth.Biz.Res.DataResource";

        #region Constructors

        /// <summary>
        /// 构造一个新的AbstractService.DataResource服务实例。
        /// </summary>
        protected AbstractDataResourceService(string entityName) : base(entityName)
        {
        }

        #endregion Constructors

        #region 方法
		
        /// <summary>
        /// 获取列表数据
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
		protected abstract IPagedList GetPageList(string condition, int pageSize, int pageIndex, bool needCount, Boolean ContainBuildIn, String FullCode);
		
        /// <summary>
        /// 获取列表数据
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
        IPagedList IDataResourceService.GetPageList(string condition, int pageSize, int pageIndex, bool needCount, Boolean ContainBuildIn, String FullCode)
        {
            // Because this member is an explicit interface implementation, callers must hold an
            // IDataResourceService reference; the call passes all six arguments in the same order
            // to the subclass override.
            return GetPageList(condition, pageSize, pageIndex, needCount, ContainBuildIn, FullCode);
        }
		
        /// <summary>
        /// 通过权限编码加载数据，用于资源类型管理定制界面的资源加载，添加自定义界面加载数据的功能
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
		protected abstract ResQueryItem[] QueryByFullCodes(String[] QueryByFullCodes);
		
        /// <summary>
        /// 通过权限编码加载数据，用于资源类型管理定制界面的资源加载，添加自定义界面加载数据的功能
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
        ResQueryItem[] IDataResourceService.QueryByFullCodes(String[] QueryByFullCodes)
        {
            // The parameter shares the method's name and shadows it inside this body, so the this
            // qualifier is needed to call the abstract method rather than the string array.
            return this.QueryByFullCodes(QueryByFullCodes);
        }
		
        /// <summary>
        /// 数据资源的详情服务方法
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
		protected abstract DataResource GetDetail(Int64 Arg);
		
        /// <summary>
        /// 数据资源的详情服务方法
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
        DataResource IDataResourceService.GetDetail(Int64 Arg)
        {
            // The id goes straight to the subclass, which decides what a missing record yields.
            return GetDetail(Arg);
        }
		
        /// <summary>
        /// 数据资源的批量删除
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
		protected abstract Int32 BatchDelete(Int64[] IDS);
		
        /// <summary>
        /// 数据资源的批量删除
        /// </summary>
        [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute]
        Int32 IDataResourceService.BatchDelete(Int64[] IDS)
        {
            // The Int32 produced by the subclass override is passed back to the caller unchanged.
            return BatchDelete(IDS);
        }
        #endregion
    }
}
