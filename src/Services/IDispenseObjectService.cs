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
	/// 派发对象（组织单元）表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.DispenseObject")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IDispenseObjectService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, DispenseObject>, IQueryService<long, DispenseObject>, IGTPEntityService<long, DispenseObject>, IStronglyTypedService, IService, IEntityServiceConfig {
	}
}
