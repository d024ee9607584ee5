namespace VALRELIO.Auth.Biz.Services
{
	using VALRELIO.Runtime.Core.Loaders;
	using System;
	using VALRELIO.Runtime.Metadata.Services;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Biz.Query;
	using VALRELIO.Runtime.Metadata.Common;
	using VALRELIO.Org.Entities;
	using VALRELIO.Auth.Biz.Entities;

	/// <summary>
	/// 业务对象树授权表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.BizTreePermission")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IBizTreePermissionService : VALRELIO.Runtime.Biz.Service.IBaseEntityService, IQueryService, IGTPEntityService, IStronglyTypedService, IService, IEntityServiceConfig {
        /// <summary>
        /// 执行 RegPermissions 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool RegPermissions(VALRELIO.Auth.Biz.Entities.BizTreePermission[] AuthItem);
        
        /// <summary>
        /// 执行 ClearPermissions 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool ClearPermissions(string[] TargetEntityID);
        
        /// <summary>
        /// 执行 CheckPermission 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool CheckPermission(string TargetEntityID);
        
        /// <summary>
        /// 执行 GetPermittedOrgUnitList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        OrgUnit[] GetPermittedOrgUnitList(string TargetEntityID);
        
        /// <summary>
        /// 执行 GetPermittedBizObjCodeList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        string[] GetPermittedBizObjCodeList();
        
        /// <summary>
        /// 执行 GetPermittedBizObjIdList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        long[] GetPermittedBizObjIdList();
        
        /// <summary>
        /// 执行 GetPermissionFilter 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        Filter GetPermissionFilter(string TargetEntityName);
        
        /// <summary>
        /// 执行 AppendPermissions 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool AppendPermissions(VALRELIO.Auth.Biz.Entities.BizTreePermission[] ObjItem);
        
        /// <summary>
        /// 执行 GetCurrentAuthItems 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        VALRELIO.Auth.Biz.Entities.BizTreePermission[] GetCurrentAuthItems(string[] FullCode);
        
        /// <summary>
        /// 执行 GetPermissionJoinFilter 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        VALRELIO.Auth.Biz.Entities.BizPermissionJoinFilter GetPermissionJoinFilter(string TargetEntityName);

    }

    /// <summary>
    /// 泛型的业务对象树授权表业务接口。
    /// </summary>
    /// <typeparam name="TKey">主键类型。</typeparam>
    /// <typeparam name="TEntity">TEntity实体类。</typeparam>
    [VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
    [VALRELIO.Runtime.Core.Loaders.Generated()]
    public interface IBizTreePermissionService<TKey, TEntity> : VALRELIO.Runtime.Biz.Service.IBaseEntityService<TKey, TEntity>, IQueryService<TKey, TEntity>, IGTPEntityService<TKey, TEntity>, IStronglyTypedService, IService, IEntityServiceConfig
        where TEntity : VALRELIO.Auth.Biz.Entities.BizTreePermission {
        /// <summary>
        /// 执行 RegPermissions 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool RegPermissions(TEntity[] AuthItem);
        
        /// <summary>
        /// 执行 ClearPermissions 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool ClearPermissions(string[] TargetEntityID);
        
        /// <summary>
        /// 执行 CheckPermission 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool CheckPermission(string TargetEntityID);
        
        /// <summary>
        /// 执行 GetPermittedOrgUnitList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        OrgUnit[] GetPermittedOrgUnitList(string TargetEntityID);
        
        /// <summary>
        /// 执行 GetPermittedBizObjCodeList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        string[] GetPermittedBizObjCodeList();
        
        /// <summary>
        /// 执行 GetPermittedBizObjIdList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        long[] GetPermittedBizObjIdList();
        
        /// <summary>
        /// 执行 GetPermissionFilter 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        Filter GetPermissionFilter(string TargetEntityName);
        
        /// <summary>
        /// 执行 AppendPermissions 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool AppendPermissions(TEntity[] ObjItem);
        
        /// <summary>
        /// 执行 GetCurrentAuthItems 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        TEntity[] GetCurrentAuthItems(string[] FullCode);
        
        /// <summary>
        /// 执行 GetPermissionJoinFilter 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        VALRELIO.Auth.Biz.Entities.BizPermissionJoinFilter GetPermissionJoinFilter(string TargetEntityName);

    }
}
