namespace VALRELIO.Auth.Biz.Services
{
	using VALRELIO.Runtime.Core.Loaders;
	using System;
	using VALRELIO.Runtime.Metadata.Services;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Biz.Query;
	using VALRELIO.Runtime.Metadata.Common;
	using VALRELIO.Auth.Biz.Entities;
	using VALRELIO.Org.Entities;
	using VALRELIO.Auth.Biz.Fn.Per.Entities;

	/// <summary>
	/// 派发规则表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.DispenseRule")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IDispenseRuleService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, DispenseRule>, IQueryService<long, DispenseRule>, IGTPEntityService<long, DispenseRule>, IStronglyTypedService, IService, IEntityServiceConfig {
        /// <summary>
        /// 执行 GetPageListByPoco 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        IPagedList GetPageListByPoco(VALRELIO.Auth.Biz.Fn.Per.Entities.FuncPerCondition Condition, int PageIndex, int PageSize, bool NeedCount);
        
        /// <summary>
        /// 执行 BatchDelete 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool BatchDelete(long[] ID);
        
        /// <summary>
        /// 执行 RegDispense 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        long[] RegDispense(VALRELIO.Auth.Biz.Entities.DispenseRule[] rules);
        
        /// <summary>
        /// 执行 SetDispenseRange 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        long[] SetDispenseRange(VALRELIO.Auth.Biz.Entities.SetDispenseCmdData CmdParams);
        
        /// <summary>
        /// 执行 GetCurrentDispense 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        VALRELIO.Auth.Biz.Entities.DispenseRange GetCurrentDispense();
        
        /// <summary>
        /// 执行 GetCurrentDispenseOrgUnits 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        OrgUnit[] GetCurrentDispenseOrgUnits(OrgUnit[] objs);
        
        /// <summary>
        /// 执行 IsDeipenseAdmin 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.Auto)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        bool IsDeipenseAdmin();

    }
}
