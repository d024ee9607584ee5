using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;

namespace VALRELIO.Auth.Biz.Res.Per.Services
{
/// <summary>
/// ResRuleDetails的业务接口实现
/// </summary>
[Business("VALRELIO.Auth.Biz.Res.Per.ResRuleDetails", MetadataRuntimeType.Instantiation)]
public class ResRuleDetailsService : AbstractResRuleDetailsService
{
	/// <summary>
	/// 初始化<see cref="ResRuleDetailsService"/>类的新实例。
	/// </summary>
	protected ResRuleDetailsService()
		: base("VALRELIO.Auth.Biz.Res.Per.ResRuleDetails")
	{
	}

	/// <summary>
	/// 使用指定的entityName初始化<see cref="ResRuleDetailsService"/>类的新实例。
	/// </summary>
	/// <param name="entityName">指定的entityName。</param>
	protected ResRuleDetailsService(string entityName)
		: base(entityName)
	{
	}
}
}
