/*
 * Provides the concrete, registered service for `ResModuleRel` entities and adds nothing to its
 * abstract base.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;

namespace VALRELIO.Auth.Biz.Res.Services {
    /// <summary>
    /// 业务组件资源对应数据_service
    /// </summary>
	[Business(AbstractResModuleRelService.METADATA_NAME, MetadataRuntimeType.Web)]
	public class ResModuleRelService : AbstractResModuleRelService {

        /// <summary>
        /// Uses the same literal as `AbstractResModuleRelService.METADATA_NAME`. The protected
        /// constructors keep outside code from creating the class with `new`.
        /// </summary>
        protected ResModuleRelService() : base("VALRELIO.Auth.Biz.Res.ResModuleRel") { }

        /// <summary>
        /// Lets a subclass bind the service to a different entity name.
        /// </summary>
        protected ResModuleRelService(string entityName) : base(entityName) { }
        
	}
}
