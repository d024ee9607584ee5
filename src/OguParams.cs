using System;
using System.Diagnostics;
using System.Text;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Xml.Schema;
	
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Attr;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataObject.Exception;
using VALRELIO.Runtime.Core.Loaders;

using VALRELIO.Runtime.DataObject.Extensions;


namespace VALRELIO.Auth.Biz.Entities
{
	/// <summary>
	/// OguPermission服务层进行数据传输的载体
	/// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.OguParams", MetadataRuntimeType.BizModel)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
    public class OguParams : SimpleEntity
    {
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_OguID="OguID";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_OguType="OguType";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_OguFullCode="OguFullCode";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.OguParams";


		/// <summary>
		/// 按指定的类型名称新建一个 <see cref="OguParams"/> 实例.
		/// </summary>
		/// <param name="typeName">实体类型名称</param>
		public OguParams(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// [警告:请尽量不直接调用当前构造函数] 当前构建函数主要用于运行时构建类型匹配实体，这样可确保实体构建符合元数据描述
		/// </summary>
		public OguParams() : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected OguParams(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="OguParams"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected OguParams(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#region P_OguID 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public long OguID
		{
			// All properties read and write through the P_ key constants, which must match the
			// metadata named in METADATA_NAME.
			[DebuggerStepThrough()]
			get
			{
				return this.GetLong(P_OguID);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetLong(P_OguID, value);
			}
		}
		#endregion


		#region P_OguType 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public int OguType
		{
			// OguType is an int here, while OptParam's type field is a long. Values must fit in 32
			// bits.
			[DebuggerStepThrough()]
			get
			{
				return this.GetInteger(P_OguType);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetInteger(P_OguType, value);
			}
		}
		#endregion


		#region P_OguFullCode 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string OguFullCode
		{
			// The full code is stored as given, with no format check.
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_OguFullCode);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_OguFullCode, value);
			}
		}
		#endregion
	}
}
