namespace VALRELIO.Auth.Biz.Services
{
	using VALRELIO.Runtime.Core.Loaders;
	using System;
	using VALRELIO.Runtime.Metadata.Services;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Biz.Query;
	using VALRELIO.Runtime.Metadata.Common;
	using VALRELIO.Auth.Biz.Entities;

	/// <summary>
	/// 标签表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.Label")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface ILabelService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, Label>, IQueryService<long, Label>, IGTPEntityService<long, Label>, IStronglyTypedService, IService, IEntityServiceConfig {
        /// <summary>
        /// 执行 GetList 方法。
        /// </summary>
        /// <param name="args">方法参数。</param>
        /// <returns>返回数据。</returns>
        [VALRELIO.Runtime.Biz.Service.Transaction(VALRELIO.Runtime.Metadata.Common.TransactionType.None)]
        [VALRELIO.Runtime.Core.Loaders.Generated()]
        VALRELIO.Auth.Biz.Entities.Label[] GetList();

    }
}
