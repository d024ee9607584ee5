/*
 * Represents one grant as a BaseEntity. It carries an id, the two grant-everything flags, two
 * child collections, four grantee references (user, department, role and role group) and the same
 * two range lists as DispenseRange. Scalars go through typed accessors, references through
 * GetEntity and SetEntity with a cast, and lists through GetList, all keyed by the P_ constants.
 * EntityKey is derived from DispenseRuleId each time it is read.
 */
namespace VALRELIO.Auth.Biz.Entities{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using VALRELIO.Runtime.Core;
	using VALRELIO.Runtime.Core.Loaders;
	using VALRELIO.Runtime.Core.Resources;
	using VALRELIO.Runtime.DataObject.Entity;
	using VALRELIO.Runtime.DataObject.Extensions;

    /// <summary>
    /// VALRELIO.Auth.Biz.DispenseRule类
    /// </summary>
	[Serializable]
	[Generated]
	[Version("1.0.0.0")]
	[Business("VALRELIO.Auth.Biz.DispenseRule", MetadataRuntimeType.Class)]
	public class DispenseRule : BaseEntity
	{
		#region 元数据属性定义
		public const string P_DispenseRuleId = "DispenseRuleId";//授权标识
        public const string P_DisOptAll = "DisOptAll";//授予全部权限
        public const string P_DisObjectAll = "DisObjectAll";//授予全部单位和人员
		/// <summary>
		/// The two child collections are read with the generic GetList&lt;T&gt;, while the range
		/// lists further down use the untyped GetList followed by a cast.
		/// </summary>
		public const string P_DispenseObjects = "DispenseObjects";//DispenseObject一对多聚合
		public const string P_DispenseOpts = "DispenseOpts";//DispenseOpt一对多聚合
		public const string P_User = "User";//授权对象-个人
		public const string P_Dept = "Dept";//授权对象-部门
		public const string P_Role = "Role";//授权对象-角色
		public const string P_RoleGroup = "RoleGroup";//授权对象-角色组
		public const string P_OrgRangeList = "OrgRangeList";//授权组织机构
		public const string P_OptRangeList = "OptRangeList";//授权功能权限
		public const string METADATA_NAME =  "VALRELIO.Auth.Biz.DispenseRule";
		#endregion

		#region 构造函数
		public DispenseRule():
			base(METADATA_NAME)
		{
		}
		#endregion

		public DispenseRule(string typeName) : 
			base(typeName)
		{
		}
		protected DispenseRule(SerializationInfo info, StreamingContext context):
			base(info, context)
		{
		}

		#region 实体键
		/// <summary>
		/// Rebuilt on every read from the type name and DispenseRuleId, so a rule with
		/// DispenseRuleId 7 yields a key whose value is 7. A key obtained earlier is not updated
		/// when the id changes.
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				var eKey = new LongKey(GetTypeName());
				eKey.Value = DispenseRuleId;
				return eKey;
			}
		}
		#endregion
		#region 实体属性定义
		/// <summary>
		/// 授权标识
		/// </summary>
		public long DispenseRuleId
		{
			get
			{
				return this.GetLong(P_DispenseRuleId);
			}
			set
			{
				this.SetLong(P_DispenseRuleId, value);
			}
		}
		/// <summary>
		/// 授予全部权限
		/// </summary>
		public bool DisOptAll
		{
			get
			{
				return this.GetBoolean(P_DisOptAll);
			}
			set
			{
				this.SetBoolean(P_DisOptAll, value);
			}
		}
		/// <summary>
		/// 授予全部单位和人员
		/// </summary>
		public bool DisObjectAll
		{
			get
			{
				return this.GetBoolean(P_DisObjectAll);
			}
			set
			{
				this.SetBoolean(P_DisObjectAll, value);
			}
		}
		/// <summary>
		/// DispenseObject一对多聚合
		/// </summary>
		public  IList<DispenseObject> DispenseObjects
		{
			get
			{
				// Get-only, so children are added to or removed from the returned list, never
				// replaced as a whole.
				return this.GetList<DispenseObject>(P_DispenseObjects);
			}
		}
		/// <summary>
		/// DispenseOpt一对多聚合
		/// </summary>
		public  IList<DispenseOpt> DispenseOpts
		{
			get
			{
				return this.GetList<DispenseOpt>(P_DispenseOpts);
			}
		}
		/// <summary>
		/// 授权对象-个人
		/// </summary>
		public VALRELIO.Org.Entities.User User
		{
			get
			{
				// The GetEntity result is cast to User. A null reference passes through the cast
				// unchanged, while a stored entity of another type makes it throw.
				return (VALRELIO.Org.Entities.User)this.GetEntity(P_User);
			}
			set
			{
				// Setting one grantee does not clear the others, because User, Dept, Role and
				// RoleGroup each live under a separate key.
				this.SetEntity(P_User, value);
			}
		}
		/// <summary>
		/// 授权对象-部门
		/// </summary>
		public VALRELIO.Org.Entities.Dept Dept
		{
			get
			{
				return (VALRELIO.Org.Entities.Dept)this.GetEntity(P_Dept);
			}
			set
			{
				this.SetEntity(P_Dept, value);
			}
		}
		/// <summary>
		/// 授权对象-角色
		/// </summary>
		public VALRELIO.Org.Entities.Role Role
		{
			get
			{
				return (VALRELIO.Org.Entities.Role)this.GetEntity(P_Role);
			}
			set
			{
				this.SetEntity(P_Role, value);
			}
		}
		/// <summary>
		/// 授权对象-角色组
		/// </summary>
		public VALRELIO.Org.Entities.RoleGroup RoleGroup
		{
			get
			{
				return (VALRELIO.Org.Entities.RoleGroup)this.GetEntity(P_RoleGroup);
			}
			set
			{
				this.SetEntity(P_RoleGroup, value);
			}
		}
		/// <summary>
		/// 授权组织机构
		/// </summary>
		public IList<VALRELIO.Org.Entities.OrgUnit> OrgRangeList
		{
			get
			{
				// Uses the same key string and cast as DispenseRange.OrgRangeList, so the two
				// classes expose matching list shapes.
				return (IList<VALRELIO.Org.Entities.OrgUnit>)this.GetList(P_OrgRangeList);
			}
		}
		/// <summary>
		/// 授权功能权限
		/// </summary>
		public IList<VALRELIO.Services.Common.Entities.ModuleTree> OptRangeList
		{
			get
			{
				return (IList<VALRELIO.Services.Common.Entities.ModuleTree>)this.GetList(P_OptRangeList);
			}
		}
		#endregion
	}
}
