using System;
using System.Diagnostics;
using System.Collections.Generic;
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
	/// 设置分发指令数据
	/// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.SetDispenseCmdData", MetadataRuntimeType.BizModel)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
    public class SetDispenseCmdData : SimpleEntity
    {
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_ID="ID";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_OrgObjects="OrgObjects";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Opts="Opts";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_IsDisOptAll="IsDisOptAll";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_IsDisObjectAll="IsDisObjectAll";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.SetDispenseCmdData";


		/// <summary>
		/// 按指定的类型名称新建一个 <see cref="SetDispenseCmdData"/> 实例.
		/// </summary>
		/// <param name="typeName">实体类型名称</param>
		public SetDispenseCmdData(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// [警告:请尽量不直接调用当前构造函数] 当前构建函数主要用于运行时构建类型匹配实体，这样可确保实体构建符合元数据描述
		/// </summary>
		public SetDispenseCmdData() : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected SetDispenseCmdData(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="SetDispenseCmdData"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected SetDispenseCmdData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#region P_ID 的方法
		/// <summary>
		/// 当前对象序列属性
		/// </summary>
		public IList<long> ID
		{
			// These are collections without setters. Callers add to the returned lists.
			get 
			{
				return (IList<long>)this.GetList(P_ID);
			}
		}
		#endregion


		#region P_OrgObjects 的方法
		/// <summary>
		/// 当前对象序列属性
		/// </summary>
		public IList<DispenseObject> OrgObjects
		{
			get 
			{
				// OrgObjects and Opts are filled separately. The IsDis flags below do not empty
				// them.
				return (IList<DispenseObject>)this.GetList(P_OrgObjects);
			}
		}
		#endregion


		#region P_Opts 的方法
		/// <summary>
		/// 当前对象序列属性
		/// </summary>
		public IList<DispenseOpt> Opts
		{
			get 
			{
				return (IList<DispenseOpt>)this.GetList(P_Opts);
			}
		}
		#endregion


		#region P_IsDisOptAll 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public bool IsDisOptAll
		{
			// Independent of whether Opts has any entries.
			[DebuggerStepThrough()]
			get
			{
				return this.GetBoolean(P_IsDisOptAll);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetBoolean(P_IsDisOptAll, value);
			}
		}
		#endregion


		#region P_IsDisObjectAll 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public bool IsDisObjectAll
		{
			// Independent of whether OrgObjects has any entries.
			[DebuggerStepThrough()]
			get
			{
				return this.GetBoolean(P_IsDisObjectAll);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetBoolean(P_IsDisObjectAll, value);
			}
		}
		#endregion
	}
}
