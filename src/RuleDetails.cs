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

namespace VALRELIO.Auth.Biz.Entities
{
	/// <summary>
	/// TreeNode详细列表
	/// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.RuleDetails", MetadataRuntimeType.Entity)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
	public abstract class RuleDetails : BaseEntity
	{
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ID="ID";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ObjID="ObjID";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Name="Name";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ExtName="ExtName";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Type="Type";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_SubType="SubType";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_FullType="FullType";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ContainType="ContainType";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.RuleDetails";


		/// <summary>
		/// 新建一个 <see cref="RuleDetails"/> 实例.
		/// 详细列表
		/// 
        /// 警告：由于该实体并不直接提供查询业务使用，故将其构造函数公开化
		/// </summary>
		public RuleDetails(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// 新建一个 <see cref="RuleDetails"/> 实例.
		/// 详细列表
		/// 
        /// 警告：由于该实体并不直接提供查询业务使用，故将其构造函数公开化
		/// </summary>
		public RuleDetails( ) : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected RuleDetails(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="RuleDetails"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected RuleDetails(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}


		/// <summary>
		/// 当前单键单值唯一标识
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				// A new key is built on every call from the runtime type name and the current ID.
				// Changing ID later does not update keys already handed out.
				LongKey key = new LongKey(this.GetTypeName());
				// ID defaults to 0 until it is set, and the key then carries 0.
				key.Value = this.ID;

				return key;
			}
		}


		#region P_ID 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public long ID
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetLong(P_ID);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetLong(P_ID, value);
			}
		}
		#endregion


		#region P_ObjID 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string ObjID
		{
			// ObjID is a string, unlike the numeric ID, and is not part of the key.
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_ObjID);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_ObjID, value);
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


		#region P_ExtName 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string ExtName
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_ExtName);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_ExtName, value);
			}
		}
		#endregion


		#region P_Type 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public int Type
		{
			// Type is an int, while SubType, FullType and ContainType are strings.
			[DebuggerStepThrough()]
			get
			{
				return this.GetInteger(P_Type);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetInteger(P_Type, value);
			}
		}
		#endregion


		#region P_SubType 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string SubType
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_SubType);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_SubType, value);
			}
		}
		#endregion


		#region P_FullType 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string FullType
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_FullType);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_FullType, value);
			}
		}
		#endregion


		#region P_ContainType 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string ContainType
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_ContainType);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_ContainType, value);
			}
		}
		#endregion
	}
}
