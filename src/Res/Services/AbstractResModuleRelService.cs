/*
 * Declares the shared base for the service that links business modules to data resources. It binds
 * `BaseEntityService` to `ResModuleRel` entities keyed by `long` and implements
 * `IResModuleRelService`. The tree service queries it by `ModuleCode` to find the resources a
 * module is bound to.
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
	/// 业务组件资源对应数据_service抽象类
	/// </summary>
	[Generated]
	[Version("1.0.0.0")]
	public abstract class AbstractResModuleRelService : BaseEntityService<long, ResModuleRel>, IResModuleRelService {
        /// <summary>
        /// The `Business` attribute on `ResModuleRelService` reads this name, and that class's
        /// parameterless constructor passes the same string.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.ResModuleRel";
		
        /// <summary>
        /// Forwards the entity name to the base service, which works on entities of that name.
        /// </summary>
        protected AbstractResModuleRelService(string entityName)
            : base(entityName) {
        }
		
	}
}
