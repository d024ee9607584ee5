namespace VALRELIO.Auth.Biz.Fn.Tpl.Services
{
	using VALRELIO.Runtime.Core.Loaders;
	using System;
	using VALRELIO.Runtime.Metadata.Services;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Biz.Query;
	using VALRELIO.Runtime.Metadata.Common;
	using VALRELIO.Auth.Biz.Fn.Tpl.Entities;

	/// <summary>
	/// 功能模板关系表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.Fn.Tpl.FnTemplateRel")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IFnTemplateRelService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, FnTemplateRel>, IQueryService<long, FnTemplateRel>, IGTPEntityService<long, FnTemplateRel>, IStronglyTypedService, IService, IEntityServiceConfig {
	}
}
