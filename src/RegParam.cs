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
	/// Register服务层进行数据传输的载体
	/// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.RegParam", MetadataRuntimeType.BizModel)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
    public class RegParam : SimpleEntity
    {
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Ogus="Ogus";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_OguProcesser="OguProcesser";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_funcs="funcs";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_OpProcesser="OpProcesser";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_isAll="isAll";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_isDefRes="isDefRes";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_IsInherit="IsInherit";

		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string P_Details="Details";


		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.RegParam";


		/// <summary>
		/// 按指定的类型名称新建一个 <see cref="RegParam"/> 实例.
		/// </summary>
		/// <param name="typeName">实体类型名称</param>
		public RegParam(string typeName) : base(typeName)
		{
		}


		/// <summary>
		/// [警告:请尽量不直接调用当前构造函数] 当前构建函数主要用于运行时构建类型匹配实体，这样可确保实体构建符合元数据描述
		/// </summary>
		public RegParam() : base (METADATA_NAME)
		{
		}


		/// <summary>
		/// protected RegParam(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="RegParam"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected RegParam(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}

		#region P_Ogus 的方法
		/// <summary>
		/// 当前对象序列属性
		/// </summary>
		public IList<OguParams> Ogus
		{
			// The list properties have no setter. Callers fill the list returned by GetList rather
			// than replacing it.
			get 
			{
				return (IList<OguParams>)this.GetList(P_Ogus);
			}
		}
		#endregion


		#region P_OguProcesser 的方法
		/// <summary>
		/// 当前对象序列属性
		/// </summary>
		public IList<VALRELIO.Auth.Biz.Interface.IOguProcesser> OguProcesser
		{
			get 
			{
				// This holds processor instances, not data records, alongside the serialized
				// fields.
				return (IList<VALRELIO.Auth.Biz.Interface.IOguProcesser>)this.GetList(P_OguProcesser);
			}
		}
		#endregion


		#region P_funcs 的方法
		/// <summary>
		/// 当前对象序列属性
		/// </summary>
		public IList<OptParam> funcs
		{
			get 
			{
				// The lowercase key "funcs" must match the metadata field exactly.
				return (IList<OptParam>)this.GetList(P_funcs);
			}
		}
		#endregion


		#region P_OpProcesser 的方法
		/// <summary>
		/// 当前对象序列属性
		/// </summary>
		public IList<VALRELIO.Auth.Biz.Interface.IOpProcesser> OpProcesser
		{
			get 
			{
				return (IList<VALRELIO.Auth.Biz.Interface.IOpProcesser>)this.GetList(P_OpProcesser);
			}
		}
		#endregion


		#region P_isAll 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public bool isAll
		{
			// isAll, isDefRes and IsInherit are independent flags. Nothing here enforces how they
			// combine.
			[DebuggerStepThrough()]
			get
			{
				return this.GetBoolean(P_isAll);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetBoolean(P_isAll, value);
			}
		}
		#endregion


		#region P_isDefRes 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public bool isDefRes
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetBoolean(P_isDefRes);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetBoolean(P_isDefRes, value);
			}
		}
		#endregion


		#region P_IsInherit 的方法
		/// <summary>
		/// 当前对象属性
		/// </summary>
		public bool IsInherit
		{
			[DebuggerStepThrough()]
			get
			{
				return this.GetBoolean(P_IsInherit);
			}
			[DebuggerStepThrough()]
			set
			{
				this.SetBoolean(P_IsInherit, value);
			}
		}
		#endregion


		#region P_Details 的方法
		/// <summary>
		/// 当前对象序列属性
		/// </summary>
		public IList<VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail> Details
		{
			get 
			{
				// The element type comes from the Fn.Per.Entities namespace rather than this one.
				return (IList<VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail>)this.GetList(P_Details);
			}
		}
		#endregion
	}
}
