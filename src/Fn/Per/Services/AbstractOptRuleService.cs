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
using VALRELIO.Org.Entities;
using VALRELIO.Auth.Biz.Res.Entities;
#region 全局引用区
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
#endregion

namespace VALRELIO.Auth.Biz.Fn.Per.Services {
	/// <summary>
	/// VALRELIO.Auth.Biz.Fn.Per.OptRule Service for OptRule of Auth
	/// 授权服务_版本1.2_授权规则
	/// </summary>
	[Version("1.0.0.0"), Generated]	
	public abstract class AbstractOptRuleService : BaseEntityService<long, OptRule>, IOptRuleService {
		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.OptRule 的元数据名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptRule";

	    /// <summary>
	    /// VALRELIO.Auth.Biz.Fn.Per.OptRule 的构造操作
		/// <param name="entityName">实体名称（由工具生成）</param>
	    /// </summary>
	    protected AbstractOptRuleService(string entityName) : base(entityName) {
		}

		/// <summary>
		/// 在配置授权规则时，进行规则增加。同时更新规则的上下结构信息和设置规则的资源信息。
		/// </summary>
		/// <param name="RegParam">共享授权配置参数</param>
		/// <returns></returns>
		[Generated]
		protected abstract RegRuleRetVal RegRules(RegParam RegParam );

		/// <summary>
		/// 在配置授权规则时，进行规则增加。同时更新规则的上下结构信息和设置规则的资源信息， 并进行授权（授权信息传进来时已填充完整）。
		/// </summary>
		/// <param name="RegParam">共享授权配置参数</param>
		/// <returns></returns>
		[Generated]
		protected abstract long[] RegAndAccredit(RegParam RegParam );

		/// <summary>
		/// GetPageListByPoco Method
		/// </summary>
		/// <param name="criteria">生成SQL参数对象</param>
		/// <param name="Condition">表达式_必填</param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="pageIndex">指定页数，当页数小于1时，会检索全部</param>
		/// <param name="needCount">是否需要总数</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract IPagedList GetPageListByPoco(Criteria criteria ,FuncPerCondition Condition ,int pageSize ,int pageIndex ,bool needCount );

		/// <summary>
		/// BatchDelRule Method
		/// </summary>
		/// <param name="IDs">规则ID，数组类型</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract int BatchDelRule(long[] IDs );

		/// <summary>
		/// BatchSuspendRule Method
		/// </summary>
		/// <param name="IDs">规则ID，数组类型</param>
		/// <param name="isSuspend">是否禁用</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract int BatchSuspendRule(long[] IDs ,bool isSuspend );

		/// <summary>
		/// BatchAccredit Method
		/// </summary>
		/// <param name="Info">授权人员组标志_填TrueAccount</param>
		/// <param name="Detail">授权细节</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract bool BatchAccredit(AccreditInfo Info ,OptRuleDetail[] Detail );

		/// <summary>
		/// SingleAccredit Method
		/// </summary>
		/// <param name="Info">授权人员组标志_填TrueAccount</param>
		/// <param name="Detail">授权细节</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract bool SingleAccredit(AccreditInfo Info ,OptRuleDetail[] Detail );

		/// <summary>
		/// BatchValueAccredit Method
		/// </summary>
		/// <param name="IDs">主体ID</param>
		/// <param name="RuleData">规则数据</param>
		/// <param name="RuleXml">规则xml模板</param>
		/// <param name="IsAll">是否所有人员</param>
		/// <param name="IsDefRes">是否使用默认资源</param>
		/// <param name="IsSetResRange">是否配置了资源范围</param>
		/// <param name="IsInherit">是否继承授权</param>
		/// <param name="ValType">参数默认值的类型(0非相对值,1相对值,2模糊搜索)</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract bool BatchValueAccredit(long[] IDs ,string RuleData ,string RuleXml ,bool IsAll ,bool IsDefRes ,bool IsSetResRange ,bool IsInherit ,int ValType );

		/// <summary>
		/// GetDetail Method
		/// </summary>
		/// <param name="Arg">参数</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract OptRule GetDetail(long Arg );

		/// <summary>
		/// ClearByOgu Method
		/// </summary>
		[Generated]
		protected abstract void ClearByOgu();

		/// <summary>
		/// GetResourceByRuleIDS Method
		/// </summary>
		/// <param name="RuleIDs">规则数组</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract DataResource[] GetResourceByRuleIDS(long[] RuleIDs );

		/// <summary>
		/// GetOguByDetailID Method
		/// </summary>
		/// <param name="FnFullCode">功能代码</param>
		/// <param name="Details">授权细节</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract OrgUnit[] GetOguByDetailID(string FnFullCode ,RuleDetails Details );

		/// <summary>
		/// AuditPermit Method
		/// </summary>
		/// <param name="ID">规则数组ID</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract long[] AuditPermit(long[] ID );

		/// <summary>
		/// 在配置授权规则时，进行规则增加。同时更新规则的上下结构信息和设置规则的资源信息。
		/// </summary>
		/// <param name="RegParam">共享授权配置参数</param>
		/// <returns></returns>
		[Generated]
		RegRuleRetVal IOptRuleService.RegRules(RegParam RegParam ) {
			// Each explicit IOptRuleService member below only forwards to its protected abstract
			// counterpart, so the behaviour lives entirely in the subclass override.
			return this.RegRules(RegParam);
		}

		/// <summary>
		/// 在配置授权规则时，进行规则增加。同时更新规则的上下结构信息和设置规则的资源信息， 并进行授权（授权信息传进来时已填充完整）。
		/// </summary>
		/// <param name="RegParam">共享授权配置参数</param>
		/// <returns></returns>
		[Generated]
		long[] IOptRuleService.RegAndAccredit(RegParam RegParam ) {
			// Per the summary, the accredit data inside RegParam is expected to be fully filled
			// before this call.
			return this.RegAndAccredit(RegParam);
		}

		/// <summary>
		/// GetPageListByPoco Entry
		/// </summary>
		/// <param name="criteria">生成SQL参数对象</param>
		/// <param name="Condition">表达式_必填</param>
		/// <param name="pageSize">每页记录数</param>
		/// <param name="pageIndex">指定页数，当页数小于1时，会检索全部</param>
		/// <param name="needCount">是否需要总数</param>
		/// <returns>()</returns>
		[Generated]
		IPagedList IOptRuleService.GetPageListByPoco(Criteria criteria ,FuncPerCondition Condition ,int pageSize ,int pageIndex ,bool needCount ) {
			// A pageIndex below 1 returns all records, per the parameter's own description;
			// needCount asks for the total as well.
			return this.GetPageListByPoco(criteria, Condition, pageSize, pageIndex, needCount);
		}

		/// <summary>
		/// BatchDelRule Entry
		/// </summary>
		/// <param name="IDs">规则ID，数组类型</param>
		/// <returns>()</returns>
		[Generated]
		int IOptRuleService.BatchDelRule(long[] IDs ) {
			// The int result is whatever count the override returns for the given IDs.
			return this.BatchDelRule(IDs);
		}

		/// <summary>
		/// BatchSuspendRule Entry
		/// </summary>
		/// <param name="IDs">规则ID，数组类型</param>
		/// <param name="isSuspend">是否禁用</param>
		/// <returns>()</returns>
		[Generated]
		int IOptRuleService.BatchSuspendRule(long[] IDs ,bool isSuspend ) {
			// The same entry both suspends and re-enables rules; isSuspend selects which of the
			// two.
			return this.BatchSuspendRule(IDs, isSuspend);
		}

		/// <summary>
		/// BatchAccredit Entry
		/// </summary>
		/// <param name="Info">授权人员组标志_填TrueAccount</param>
		/// <param name="Detail">授权细节</param>
		/// <returns>()</returns>
		[Generated]
		bool IOptRuleService.BatchAccredit(AccreditInfo Info ,OptRuleDetail[] Detail ) {
			// Info is expected to carry the TrueAccount flag, per the parameter description.
			return this.BatchAccredit(Info, Detail);
		}

		/// <summary>
		/// SingleAccredit Entry
		/// </summary>
		/// <param name="Info">授权人员组标志_填TrueAccount</param>
		/// <param name="Detail">授权细节</param>
		/// <returns>()</returns>
		[Generated]
		bool IOptRuleService.SingleAccredit(AccreditInfo Info ,OptRuleDetail[] Detail ) {
			// Takes the same arguments as BatchAccredit; the override alone decides how the single
			// and batch cases differ.
			return this.SingleAccredit(Info, Detail);
		}

		/// <summary>
		/// BatchValueAccredit Entry
		/// </summary>
		/// <param name="IDs">主体ID</param>
		/// <param name="RuleData">规则数据</param>
		/// <param name="RuleXml">规则xml模板</param>
		/// <param name="IsAll">是否所有人员</param>
		/// <param name="IsDefRes">是否使用默认资源</param>
		/// <param name="IsSetResRange">是否配置了资源范围</param>
		/// <param name="IsInherit">是否继承授权</param>
		/// <param name="ValType">参数默认值的类型(0非相对值,1相对值,2模糊搜索)</param>
		/// <returns>()</returns>
		[Generated]
		bool IOptRuleService.BatchValueAccredit(long[] IDs ,string RuleData ,string RuleXml ,bool IsAll ,bool IsDefRes ,bool IsSetResRange ,bool IsInherit ,int ValType ) {
			// ValType follows the documented codes: 0 for a non-relative value, 1 for a relative
			// value, 2 for a fuzzy search.
			return this.BatchValueAccredit(IDs, RuleData, RuleXml, IsAll, IsDefRes, IsSetResRange, IsInherit, ValType);
		}

		/// <summary>
		/// GetDetail Entry
		/// </summary>
		/// <param name="Arg">参数</param>
		/// <returns>()</returns>
		[Generated]
		OptRule IOptRuleService.GetDetail(long Arg ) {
			// Arg is passed on unchanged; what it identifies is decided by the override.
			return this.GetDetail(Arg);
		}

		/// <summary>
		/// ClearByOgu Entry
		/// </summary>
		[Generated]
		void IOptRuleService.ClearByOgu() {
			// Takes no arguments, so the override must get any scope it needs from context rather
			// than from the caller.
			this.ClearByOgu();
		}

		/// <summary>
		/// GetResourceByRuleIDS Entry
		/// </summary>
		/// <param name="RuleIDs">规则数组</param>
		/// <returns>()</returns>
		[Generated]
		DataResource[] IOptRuleService.GetResourceByRuleIDS(long[] RuleIDs ) {
			// Rule IDs are passed on unchanged; order and duplicates are left to the override.
			return this.GetResourceByRuleIDS(RuleIDs);
		}

		/// <summary>
		/// GetOguByDetailID Entry
		/// </summary>
		/// <param name="FnFullCode">功能代码</param>
		/// <param name="Details">授权细节</param>
		/// <returns>()</returns>
		[Generated]
		OrgUnit[] IOptRuleService.GetOguByDetailID(string FnFullCode ,RuleDetails Details ) {
			// FnFullCode and Details go to the override unchanged.
			return this.GetOguByDetailID(FnFullCode, Details);
		}

		/// <summary>
		/// AuditPermit Entry
		/// </summary>
		/// <param name="ID">规则数组ID</param>
		/// <returns>()</returns>
		[Generated]
		long[] IOptRuleService.AuditPermit(long[] ID ) {
			// Returns whatever ID array the override produces for the given rule IDs.
			return this.AuditPermit(ID);
		}
	}
}
