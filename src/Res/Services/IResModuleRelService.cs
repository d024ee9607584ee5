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
	/// 资源与模块关系表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.Res.ResModuleRel")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IResModuleRelService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, ResModuleRel>, IQueryService<long, ResModuleRel>, IGTPEntityService<long, ResModuleRel>, IStronglyTypedService, IService, IEntityServiceConfig {
	}
}
