/*
 * Provides the concrete, registered service for `ResDimRelations` entities and adds no behaviour
 * beyond its abstract base.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;

namespace VALRELIO.Auth.Biz.Res.Services {
    /// <summary>
    /// 资源引用维度数据_service
    /// </summary>
	[Business(AbstractResDimRelationsService.METADATA_NAME, MetadataRuntimeType.Web)]
	public class ResDimRelationsService : AbstractResDimRelationsService {

        /// <summary>
        /// Passes the literal that equals `AbstractResDimRelationsService.METADATA_NAME`. Both
        /// constructors are protected, so outside code cannot create this class with `new`.
        /// </summary>
        protected ResDimRelationsService() : base("VALRELIO.Auth.Biz.Res.ResDimRelations") { }

        /// <summary>
        /// Lets a subclass bind the service to a different entity name.
        /// </summary>
        protected ResDimRelationsService(string entityName) : base(entityName) { }
        
	}
}
