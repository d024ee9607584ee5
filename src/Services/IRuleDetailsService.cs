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
	/// 授权规则细节业务接口（不区分细节实体）。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.RuleDetails")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IRuleDetailsService : VALRELIO.Runtime.Biz.Service.IBaseEntityService, IQueryService, IGTPEntityService, IStronglyTypedService, IService, IEntityServiceConfig {
	}

	/// <summary>
	/// 授权规则细节业务接口；TEntity 为具体的细节实体（OptRuleDetail、ResRuleDetails、TemplateDetails）。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.RuleDetails")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IRuleDetailsService<TEntity> : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long, TEntity>, IQueryService<long, TEntity>, IGTPEntityService<long, TEntity>, IStronglyTypedService, IService, IEntityServiceConfig
		where TEntity : RuleDetails {
	}
}
