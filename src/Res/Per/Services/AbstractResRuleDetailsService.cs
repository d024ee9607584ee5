using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.Auth.Biz.Res.Per.Services
{
/// <summary>
/// ResRuleDetails的业务接口
/// </summary>
[Generated]
[Version("1.0.0.0")]
public abstract class AbstractResRuleDetailsService :
			RuleDetailsService<ResRuleDetails>, IResRuleDetailsService
{
	/// <summary>
	/// 用于初始化<see cref="ResRuleDetails"/>的元数据名的常量
	/// </summary>
	protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Per.ResRuleDetails";

	/// <summary>
	/// 使用指定的元数据名初始化<see cref="AbstractResRuleDetailsService"/>
	/// </summary>
	/// <param name="entityName">元数据名</param>
	protected AbstractResRuleDetailsService(string entityName)
		: base(entityName)
	{
	}
}
}
