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
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Services;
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

namespace VALRELIO.Auth.Biz.Services {
	/// <summary>
	/// VALRELIO.Auth.Biz.AuthLog Service for AuthLog
	/// 授权服务_版本1
	/// </summary>	
	[Version("1.0.0.0"), Generated]
	public abstract class AbstractAuthLogService<TEntity> : BaseEntityService<long, TEntity>, IAuthLogService, IAuthLogService<TEntity> where TEntity : Entities.AuthLog {
		/// <summary>
		/// VALRELIO.Auth.Biz.AuthLog 的元数据名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.AuthLog";

        /// <summary>
        /// VALRELIO.Auth.Biz.AuthLog 的构造操作
		/// <param name="entityName">实体名称（由工具生成）</param>
	    /// </summary>	
	    protected AbstractAuthLogService(string entityName) : base(entityName) {
		}
	}

	/// <summary>
	/// VALRELIO.Auth.Biz.AuthLog Service for AuthLog
	/// 授权服务_版本1
	/// </summary>	
	[Business("VALRELIO.Auth.Biz.AuthLog", MetadataRuntimeType.Service)]
	public abstract class AuthLogService<TEntity> : AbstractAuthLogService<TEntity> where TEntity : Entities.AuthLog {
		/// <summary>
		/// VALRELIO.Auth.Biz.AuthLog 的构造操作
		/// </summary>
		protected AuthLogService(string entityName) : base(entityName) {
		}
	}
}
