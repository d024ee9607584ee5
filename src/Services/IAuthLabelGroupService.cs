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
	/// 标签组表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.AuthLabelGroup")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IAuthLabelGroupService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, AuthLabelGroup>, IQueryService<long, AuthLabelGroup>, IGTPEntityService<long, AuthLabelGroup>, IStronglyTypedService, IService, IEntityServiceConfig {
	}
}
