namespace VALRELIO.Auth.Biz.Res.Per.Services
{
	using VALRELIO.Runtime.Core.Loaders;
	using System;
	using VALRELIO.Runtime.Metadata.Services;
	using VALRELIO.Runtime.Biz.Service;
	using VALRELIO.Runtime.Biz.Query;
	using VALRELIO.Runtime.Metadata.Common;
	using VALRELIO.Auth.Biz.Services;
	using VALRELIO.Auth.Biz.Res.Per.Entities;

	/// <summary>
	/// 资源授权规则细节表业务接口。
	/// </summary>
	[VALRELIO.Runtime.Core.Loaders.Business("VALRELIO.Auth.Biz.Res.Per.ResRuleDetails")]
	[VALRELIO.Runtime.Core.Loaders.Version("1.0.0.0")]
	[VALRELIO.Runtime.Core.Loaders.Generated()]
	public interface IResRuleDetailsService : IRuleDetailsService<ResRuleDetails> {
	}
}
