/*
 * Declares the resource-rule service on top of BaseEntityService for ResourceRule keyed by long.
 * Each operation pairs a protected abstract method, which a subclass must implement, with an
 * explicit IResourceRuleService member that forwards its arguments unchanged and returns the
 * result. Callers therefore reach the operations only through the interface, while subclasses
 * supply all behaviour. UdpInst groups two ResourceRule lists.
 */
using VALRELIO;
using System.Collections.Generic;
using VALRELIO.Runtime.Services;
using VALRELIO.Org.Biz.Entities;
using VALRELIO.Runtime.Metadata;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.QueryCriteria.Sql;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Org.Biz.Services;
using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Traceability;
using VALRELIO.Auth.Biz.Fn.Per.Entities;

namespace VALRELIO.Auth.Biz.Res.Per.Services
{
	/// <summary>
	/// Update and Insert are auto-properties, so both are null until something assigns them.
	/// Nothing in this file sets or reads them.
	/// </summary>
	class UdpInst
	{
		internal List<ResourceRule> Update { get; set; }
		internal List<ResourceRule> Insert { get; set; }
	}
	[VersionAttribute("1.0.0.0")]
	[GeneratedAttribute]
	public abstract class AbstractResourceRuleService : BaseEntityService<long, ResourceRule>,
		IResourceRuleService, 
		IGTPEntityService<long, ResourceRule>
	{
		

		#region entity metadata name
		
		/// <summary>
		/// Names the ResourceRule entity, which is a different name from the ResRuleQuery entity's
		/// METADATA_NAME.
		/// </summary>
		protected const string METADATA_NAME="VALRELIO.Auth.Biz.Res.Per.ResourceRule";
		#endregion

		/// <summary>
		/// Only subclasses can call this, and it passes entityName straight to BaseEntityService.
		/// </summary>
		protected AbstractResourceRuleService(string entityName)
		: base(entityName)
		{
			
		}


		[GeneratedAttribute]
		protected abstract long[ ] RegRules(OguParams[ ] ogus, Interface.IOguProcesser[ ] OguProcesser, ResParams[ ] resids, Interface.IOpProcesser[ ] OpProcesser, bool isAll, long labelID, bool IsDefault,bool IsInherit);
		/// <summary>
		/// An explicit interface member is callable only through an IResourceRuleService reference.
		/// Forwarding keeps the protected abstract method as the single override point, and the
		/// argument order must stay in step with it.
		/// </summary>
		[GeneratedAttribute]
		long[ ] IResourceRuleService.RegRules (OguParams[ ] ogus, Interface.IOguProcesser[ ] OguProcesser, ResParams[ ] resids, Interface.IOpProcesser[ ] OpProcesser, bool isAll, long labelID, bool IsDefault,bool IsInherit)
		{
			
			
			{
				return this.RegRules(ogus,OguProcesser,resids,OpProcesser,isAll,labelID,IsDefault,IsInherit);
			}
			
		}
		[GeneratedAttribute]
		protected abstract IPagedList GetPageListByPoco(FuncPerCondition condition, int pageSize, int pageIndex, bool needCount);
		[GeneratedAttribute]
		IPagedList IResourceRuleService.GetPageListByPoco (FuncPerCondition condition, int pageSize, int pageIndex, bool needCount)
		{
			
			
			{
				return this.GetPageListByPoco(condition,pageSize,pageIndex,needCount);
			}
			
		}
		[GeneratedAttribute]
		protected abstract bool BatchSuspend(long[ ] ids, bool isSuspend);
		[GeneratedAttribute]
		bool IResourceRuleService.BatchSuspend (long[ ] ids, bool isSuspend)
		{
			
			
			{
				return this.BatchSuspend(ids,isSuspend);
			}
			
		}
		[GeneratedAttribute]
		protected abstract bool BatchAccredit(AccreditInfo Info, ResRuleDetails[ ] Details);
		[GeneratedAttribute]
		bool IResourceRuleService.BatchAccredit (AccreditInfo Info, ResRuleDetails[ ] Details)
		{
			
			
			{
				return this.BatchAccredit(Info,Details);
			}
			
		}
		[GeneratedAttribute]
		protected abstract bool BatchValueAccredit(long[ ] IDs, string Json, string Xml, bool IsDefault, bool IsAll, bool IsInherit, long LabelID);
		[GeneratedAttribute]
		bool IResourceRuleService.BatchValueAccredit (long[ ] IDs, string Json, string Xml, bool IsDefault, bool IsAll, bool IsInherit, long LabelID)
		{
			
			
			{
				return this.BatchValueAccredit(IDs,Json,Xml,IsDefault,IsAll,IsInherit,LabelID);
			}
			
		}
		[GeneratedAttribute]
		protected abstract ResourceRule GetDetail(long Arg);
		[GeneratedAttribute]
		ResourceRule IResourceRuleService.GetDetail (long Arg)
		{
			
			
			{
				return this.GetDetail(Arg);
			}
			
		}
		/// <summary>
		/// BatchDelete returns an int, unlike the other batch operations here, which return bool.
		/// The forwarder passes that value back as it is.
		/// </summary>
		[GeneratedAttribute]
		protected abstract int BatchDelete(long[ ] ids);
		[GeneratedAttribute]
		int IResourceRuleService.BatchDelete (long[ ] ids)
		{
			
			
			{
				return this.BatchDelete(ids);
			}
			
		}
	}
}
