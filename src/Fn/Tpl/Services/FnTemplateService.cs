/*
 * Concrete FnTemplate service registered under the FnTemplate metadata name, supplying both
 * abstract operations. GetDetail reads one entity by key through the inherited GetEntity.
 * BatchDeleteEntity removes a set of templates in one call.
 */
using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.CodeGenerated;
using VALRELIO.Runtime.Biz.Metadata;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Runtime.Biz.Cache;
using VALRELIO.Runtime.Biz.Metadata.EntityServices;
using VALRELIO.Runtime.Biz.Attributes;
using VALRELIO.Runtime.Biz.Util;

namespace VALRELIO.Auth.Biz.Fn.Tpl.Services
{
	[BusinessAttribute("VALRELIO.Auth.Biz.Fn.Tpl.FnTemplate",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Service)]
	public class FnTemplateService : AbstractFnTemplateService
	{
		#region GetDetail
		protected override VALRELIO.Auth.Biz.Fn.Tpl.Entities.FnTemplate GetDetail(System.Int64 Arg)
		{
			return this.GetEntity(Arg);
		}
		#endregion
		
		#region BatchDeleteEntity
		protected override void BatchDeleteEntity(System.Int64[] id)
		{
			// Deletes every FnTemplate row in this service's data source whose "Id" is in the
			// array, through a single In condition. The column name is a literal and must match
			// FnTemplate.P_Id.
			VALRELIO.Runtime.EntityService.EntityServiceUtils.DeleteEntity(this.DataSourceName, METADATA_NAME, Condition.In("Id", id, null));
		}
		#endregion
		#region
		protected FnTemplateService() : base("VALRELIO.Auth.Biz.Fn.Tpl.FnTemplate")
		{
		}
		
		protected FnTemplateService(string entityName) : base(entityName)
		{
		}
		#endregion
	}
}
