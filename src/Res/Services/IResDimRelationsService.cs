namespace VALRELIO.Auth.Biz.Res.Services
{
	using VALRELIO.Runtime.Core.Loaders;
	using System;
	using VALRELIO.Runtime.Metadata.Services;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Biz.Query;
	using VALRELIO.Runtime.Metadata.Common;
	using VALRELIO.Auth.Biz.Res.Entities;

	/// <summary>
	/// 资源维度关系表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.Res.ResDimRelations")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IResDimRelationsService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, ResDimRelations>, IQueryService<long, ResDimRelations>, IGTPEntityService<long, ResDimRelations>, IStronglyTypedService, IService, IEntityServiceConfig {
	}
}
