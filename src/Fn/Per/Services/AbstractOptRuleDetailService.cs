using System;
using VALRELIO.Runtime.Biz.Entity;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Services.Transaction;
using VALRELIO.Runtime.DataObject.Metadata;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Services;
#region 全局引用区
using System;
using VALRELIO.Runtime.Biz.Entity;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Services.HListModel;
using VALRELIO.Runtime.Services.Transaction;
using VALRELIO.Runtime.DataObject.Metadata;
#endregion

namespace VALRELIO.Auth.Biz.Fn.Per.Services {
	/// <summary>
	/// VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail Service for OptRuleDetail of Auth
	/// 授权规则详细_版本1
	/// </summary>
	[Version("1.0.0.0"), Generated]	
	public abstract class AbstractOptRuleDetailService : VALRELIO.Auth.Biz.Services.RuleDetailsService<OptRuleDetail>, IOptRuleDetailService {
		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail 的元数据名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail";

	    /// <summary>
	    /// VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail 的构造操作
		/// <param name="entityName">实体名称（由工具生成）</param>
	    /// </summary>
	    protected AbstractOptRuleDetailService(string entityName) : base(entityName) {
		}
	}
}
