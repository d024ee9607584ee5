#region using references
using System;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;

using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;

using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.Biz;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Org.Biz;
using VALRELIO.Org.Entities;
#endregion
 
namespace VALRELIO.Auth.Biz.Fn.Per.Entities
{    
	/// <summary>
	/// 功能权限过滤条件
	/// </summary>
	[Business("VALRELIO.Auth.Biz.Fn.Per.FuncPerCondition", MetadataRuntimeType.Condition)]
	[Serializable]
	[VersionAttribute("1.0.0.0")]
	[GeneratedAttribute()]
	public class FuncPerCondition : SimpleEntity
	{
		#region 构造函数

		/// <summary>
		/// 用类型名构造实体.
		/// </summary>
		/// <param name="typeName">类型名</param>
		public FuncPerCondition(string typeName):base(typeName)
		{
		}

		/// <summary>
		/// 构造一个新的实体.
		/// </summary>
		/// <returns>新构造的实体</returns>
		public FuncPerCondition() : base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 反序列化构造实体.
		/// </summary>
		/// <param name="info">序列化信息</param>
		/// <param name="context">序列化上下1文</param>
		/// <returns>新构造的实体</returns>
		protected FuncPerCondition(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region 公共属性

		
		/// <summary>
		///机构域代码
		/// 
		/// </summary>
		public const string P_OrgFullCode="OrgFullCode";
		
		/// <summary>
		/// 机构域代码
		/// </summary>
		public String OrgFullCode
		{
			// Each property stores its value in the entity's field store under the key in the
			// matching P_ constant, so renaming a constant changes the stored field name and
			// breaks existing mappings.
			get { return this.GetString(P_OrgFullCode); }
			set { this.SetString(P_OrgFullCode, value); }
		}

		
		/// <summary>
		///机构类型
		/// 
		/// </summary>
		public const string P_OrgType="OrgType";
		
		/// <summary>
		/// 机构类型
		/// </summary>
		public Int32 OrgType
		{
			// OrgType is an Int32, while the matching type fields for the function and resource
			// modules are also Int32; keep all three the same width when editing.
			get { return this.GetInteger(P_OrgType); }
			set { this.SetInteger(P_OrgType, value); }
		}

		
		/// <summary>
		///机构标识
		/// 
		/// </summary>
		public const string P_OrgID="OrgID";
		
		/// <summary>
		/// 机构标识
		/// </summary>
		public Int64 OrgID
		{
			// OrgID is an Int64 identifier, paired with OrgFullCode so a condition can match an
			// organisation either by id or by its domain code.
			get { return this.GetLong(P_OrgID); }
			set { this.SetLong(P_OrgID, value); }
		}

		
		/// <summary>
		///功能模块域代码
		/// 
		/// </summary>
		public const string P_FuncModuleFullCode="FuncModuleFullCode";
		
		/// <summary>
		/// 功能模块域代码
		/// </summary>
		public String FuncModuleFullCode
		{
			get { return this.GetString(P_FuncModuleFullCode); }
			set { this.SetString(P_FuncModuleFullCode, value); }
		}

		
		/// <summary>
		///功能模块标识
		/// 
		/// </summary>
		public const string P_FuncModuleID="FuncModuleID";
		
		/// <summary>
		/// 功能模块标识
		/// </summary>
		public Int64 FuncModuleID
		{
			get { return this.GetLong(P_FuncModuleID); }
			set { this.SetLong(P_FuncModuleID, value); }
		}

		
		/// <summary>
		///功能模块类型
		/// 
		/// </summary>
		public const string P_FuncModuleType="FuncModuleType";
		
		/// <summary>
		/// 功能模块类型
		/// </summary>
		public Int32 FuncModuleType
		{
			get { return this.GetInteger(P_FuncModuleType); }
			set { this.SetInteger(P_FuncModuleType, value); }
		}

		
		/// <summary>
		///资源模块域代码
		/// 
		/// </summary>
		public const string P_ResModuleFullCode="ResModuleFullCode";
		
		/// <summary>
		/// 资源模块域代码
		/// </summary>
		public String ResModuleFullCode
		{
			get { return this.GetString(P_ResModuleFullCode); }
			set { this.SetString(P_ResModuleFullCode, value); }
		}

		
		/// <summary>
		///资源模块标识
		/// 
		/// </summary>
		public const string P_ResModuleID="ResModuleID";
		
		/// <summary>
		/// 资源模块标识
		/// </summary>
		public Int64 ResModuleID
		{
			get { return this.GetLong(P_ResModuleID); }
			set { this.SetLong(P_ResModuleID, value); }
		}

		
		/// <summary>
		///资源模块类型
		/// 
		/// </summary>
		public const string P_ResModuleType="ResModuleType";
		
		/// <summary>
		/// 资源模块类型
		/// </summary>
		public Int32 ResModuleType
		{
			get { return this.GetInteger(P_ResModuleType); }
			set { this.SetInteger(P_ResModuleType, value); }
		}

		
		/// <summary>
		///包含下级名称
		/// 
		/// </summary>
		public const string P_ContainChild="ContainChild";
		
		/// <summary>
		/// 包含下级名称
		/// </summary>
		public Boolean ContainChild
		{
			// ContainChild is a Boolean here, unlike the flag fields below, which are stored as
			// Int32 values rather than Booleans.
			get { return this.GetBoolean(P_ContainChild); }
			set { this.SetBoolean(P_ContainChild, value); }
		}

		
		/// <summary>
		///过滤器
		/// 
		/// </summary>
		public const string P_Filter="Filter";
		
		/// <summary>
		/// 过滤器
		/// </summary>
		public String Filter
		{
			get { return this.GetString(P_Filter); }
			set { this.SetString(P_Filter, value); }
		}

		
		/// <summary>
		///全体标记
		/// 
		/// </summary>
		public const string P_IsAll="IsAll";
		
		/// <summary>
		/// 全体标记
		/// </summary>
		public Int32 IsAll
		{
			// IsAll, IsDefault, IsInherit and IsSuspend are Int32 flags on this condition, while
			// OptRule stores the same ideas as Booleans; converting between them needs an explicit
			// mapping.
			get { return this.GetInteger(P_IsAll); }
			set { this.SetInteger(P_IsAll, value); }
		}

		
		/// <summary>
		///预读设置（继承）
		/// 
		/// </summary>
		public const string P_IsDefault="IsDefault";
		
		/// <summary>
		/// 预读设置（继承）
		/// </summary>
		public Int32 IsDefault
		{
			get { return this.GetInteger(P_IsDefault); }
			set { this.SetInteger(P_IsDefault, value); }
		}

		
		/// <summary>
		///是否继承
		/// 
		/// </summary>
		public const string P_IsInherit="IsInherit";
		
		/// <summary>
		/// 是否继承
		/// </summary>
		public Int32 IsInherit
		{
			get { return this.GetInteger(P_IsInherit); }
			set { this.SetInteger(P_IsInherit, value); }
		}

		
		/// <summary>
		///实例状态
		/// 
		/// </summary>
		public const string P_Status="Status";
		
		/// <summary>
		/// 实例状态
		/// </summary>
		public Int32 Status
		{
			get { return this.GetInteger(P_Status); }
			set { this.SetInteger(P_Status, value); }
		}

		
		/// <summary>
		///是否禁用
		/// 
		/// </summary>
		public const string P_IsSuspend="IsSuspend";
		
		/// <summary>
		/// 是否禁用
		/// </summary>
		public Int32 IsSuspend
		{
			get { return this.GetInteger(P_IsSuspend); }
			set { this.SetInteger(P_IsSuspend, value); }
		}

		
		/// <summary>
		///创建时间
		/// 
		/// </summary>
		public const string P_CreateTime="CreateTime";
		
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			get { return this.GetDateTime(P_CreateTime); }
			set { this.SetDateTime(P_CreateTime, value); }
		}

		
		/// <summary>
		///最近一次操作日志标识
		/// 
		/// </summary>
		public const string P_LastLogID="LastLogID";
		
		/// <summary>
		/// 最近一次操作日志标识
		/// </summary>
		public Int64 LastLogID
		{
			// LastLogID refers to an operation log entry by its Int64 identifier; the link is a
			// plain value, not an entity reference.
			get { return this.GetLong(P_LastLogID); }
			set { this.SetLong(P_LastLogID, value); }
		}


		#endregion

		#region 其它

		/// <summary>
		/// 实例的元数据名称
		/// </summary> 
	 	public new const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.FuncPerCondition";
		
		#endregion
	}
}    
