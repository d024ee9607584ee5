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
	/// OpPermission服务层进行数据传输的载体
	/// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.OptParam", MetadataRuntimeType.BizModel)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
    public class OptParam : SimpleEntity
    {
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ID="ID";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_OpType="OpType";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_OptFullCode="OptFullCode";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.OptParam";


		/// <summary>
		/// 按指定的类型名称新建一个 <see cref="OptParam"/> 实例.
		/// </summary>
		/// <param name="typeName">实体类型名称</param>
		public OptParam(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// [警告:请尽量不直接调用当前构造函数] 当前构建函数主要用于运行时构建类型匹配实体，这样可确保实体构建符合元数据描述
		/// </summary>
		public OptParam() : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected OptParam(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="OptParam"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected OptParam(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#region P_ID 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public long ID
		{
			// The ID and OpType keys use the same P_ naming as the metadata fields.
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


		#region P_OpType 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public long OpType
		{
			// OpType is a long. An int-typed type code has to be widened when it is copied in.
			[DebuggerStepThrough()]
			get
			{
				return this.GetLong(P_OpType);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetLong(P_OpType, value);
			}
		}
		#endregion


		#region P_OptFullCode 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string OptFullCode
		{
			// The full code is stored unvalidated.
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_OptFullCode);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_OptFullCode, value);
			}
		}
		#endregion
	}
}
