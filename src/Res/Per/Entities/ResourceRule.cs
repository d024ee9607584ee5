/*
 * Records one resource permission rule. It holds the target object by id and decimal type code,
 * the resource and template it applies to, the department, role, role group or user relation it
 * grants to, its rule text and flags, and a one-to-many list of ResRuleDetails. Scalar values go
 * through the base class's typed getters and setters, references through GetEntity and SetEntity,
 * and the child list through GetList. All of them are addressed by their P_ constants. EntityKey
 * takes its value from ResouceRuleId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Extensions.Expands;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.Common.Dependency;
using VALRELIO.Runtime.Service;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.DataObject.P.Input;
using VALRELIO.Runtime.DataObject.P.Output;
using VALRELIO.Org.Entities;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;

namespace VALRELIO.Auth.Biz.Res.Per.Entities
{
	[Serializable]
	[Version("1.0.0.0")]
	[Business("VALRELIO.Auth.Biz.Res.Per.ResourceRule", MetadataRuntimeType.CLR)]
	[Generated()]
	public class ResourceRule : VALRELIO.Runtime.DataObject.Entity.BaseEntity
	{
		public ResourceRule(string typeName)
		:
		base(typeName)
		{}

		/// <summary>
		/// The default type name matches METADATA_NAME. The string overload hands any other name to
		/// the base.
		/// </summary>
		public ResourceRule():
		base("VALRELIO.Auth.Biz.Res.Per.ResourceRule")
		{}

		protected ResourceRule(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			get
			{
				// ResouceRuleId, not an ID property, feeds the key. The key is rebuilt from that
				// value on every read.
				return new VALRELIO.Runtime.DataObject.Entity.LongKey(GetTypeName()) { Value = this.ResouceRuleId };
			}
		}

		/// <summary>
		/// The key text keeps the property's own spelling, so the slot is stored and looked up as
		/// ResouceRuleId exactly. ResourceRuleMinQuery uses the same text for its own key.
		/// </summary>
		public const string P_ResouceRuleId = "ResouceRuleId";
		/// <summary>
		/// 权限ID [auto_increment]
		/// <para>权限Id</para>
		/// </summary>
		public long ResouceRuleId {
			get {
				return this.GetLong(P_ResouceRuleId);
			}
			set {
				this.SetLong(P_ResouceRuleId, value);
			}
		}
		public const string P_ObjectId = "ObjectId";
		/// <summary>
		/// 对象ID [int64]
		/// <para>未定义</para>
		/// </summary>
		public long ObjectId {
			get {
				return this.GetLong(P_ObjectId);
			}
			set {
				this.SetLong(P_ObjectId, value);
			}
		}
		public const string P_ObjectType = "ObjectType";
		/// <summary>
		/// 对象类型 [decimal]
		/// <para>未定义-1 User핲User, User해User +, User핲Group, User해Group, User핲Role, User해Role, Group핲User, Group핲Group, Group핲Group +, Group핲Role,-1, 2, -2, 3, -3, 7, -7, 4, 5, -5, 6,</para>
		/// </summary>
		public decimal ObjectType {
			get {
				return this.GetDecimal(P_ObjectType);
			}
			set {
				this.SetDecimal(P_ObjectType, value);
			}
		}
		public const string P_RuleData = "RuleData";
		/// <summary>
		/// 规则数据 [string]
		/// <para>未定义</para>
		/// </summary>
		public String RuleData {
			get {
				return this.GetString(P_RuleData);
			}
			set {
				this.SetString(P_RuleData, value);
			}
		}
		public const string P_ResRule = "ResRule";
		/// <summary>
		/// 开放规则 [string]
		/// <para>未定义</para>
		/// </summary>
		public String ResRule {
			get {
				return this.GetString(P_ResRule);
			}
			set {
				this.SetString(P_ResRule, value);
			}
		}
		public const string P_IsAll = "IsAll";
		/// <summary>
		/// 是否全部 [boolean]
		/// <para>是否是全部</para>
		/// </summary>
		public Boolean IsAll {
			get {
				return this.GetBoolean(P_IsAll);
			}
			set {
				this.SetBoolean(P_IsAll, value);
			}
		}
		public const string P_Inherit = "Inherit";
		/// <summary>
		/// 继承上级 [boolean]
		/// <para>继承</para>
		/// </summary>
		public Boolean Inherit {
			get {
				return this.GetBoolean(P_Inherit);
			}
			set {
				this.SetBoolean(P_Inherit, value);
			}
		}
		public const string P_Suspend = "Suspend";
		/// <summary>
		/// 暂停 [boolean]
		/// </summary>
		public Boolean Suspend {
			get {
				return this.GetBoolean(P_Suspend);
			}
			set {
				this.SetBoolean(P_Suspend, value);
			}
		}
		public const string P_VisibleMetadata = "VisibleMetadata";
		/// <summary>
		/// 可见性 [string]
		/// </summary>
		public String VisibleMetadata {
			get {
				return this.GetString(P_VisibleMetadata);
			}
			set {
				this.SetString(P_VisibleMetadata, value);
			}
		}
		public const string P_IsDefault = "IsDefault";
		/// <summary>
		/// 是否默认规则 [boolean]
		/// </summary>
		public Boolean IsDefault {
			get {
				return this.GetBoolean(P_IsDefault);
			}
			set {
				this.SetBoolean(P_IsDefault, value);
			}
		}
		public const string P_LastModifyTime = "LastModifyTime";
		/// <summary>
		/// 更新时间 [datetime]
		/// </summary>
		public DateTime LastModifyTime {
			get {
				return this.GetDateTime(P_LastModifyTime);
			}
			set {
				this.SetDateTime(P_LastModifyTime, value);
			}
		}
		public const string P_Status = "Status";
		/// <summary>
		/// 状态 [int32]
		/// </summary>
		public int Status {
			get {
				return this.GetInteger(P_Status);
			}
			set {
				this.SetInteger(P_Status, value);
			}
		}
		public const string P_UserRel = "UserRel";
		/// <summary>
		/// UserRel [many2one]
		/// </summary>
		public UserRel UserRel {
			get {
				return (UserRel)this.GetEntity(P_UserRel);
			}
			set {
				this.SetEntity(P_UserRel, value);
			}
		}
		public const string P_Dept = "Dept";
		/// <summary>
		/// 授权部门 [many2one]
		/// </summary>
		public Dept Dept {
			get {
				return (Dept)this.GetEntity(P_Dept);
			}
			set {
				this.SetEntity(P_Dept, value);
			}
		}
		public const string P_Role = "Role";
		/// <summary>
		/// 授权角色 [many2one]
		/// </summary>
		public Role Role {
			get {
				return (Role)this.GetEntity(P_Role);
			}
			set {
				this.SetEntity(P_Role, value);
			}
		}
		public const string P_RoleGroup = "RoleGroup";
		/// <summary>
		/// 授权角色组 [many2one]
		/// </summary>
		public RoleGroup RoleGroup {
			get {
				return (RoleGroup)this.GetEntity(P_RoleGroup);
			}
			set {
				this.SetEntity(P_RoleGroup, value);
			}
		}
		public const string P_ResRuleDetails = "ResRuleDetails";
		/// <summary>
		/// ResRuleDetails [onetomany]
		/// </summary>
		public IList<ResRuleDetails> ResRuleDetails {
			get {
				return this.GetList<ResRuleDetails>(P_ResRuleDetails);
			}
		}
		public const string P_Resource = "Resource";
		/// <summary>
		/// 数据资源 [many2one]
		/// </summary>
		public DataResource Resource {
			get {
				return (DataResource)this.GetEntity(P_Resource);
			}
			set {
				this.SetEntity(P_Resource, value);
			}
		}
		public const string P_Template = "Template";
		/// <summary>
		/// 权限集 [many2one]
		/// </summary>
		public Template Template {
			get {
				return (Template)this.GetEntity(P_Template);
			}
			set {
				this.SetEntity(P_Template, value);
			}
		}
		public const string P_Label = "Label";
		/// <summary>
		/// 权限 [int64]
		/// <para>未定义</para>
		/// </summary>
		public long Label {
			get {
				return this.GetLong(P_Label);
			}
			set {
				this.SetLong(P_Label, value);
			}
		}
		public const string P_ResType = "ResType";
		/// <summary>
		/// 资源类型 [int32]
		/// <para>0:目录 1:数据资源</para>
		/// </summary>
		public int ResType {
			get {
				return this.GetInteger(P_ResType);
			}
			set {
				this.SetInteger(P_ResType, value);
			}
		}
		public const string P_ResFullCode = "ResFullCode";
		/// <summary>
		/// 资源编码 [string]
		/// <para>资源编码</para>
		/// </summary>
		public String ResFullCode {
			get {
				return this.GetString(P_ResFullCode);
			}
			set {
				this.SetString(P_ResFullCode, value);
			}
		}
		#region IBaseEntity Members


		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Per.ResourceRule";
		#endregion
	}

}
