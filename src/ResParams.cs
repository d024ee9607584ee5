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
	/// ResPermission服务层进行数据传输的载体
	/// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.ResParams", MetadataRuntimeType.BizModel)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
    public class ResParams : SimpleEntity
    {
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ID="ID";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ResType="ResType";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ResFullCode="ResFullCode";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.ResParams";


		/// <summary>
		/// 按指定的类型名称新建一个 <see cref="ResParams"/> 实例.
		/// </summary>
		/// <param name="typeName">实体类型名称</param>
		public ResParams(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// [警告:请尽量不直接调用当前构造函数] 当前构建函数主要用于运行时构建类型匹配实体，这样可确保实体构建符合元数据描述
		/// </summary>
		public ResParams() : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected ResParams(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="ResParams"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected ResParams(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#region P_ID 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public int ID
		{
			// ResParams uses an int ID, while OptParam uses a long. Resource IDs must fit in 32
			// bits.
			[DebuggerStepThrough()]
			get
			{
				return this.GetInteger(P_ID);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetInteger(P_ID, value);
			}
		}
		#endregion


		#region P_ResType 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public int ResType
		{
			// ResType is an int, stored under the ResType key.
			[DebuggerStepThrough()]
			get
			{
				return this.GetInteger(P_ResType);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetInteger(P_ResType, value);
			}
		}
		#endregion


		#region P_ResFullCode 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string ResFullCode
		{
			// The full code is stored unvalidated.
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_ResFullCode);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_ResFullCode, value);
			}
		}
		#endregion
	}
}
