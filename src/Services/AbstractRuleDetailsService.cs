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

namespace VALRELIO.Auth.Biz.Services{
	/// <summary>
	/// VALRELIO.Auth.Biz.RuleDetails Service for RuleDetails
	/// 授权服务_版本1_授权规则细节上认领
	/// </summary>
	[Version("1.0.0.0"), Generated]	
	public abstract class AbstractRuleDetailsService<TEntity> : BaseEntityService<long, TEntity>, IRuleDetailsService, IRuleDetailsService<TEntity> where TEntity : Entities.RuleDetails {
		/// <summary>
		/// VALRELIO.Auth.Biz.RuleDetails 的元数据名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.RuleDetails";

        /// <summary>
        /// VALRELIO.Auth.Biz.RuleDetails 的构造操作
		/// <param name="entityName">实体名称（由工具生成）</param>
	    /// </summary>	
	    protected AbstractRuleDetailsService(string entityName) : base(entityName) {
		}
	}

	/// <summary>
	/// VALRELIO.Auth.Biz.RuleDetails Service for RuleDetails
	/// 授权服务_版本1_授权规则细节上认领
	/// </summary>
	[Business("VALRELIO.Auth.Biz.RuleDetails", MetadataRuntimeType.Service)]
	public abstract class RuleDetailsService<TEntity> : AbstractRuleDetailsService<TEntity> where TEntity : Entities.RuleDetails {
		/// <summary>
		/// VALRELIO.Auth.Biz.RuleDetails 的构造操作
		/// </summary>
		protected RuleDetailsService(string entityName) : base(entityName) {
		}
	}
}
