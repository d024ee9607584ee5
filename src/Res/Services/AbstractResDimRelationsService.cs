/*
 * Declares the shared base for the resource-to-dimension relation service. It binds
 * `BaseEntityService` to `ResDimRelations` entities keyed by `long` and implements
 * `IResDimRelationsService`. `ResourceTreeServiceService` reaches this service through
 * `ServiceFactory` to list dimension nodes.
 */
using System;
using System.Xml.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Bind;
using VALRELIO.Runtime.DataObject.Config;
using VALRELIO.Runtime.DataObject.Helper;
using VALRELIO.Runtime.DataObject.Data;
using VALRELIO.Runtime.Biz.Helper;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;

namespace VALRELIO.Auth.Biz.Res.Services{
	/// <summary>
	/// 资源引用维度数据_service抽象类
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractResDimRelationsService : BaseEntityService<long, ResDimRelations>, IResDimRelationsService {
        /// <summary>
        /// The concrete `ResDimRelationsService` uses this name in its `Business` attribute, and
        /// its parameterless constructor passes the identical literal.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.ResDimRelations";
		
        /// <summary>
        /// Forwards the entity name to the base service, which works on entities of that name.
        /// </summary>
        protected AbstractResDimRelationsService(string entityName)
            : base(entityName) {
        }
		
	}
}
