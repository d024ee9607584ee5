using System;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using System.Security.Permissions;

using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Attr;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataObject.Exception;
using VALRELIO.Runtime.Core.Loaders;

using VALRELIO.Runtime.DataObject.Extensions;

namespace VALRELIO.Auth.Biz.Fn.Entities
{
	/// <summary>
	/// 功能分组，属于业务复合类
	/// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.Fn.FnGroup", MetadataRuntimeType.Entity)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
	public class FnGroup : BaseEntity
	{
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Id="Id";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Code="Code";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Name="Name";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_GroupType="GroupType";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_IsSelectAble="IsSelectAble";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Resource="Resource";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.FnGroup";


		/// <summary>
		/// 新建一个 <see cref="FnGroup"/> 实例.
		/// 功能分组，属于业务复合类
		/// 
        /// 警告：由于该实体并不直接提供查询业务使用，故将其构造函数公开化
		/// </summary>
		public FnGroup(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// 新建一个 <see cref="FnGroup"/> 实例.
		/// 功能分组，属于业务复合类
		/// 
        /// 警告：由于该实体并不直接提供查询业务使用，故将其构造函数公开化
		/// </summary>
		public FnGroup( ) : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected FnGroup(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="FnGroup"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected FnGroup(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}


		/// <summary>
		/// 当前单键单值唯一标识
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				// The key is rebuilt from Id on every call.
				LongKey key = new LongKey(this.GetTypeName());
				// The key uses Id (P_Id = "Id"), whose casing differs from the "ID" used in other
				// entities.
				key.Value = this.Id;

				return key;
			}
		}


		#region P_Id 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public long Id
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetLong(P_Id);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetLong(P_Id, value);
			}
		}
		#endregion


		#region P_Code 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string Code
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_Code);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_Code, value);
			}
		}
		#endregion


		#region P_Name 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string Name
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_Name);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_Name, value);
			}
		}
		#endregion


		#region P_GroupType 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public long GroupType
		{
			// GroupType is a long.
			[DebuggerStepThrough()]
			get
			{
				return this.GetLong(P_GroupType);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetLong(P_GroupType, value);
			}
		}
		#endregion


		#region P_IsSelectAble 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public bool IsSelectAble
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetBoolean(P_IsSelectAble);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetBoolean(P_IsSelectAble, value);
			}
		}
		#endregion


		#region P_Resource 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public VALRELIO.Auth.Biz.Res.Entities.DataResource Resource
		{
			[DebuggerStepThrough()]
			get
			{
				// The referenced DataResource entity is stored under P_Resource. The getter casts
				// whatever GetEntity returns to DataResource.
				return (VALRELIO.Auth.Biz.Res.Entities.DataResource)this.GetEntity(P_Resource);
			}
			[DebuggerStepThrough()]
			set
			{
				// SetEntity is typed to DataResource, so only that entity type can be assigned.
				this.SetEntity<VALRELIO.Auth.Biz.Res.Entities.DataResource> (P_Resource, value);
			}
		}
		#endregion
	}
}
