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
	/// 传入到numeric范围的属性树
	/// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.TreeNodeProperty", MetadataRuntimeType.BizModel)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
    public class TreeNodeProperty : SimpleEntity
    {
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Key="Key";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Value="Value";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.TreeNodeProperty";


		/// <summary>
		/// 按指定的类型名称新建一个 <see cref="TreeNodeProperty"/> 实例.
		/// </summary>
		/// <param name="typeName">实体类型名称</param>
		public TreeNodeProperty(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// [警告:请尽量不直接调用当前构造函数] 当前构建函数主要用于运行时构建类型匹配实体，这样可确保实体构建符合元数据描述
		/// </summary>
		public TreeNodeProperty() : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected TreeNodeProperty(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="TreeNodeProperty"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected TreeNodeProperty(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#region P_Key 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string Key
		{
			// A plain string pair. Value is not parsed here, even where it holds a number.
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_Key);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_Key, value);
			}
		}
		#endregion


		#region P_Value 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public string Value
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetString(P_Value);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetString(P_Value, value);
			}
		}
		#endregion
	}
}
