#region using references
using System;
using System.Collections;
using System.Collections.Generic;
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
	/// 权限规则
	/// </summary>
	[Business("VALRELIO.Auth.Biz.Fn.Per.OptRule", MetadataRuntimeType.Entity)]
	[Serializable]
	[VersionAttribute("1.0.0.0")]
	[GeneratedAttribute()]
	public class OptRule : BaseEntity
	{
		#region 构造函数

		/// <summary>
		/// 用类型名构造实体.
		/// </summary>
		/// <param name="typeName">类型名</param>
		public OptRule(string typeName):base(typeName)
		{
		}

		/// <summary>
		/// 构造一个新的实体.
		/// </summary>
		/// <returns>新构造的实体</returns>
		public OptRule() : base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 反序列化构造实体.
		/// </summary>
		/// <param name="info">序列化信息</param>
		/// <param name="context">序列化上下1文</param>
		/// <returns>新构造的实体</returns>
		protected OptRule(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region 公共属性

		/// <summary>
		/// 实体类主键对象
		/// </summary>
		public LongKey EntityKey
		{
			get
			{				
				// The key is built from RuleId rather than an inherited ID, so RuleId must be set
				// before the key is used.
				LongKey key = new LongKey(GetTypeName());
				key.Value =  this.RuleId;
				return key;
			}
		}

		
		/// <summary>
		///规则标识
		/// 
		/// </summary>
		public const string P_RuleId="RuleId";
		
		/// <summary>
		/// 规则标识
		/// </summary>
		public Int64 RuleId
		{
			get { return this.GetLong(P_RuleId); }
			set { this.SetLong(P_RuleId, value); }
		}

		
		/// <summary>
		///对象标识
		/// 
		/// </summary>
		public const string P_ObjectId="ObjectId";
		
		/// <summary>
		/// 对象标识
		/// </summary>
		public Int64 ObjectId
		{
			get { return this.GetLong(P_ObjectId); }
			set { this.SetLong(P_ObjectId, value); }
		}

		
		/// <summary>
		///对性类型
		/// 
		/// </summary>
		public const string P_ObjectType="ObjectType";
		
		/// <summary>
		/// 对性类型
		/// </summary>
		public Decimal ObjectType
		{
			// ObjectType is stored as a Decimal, not an integer, and OptRuleEventQuery uses the
			// same type so the two can be compared directly.
			get { return this.GetDecimal(P_ObjectType); }
			set { this.SetDecimal(P_ObjectType, value); }
		}

		
		/// <summary>
		///规则数据
		/// 
		/// </summary>
		public const string P_RuleData="RuleData";
		
		/// <summary>
		/// 规则数据
		/// </summary>
		public String RuleData
		{
			get { return this.GetString(P_RuleData); }
			set { this.SetString(P_RuleData, value); }
		}

		
		/// <summary>
		///继承
		/// 
		/// </summary>
		public const string P_Inherit="Inherit";
		
		/// <summary>
		/// 继承
		/// </summary>
		public Boolean Inherit
		{
			// Inherit, DefaultRes, IsAll and Suspend are Booleans here, while the similar fields
			// on FuncPerCondition are Int32.
			get { return this.GetBoolean(P_Inherit); }
			set { this.SetBoolean(P_Inherit, value); }
		}

		
		/// <summary>
		///默认资源
		/// 
		/// </summary>
		public const string P_DefaultRes="DefaultRes";
		
		/// <summary>
		/// 默认资源
		/// </summary>
		public Boolean DefaultRes
		{
			get { return this.GetBoolean(P_DefaultRes); }
			set { this.SetBoolean(P_DefaultRes, value); }
		}

		
		/// <summary>
		///全体
		/// 
		/// </summary>
		public const string P_IsAll="IsAll";
		
		/// <summary>
		/// 全体
		/// </summary>
		public Boolean IsAll
		{
			get { return this.GetBoolean(P_IsAll); }
			set { this.SetBoolean(P_IsAll, value); }
		}

		
		/// <summary>
		///规则xml
		/// 
		/// </summary>
		public const string P_OptRuleXml="OptRuleXml";
		
		/// <summary>
		/// 规则xml
		/// </summary>
		public String OptRuleXml
		{
			// OptRuleXml and RuleData are both free-form strings; nothing in this class parses or
			// validates them.
			get { return this.GetString(P_OptRuleXml); }
			set { this.SetString(P_OptRuleXml, value); }
		}

		
		/// <summary>
		///禁用
		/// 
		/// </summary>
		public const string P_Suspend="Suspend";
		
		/// <summary>
		/// 禁用
		/// </summary>
		public Boolean Suspend
		{
			get { return this.GetBoolean(P_Suspend); }
			set { this.SetBoolean(P_Suspend, value); }
		}

		
		/// <summary>
		///可见元数据
		/// 
		/// </summary>
		public const string P_VisibleMetadata="VisibleMetadata";
		
		/// <summary>
		/// 可见元数据
		/// </summary>
		public String VisibleMetadata
		{
			get { return this.GetString(P_VisibleMetadata); }
			set { this.SetString(P_VisibleMetadata, value); }
		}

		
		/// <summary>
		///最近修改时间
		/// 
		/// </summary>
		public const string P_LastModifyTime="LastModifyTime";
		
		/// <summary>
		/// 最近修改时间
		/// </summary>
		public DateTime LastModifyTime
		{
			get { return this.GetDateTime(P_LastModifyTime); }
			set { this.SetDateTime(P_LastModifyTime, value); }
		}

		
		/// <summary>
		///状态
		/// 
		/// </summary>
		public const string P_Status="Status";
		
		/// <summary>
		/// 状态
		/// </summary>
		public Int32 Status
		{
			get { return this.GetInteger(P_Status); }
			set { this.SetInteger(P_Status, value); }
		}

		
		/// <summary>
		///是否已审核
		/// 
		/// </summary>
		public const string P_IsAudited="IsAudited";
		
		/// <summary>
		/// 是否已审核
		/// </summary>
		public Boolean IsAudited
		{
			get { return this.GetBoolean(P_IsAudited); }
			set { this.SetBoolean(P_IsAudited, value); }
		}

		
		/// <summary>
		///操作类型
		/// 
		/// </summary>
		public const string P_OptType="OptType";
		
		/// <summary>
		/// 操作类型
		/// </summary>
		public Int32 OptType
		{
			// OptType is a plain Int32 and is not tied to the OptLogType enum.
			get { return this.GetInteger(P_OptType); }
			set { this.SetInteger(P_OptType, value); }
		}

		
		/// <summary>
		///操作域代码
		/// 
		/// </summary>
		public const string P_OptFullCode="OptFullCode";
		
		/// <summary>
		/// 操作域代码
		/// </summary>
		public String OptFullCode
		{
			get { return this.GetString(P_OptFullCode); }
			set { this.SetString(P_OptFullCode, value); }
		}

		
		/// <summary>
		///资源模板
		/// 
		/// </summary>
		public const string P_Template="Template";
		
		/// <summary>
		/// 资源模板
		/// </summary>
		public Template Template
		{
			// Template, User, Dept, Role, RoleGroup, FnGroup and Functions are separate entity
			// references; each one is read and written independently.
			get { return (Template)this.GetEntity(P_Template); }
			set { this.SetEntity<Template>(P_Template, value); }
		}

		
		/// <summary>
		///用户
		/// 
		/// </summary>
		public const string P_User="User";
		
		/// <summary>
		/// 用户
		/// </summary>
		public User User
		{
			get { return (User)this.GetEntity(P_User); }
			set { this.SetEntity<User>(P_User, value); }
		}

		
		/// <summary>
		///部门
		/// 
		/// </summary>
		public const string P_Dept="Dept";
		
		/// <summary>
		/// 部门
		/// </summary>
		public Dept Dept
		{
			get { return (Dept)this.GetEntity(P_Dept); }
			set { this.SetEntity<Dept>(P_Dept, value); }
		}

		
		/// <summary>
		///角色
		/// 
		/// </summary>
		public const string P_Role="Role";
		
		/// <summary>
		/// 角色
		/// </summary>
		public Role Role
		{
			get { return (Role)this.GetEntity(P_Role); }
			set { this.SetEntity<Role>(P_Role, value); }
		}

		
		/// <summary>
		///角色组
		/// 
		/// </summary>
		public const string P_RoleGroup="RoleGroup";
		
		/// <summary>
		/// 角色组
		/// </summary>
		public RoleGroup RoleGroup
		{
			get { return (RoleGroup)this.GetEntity(P_RoleGroup); }
			set { this.SetEntity<RoleGroup>(P_RoleGroup, value); }
		}

		
		/// <summary>
		///规则明细
		/// 
		/// </summary>
		public const string P_OptRuleDetails="OptRuleDetails";

		/// <summary>
		/// 规则明细
		/// </summary>
		public IList<OptRuleDetail> OptRuleDetails
		{
			// OptRuleDetails has no setter: callers add or remove items through the returned list,
			// which the entity base provides.
			get {return this.GetList<OptRuleDetail>(P_OptRuleDetails); }
		}

		
		/// <summary>
		///功能组
		/// 
		/// </summary>
		public const string P_FnGroup="FnGroup";
		
		/// <summary>
		/// 功能组
		/// </summary>
		public FnGroup FnGroup
		{
			get { return (FnGroup)this.GetEntity(P_FnGroup); }
			set { this.SetEntity<FnGroup>(P_FnGroup, value); }
		}

		
		/// <summary>
		///功能
		/// 
		/// </summary>
		public const string P_Functions="Functions";
		
		/// <summary>
		/// 功能
		/// </summary>
		public Functions Functions
		{
			get { return (Functions)this.GetEntity(P_Functions); }
			set { this.SetEntity<Functions>(P_Functions, value); }
		}


		#endregion

		#region 其它

		/// <summary>
		/// 实例的元数据名称
		/// </summary> 
	 	public new const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptRule";
		
		#endregion
	}
}    
