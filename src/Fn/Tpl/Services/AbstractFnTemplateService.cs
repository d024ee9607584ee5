/*
 * Abstract generated base for the FnTemplate entity service, typed on long keys and FnTemplate
 * entities. Each IFnTemplateService method is implemented explicitly and forwards to a protected
 * abstract method of the same name. Interface callers therefore always reach the concrete
 * subclass's override, while the class itself exposes neither method publicly.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.CodeGenerated;
using VALRELIO.Runtime.Biz.Metadata;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.Biz.Cache;
using VALRELIO.Runtime.Biz.Metadata.EntityServices;
using VALRELIO.Runtime.Biz.Bpo;

namespace VALRELIO.Auth.Biz.Fn.Tpl.Services
{
	/// <summary>
	/// Metadata服务实现
	/// </summary>
	[VersionAttribute("1.0.0.0")]
	[GeneratedAttribute()]
	public abstract class AbstractFnTemplateService : BaseEntityService<System.Int64, VALRELIO.Auth.Biz.Fn.Tpl.Entities.FnTemplate>, IFnTemplateService
	{
		#region Constructed
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Tpl.FnTemplate";
		/// <summary>
		/// 构造函数
		/// </summary>
		protected AbstractFnTemplateService(string entityName) : base(entityName)
		{

		}
		#endregion
		#region GetDetail
		[GeneratedAttribute()]
		protected abstract VALRELIO.Auth.Biz.Fn.Tpl.Entities.FnTemplate GetDetail(System.Int64 Arg);
		[GeneratedAttribute()]
		VALRELIO.Auth.Biz.Fn.Tpl.Entities.FnTemplate IFnTemplateService.GetDetail(System.Int64 Arg)
		{
			// Reachable only through an IFnTemplateService reference; the call dispatches to the
			// subclass override.
			return this.GetDetail(Arg);
		}
		#endregion
		#region BatchDeleteEntity
		[GeneratedAttribute()]
		protected abstract void BatchDeleteEntity(System.Int64[] id);
		[GeneratedAttribute()]
		void IFnTemplateService.BatchDeleteEntity(System.Int64[] id)
		{
			this.BatchDeleteEntity(id);
		}
		#endregion
	}
}
