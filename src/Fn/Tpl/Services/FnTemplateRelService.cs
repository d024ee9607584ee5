/*
 * Concrete service for FnTemplateRel, registered with the runtime as a Service under the
 * FnTemplateRel metadata name. It adds nothing to the inherited behaviour. Both constructors are
 * protected, so new cannot create it from outside its own hierarchy.
 */
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.CodeGenerated;
using VALRELIO.Runtime.Biz.Metadata;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.Biz.Cache;
using VALRELIO.Runtime.Biz.Metadata.EntityServices;
using VALRELIO.Runtime.Biz.Attributes;
using VALRELIO.Runtime.Biz.Util;

namespace VALRELIO.Auth.Biz.Fn.Tpl.Services
{
	[BusinessAttribute("VALRELIO.Auth.Biz.Fn.Tpl.FnTemplateRel",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Service)]
	public class FnTemplateRelService : AbstractFnTemplateRelService
	{
		#region
		protected FnTemplateRelService() : base("VALRELIO.Auth.Biz.Fn.Tpl.FnTemplateRel")
		{
		}
		
		protected FnTemplateRelService(string entityName) : base(entityName)
		{
		}
		#endregion
	}
}
