/*
 * Ties a data resource to a module by holding a many-to-one DataResource reference beside the
 * module's code and name. Every value sits in a base-class slot named by its P_ constant. The
 * reference goes through GetEntity and SetEntity, and the strings go through GetString and
 * SetString. EntityKey wraps the upper-case ID property together with the entity's type name.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Extensions.Expands;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.Common.Dependency;
using VALRELIO.Runtime.Service;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.DataObject.P.Input;
using VALRELIO.Runtime.DataObject.P.Output;
using VALRELIO.Org.Entities;

namespace VALRELIO.Auth.Biz.Res.Entities
{
	[Serializable]
	[Version("1.0.0.0")]
	[Business("VALRELIO.Auth.Biz.Res.ResModuleRel", MetadataRuntimeType.CLR)]
	[Generated()]
	public class ResModuleRel : VALRELIO.Runtime.DataObject.Entity.BaseEntity
	{
		public ResModuleRel(string typeName)
		:
		base(typeName)
		{}

		public ResModuleRel():
		base("VALRELIO.Auth.Biz.Res.ResModuleRel")
		{}

		protected ResModuleRel(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			get
			{
				// The key copies the current value of ID into the returned LongKey. A key read
				// earlier keeps the old value after ID changes, so read the key again after
				// setting ID.
				return new VALRELIO.Runtime.DataObject.Entity.LongKey(GetTypeName()) { Value = this.ID };
			}
		}

		public const string P_ID = "ID";
		/// <summary>
		/// ID [auto_increment]
		/// <para>Id</para>
		/// </summary>
		public long ID
		{
			get {
				return this.GetLong(P_ID);
			}
			set {
				this.SetLong(P_ID, value);
			}
		}

		/// <summary>
		/// 数据资源 [many2one]
		/// </summary>
		public DataResource DataResource {
			get {
				// An explicit cast is applied to whatever GetEntity returns. An object of another
				// type stored under this key throws InvalidCastException when read.
				return (DataResource)this.GetEntity(P_DataResource);
			}
			set {
				this.SetEntity(P_DataResource, value);
			}
		}
		public const string P_DataResource = "DataResource";
		/// <summary>
		/// 模块编码 [string]
		/// </summary>
		public String ModuleCode {
			get {
				return this.GetString(P_ModuleCode);
			}
			set {
				this.SetString(P_ModuleCode, value);
			}
		}
		public const string P_ModuleCode = "ModuleCode";
		/// <summary>
		/// 模块名称 [string]
		/// </summary>
		public String ModuleName {
			get {
				return this.GetString(P_ModuleName);
			}
			set {
				this.SetString(P_ModuleName, value);
			}
		}
		public const string P_ModuleName = "ModuleName";

		#region IBaseEntity Members


		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.ResModuleRel";
		#endregion
	}

}
