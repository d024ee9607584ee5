using System;
using System.Diagnostics;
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
	/// 传回前台的数字范围
	/// </summary>
    [BusinessAttribute("VALRELIO.Auth.Biz.LongRange", MetadataRuntimeType.BizModel)]
    [VersionAttribute("1.0.0.0")]
    [Generated]
    [Serializable]
    public class LongRange : SimpleEntity
    {
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_BeginVal="BeginVal";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_EndVal="EndVal";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_EnableBegin="EnableBegin";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_EnableEnd="EnableEnd";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.LongRange";


		/// <summary>
		/// 按指定的类型名称新建一个 <see cref="LongRange"/> 实例.
		/// </summary>
		/// <param name="typeName">实体类型名称</param>
		public LongRange(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// [警告:请尽量不直接调用当前构造函数] 当前构建函数主要用于运行时构建类型匹配实体，这样可确保实体构建符合元数据描述
		/// </summary>
		public LongRange() : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected LongRange(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="LongRange"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected LongRange(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#region P_BeginVal 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public long BeginVal
		{
			// Values are stored in the entity's property bag under the P_BeginVal key. Renaming
			// the constant breaks the match with the metadata.
			[DebuggerStepThrough()]
			get
			{
				return this.GetLong(P_BeginVal);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetLong(P_BeginVal, value);
			}
		}
		#endregion


		#region P_EndVal 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public long EndVal
		{
			// EndVal is independent of BeginVal, and nothing here enforces BeginVal <= EndVal.
			[DebuggerStepThrough()]
			get
			{
				return this.GetLong(P_EndVal);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetLong(P_EndVal, value);
			}
		}
		#endregion


		#region P_EnableBegin 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public bool EnableBegin
		{
			// EnableBegin says whether BeginVal applies. The stored number is kept either way.
			[DebuggerStepThrough()]
			get
			{
				return this.GetBoolean(P_EnableBegin);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetBoolean(P_EnableBegin, value);
			}
		}
		#endregion


		#region P_EnableEnd 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public bool EnableEnd
		{
			// EnableEnd says whether EndVal applies. When both flags are false, the range does not
			// bound anything.
			[DebuggerStepThrough()]
			get
			{
				return this.GetBoolean(P_EnableEnd);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetBoolean(P_EnableEnd, value);
			}
		}
		#endregion
	}
}
