/*
 * Abstract generated base for the FnTemplateRel entity service. It binds BaseEntityService to long
 * keys and FnTemplateRel entities and declares IFnTemplateRelService. Its only member is the
 * constructor, which passes the entity name to the base.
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
	public abstract class AbstractFnTemplateRelService : BaseEntityService<System.Int64, VALRELIO.Auth.Biz.Fn.Tpl.Entities.FnTemplateRel>, IFnTemplateRelService
	{
		#region Constructed
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Tpl.FnTemplateRel";
		/// <summary>
		/// 构造函数
		/// </summary>
		protected AbstractFnTemplateRelService(string entityName) : base(entityName)
		{

		}
		#endregion
	}
}
