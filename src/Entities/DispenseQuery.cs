/*
 * Exposes a flat, row-like record in which every property reads and writes one named value of the
 * SimpleEntity base through its typed accessors, keyed by the matching P_ constant. The name
 * prefixes group the values: rule flags, department columns, role and role-group columns, and user
 * columns together with the user's own department. Nothing is computed here except EntityKey,
 * which is rebuilt from DispenseRuleId on every read. The enum properties are the other exception:
 * they cast an untyped stored value back to their enum type.
 */
namespace VALRELIO.Auth.Biz.Entities{
	using System;
	using System.Runtime.Serialization;
	using VALRELIO.Runtime.Core;
	using VALRELIO.Runtime.Core.Loaders;
	using VALRELIO.Runtime.Core.Resources;
	using VALRELIO.Runtime.DataObject.Entity;
	using VALRELIO.Runtime.DataObject.Extensions;

    /// <summary>
    /// VALRELIO.Auth.Biz.DispenseQuery类
    /// </summary>
	[Serializable]
	[Business("VALRELIO.Auth.Biz.DispenseQuery", MetadataRuntimeType.Class)]
	[Version("1.0.0.0")]
	[Generated]
	public class DispenseQuery : SimpleEntity
	{
		#region 元数据属性定义
		/// <summary>
		/// Each P_ constant is the storage key shared by the getter and setter of the property with
		/// the same name. Changing a string here moves where both of them read and write, so values
		/// already stored under the old key are no longer seen.
		/// </summary>
		public const string P_DispenseRuleId = "DispenseRuleId";//授权标识
		public const string P_HasOrgRange = "HasOrgRange";//组织机构授权
		public const string P_HasModuleRange = "HasModuleRange";//功能权限授权
		/// <summary>
		/// DisOptAll and DisObjectAll use the same key strings as the properties of the same names
		/// in DispenseRange and DispenseRule.
		/// </summary>
		public const string P_DisOptAll = "DisOptAll";//授予全部权限
		public const string P_DisObjectAll = "DisObjectAll";//授予全部单位和人员
		public const string P_Dept_DeptId = "Dept_DeptId";//部门标识
		public const string P_Dept_Name = "Dept_Name";//名称
		public const string P_Dept_FullDeptId = "Dept_FullDeptId";//标识路径
		public const string P_Dept_FullDeptName = "Dept_FullDeptName";//名称路径
		public const string P_Dept_State = "Dept_State";//状态
		public const string P_Role_RoleId = "Role_RoleId";//角色标识
		public const string P_Role_Name = "Role_Name";//角色名称
		public const string P_Role_State = "Role_State";//状态
		public const string P_Role_FullGroupId = "Role_FullGroupId";//标识路径
		public const string P_DisObjectCode = "DisObjectCode";//授权对象
		public const string P_Role_FullRoleGroupId = "Role_FullRoleGroupId";//全路径
		public const string P_Role_RoleGroup_Name = "Role_RoleGroup_Name";//名称
		public const string P_RoleGroup_RoleGroupId = "RoleGroup_RoleGroupId";//角色组标识
		public const string P_RoleGroup_Name = "RoleGroup_Name";//名称
		public const string P_RoleGroup_FullRoleGroupId = "RoleGroup_FullRoleGroupId";//全路径
		public const string P_RoleGroup_State = "RoleGroup_State";//状态
		public const string P_ParentRoleGroup_Name = "ParentRoleGroup_Name";//父节点名称
		public const string P_Dept_NodeType = "Dept_NodeType";//节点类型
		public const string P_OrgUser_Sex = "OrgUser_Sex";//性别
		public const string P_User_UserId = "User_UserId";//用户标识
		public const string P_User_Name = "User_Name";//帐号
		public const string P_User_State = "User_State";//状态
		public const string P_User_Dept_FullDeptId = "User_Dept_FullDeptId";//标识路径
		public const string P_User_Dept_FullDeptName = "User_Dept_FullDeptName";//名称路径
		public const string P_User_Dept_State = "User_Dept_State";//状态
		public const string P_User_Dept_DeptId = "User_Dept_DeptId";//部门标识
		public const string P_User_Dept_Name = "User_Dept_Name";//名称
		/// <summary>
		/// Holds the same text as the name in the Business attribute above, and the parameterless
		/// constructor passes it to the base. Editing one string without the other leaves them
		/// naming different types.
		/// </summary>
		public const string METADATA_NAME =  "VALRELIO.Auth.Biz.DispenseQuery";
		#endregion

		#region 构造函数
		/// <summary>
		/// Binds a new instance to METADATA_NAME, so its values are described by this type's
		/// metadata.
		/// </summary>
		public DispenseQuery():
			base(METADATA_NAME)
		{
		}
		#endregion

		/// <summary>
		/// The name passed here goes to the base in place of METADATA_NAME, while the property keys
		/// stay the same.
		/// </summary>
		public DispenseQuery(string typeName) : 
			base(typeName)
		{
		}
		/// <summary>
		/// Deserialization constructor required by the Serializable pattern; restoring the stored
		/// values is left entirely to the base.
		/// </summary>
		protected DispenseQuery(SerializationInfo info, StreamingContext context):
			base(info, context)
		{
		}

		#region 实体键
		/// <summary>
		/// A fresh LongKey is built on every read from the type name and DispenseRuleId alone. For
		/// DispenseRuleId 42 the key value is 42, no matter which department, role or user columns
		/// are set. Assigning to the returned key does not write back to DispenseRuleId.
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
				// EntityKey reads this value, so setting it changes every key obtained afterwards.
				return this.GetLong(P_DispenseRuleId);
			}
			set
			{
				this.SetLong(P_DispenseRuleId, value);
			}
		}
		/// <summary>
		/// 组织机构授权
		/// </summary>
		public bool HasOrgRange
		{
			get
			{
				return this.GetBoolean(P_HasOrgRange);
			}
			set
			{
				this.SetBoolean(P_HasOrgRange, value);
			}
		}
		/// <summary>
		/// 功能权限授权
		/// </summary>
		public bool HasModuleRange
		{
			get
			{
				return this.GetBoolean(P_HasModuleRange);
			}
			set
			{
				this.SetBoolean(P_HasModuleRange, value);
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
		/// 部门标识
		/// </summary>
		public long Dept_DeptId
		{
			get
			{
				// Stored under its own key, independent of User_Dept_DeptId; setting one never
				// changes the other.
				return this.GetLong(P_Dept_DeptId);
			}
			set
			{
				this.SetLong(P_Dept_DeptId, value);
			}
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Dept_Name
		{
			get
			{
				return this.GetString(P_Dept_Name);
			}
			set
			{
				this.SetString(P_Dept_Name, value);
			}
		}
		/// <summary>
		/// 标识路径
		/// </summary>
		public string Dept_FullDeptId
		{
			get
			{
				return this.GetString(P_Dept_FullDeptId);
			}
			set
			{
				this.SetString(P_Dept_FullDeptId, value);
			}
		}
		/// <summary>
		/// 名称路径
		/// </summary>
		public string Dept_FullDeptName
		{
			get
			{
				return this.GetString(P_Dept_FullDeptName);
			}
			set
			{
				this.SetString(P_Dept_FullDeptName, value);
			}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public VALRELIO.Org.Entities.DeptState Dept_State
		{
			get
			{
				// Get returns an untyped value that is cast back to DeptState. If nothing is
				// stored and Get yields null, this unboxing cast throws instead of producing a
				// default state.
				return (VALRELIO.Org.Entities.DeptState)this.Get(P_Dept_State);
			}
			set
			{
				// The enum value is stored boxed as it is, which matches the cast the getter
				// performs.
				this.Set(P_Dept_State,value);
			}
		}
		/// <summary>
		/// 角色标识
		/// </summary>
		public long Role_RoleId
		{
			get
			{
				return this.GetLong(P_Role_RoleId);
			}
			set
			{
				this.SetLong(P_Role_RoleId, value);
			}
		}
		/// <summary>
		/// 角色名称
		/// </summary>
		public string Role_Name
		{
			get
			{
				return this.GetString(P_Role_Name);
			}
			set
			{
				this.SetString(P_Role_Name, value);
			}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public VALRELIO.Org.Entities.RoleState Role_State
		{
			get
			{
				// Same untyped read as Dept_State, cast to RoleState, with the same behaviour when
				// no value is stored.
				return (VALRELIO.Org.Entities.RoleState)this.Get(P_Role_State);
			}
			set
			{
				this.Set(P_Role_State,value);
			}
		}
		/// <summary>
		/// 标识路径
		/// </summary>
		public string Role_FullGroupId
		{
			get
			{
				return this.GetString(P_Role_FullGroupId);
			}
			set
			{
				this.SetString(P_Role_FullGroupId, value);
			}
		}
		/// <summary>
		/// 授权对象
		/// </summary>
		public string DisObjectCode
		{
			get
			{
				return this.GetString(P_DisObjectCode);
			}
			set
			{
				this.SetString(P_DisObjectCode, value);
			}
		}
		/// <summary>
		/// 全路径
		/// </summary>
		public string Role_FullRoleGroupId
		{
			get
			{
				return this.GetString(P_Role_FullRoleGroupId);
			}
			set
			{
				// Kept under a different key from RoleGroup_FullRoleGroupId, so the two can hold
				// different paths on the same row.
				this.SetString(P_Role_FullRoleGroupId, value);
			}
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string Role_RoleGroup_Name
		{
			get
			{
				// Independent of RoleGroup_Name; the two names are stored and read separately.
				return this.GetString(P_Role_RoleGroup_Name);
			}
			set
			{
				this.SetString(P_Role_RoleGroup_Name, value);
			}
		}
		/// <summary>
		/// 角色组标识
		/// </summary>
		public long RoleGroup_RoleGroupId
		{
			get
			{
				return this.GetLong(P_RoleGroup_RoleGroupId);
			}
			set
			{
				this.SetLong(P_RoleGroup_RoleGroupId, value);
			}
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string RoleGroup_Name
		{
			get
			{
				return this.GetString(P_RoleGroup_Name);
			}
			set
			{
				this.SetString(P_RoleGroup_Name, value);
			}
		}
		/// <summary>
		/// 全路径
		/// </summary>
		public string RoleGroup_FullRoleGroupId
		{
			get
			{
				return this.GetString(P_RoleGroup_FullRoleGroupId);
			}
			set
			{
				this.SetString(P_RoleGroup_FullRoleGroupId, value);
			}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public VALRELIO.Org.Entities.RoleGroupState RoleGroup_State
		{
			get
			{
				// Unboxing cast to RoleGroupState; the value has to have been stored as that enum
				// for the cast to succeed.
				return (VALRELIO.Org.Entities.RoleGroupState)this.Get(P_RoleGroup_State);
			}
			set
			{
				this.Set(P_RoleGroup_State,value);
			}
		}
		/// <summary>
		/// 父节点名称
		/// </summary>
		public string ParentRoleGroup_Name
		{
			get
			{
				return this.GetString(P_ParentRoleGroup_Name);
			}
			set
			{
				this.SetString(P_ParentRoleGroup_Name, value);
			}
		}
		/// <summary>
		/// 节点类型
		/// </summary>
		public VALRELIO.Org.Entities.DeptNodeType Dept_NodeType
		{
			get
			{
				// Cast from the untyped value to DeptNodeType, following the same pattern as the
				// other enum properties.
				return (VALRELIO.Org.Entities.DeptNodeType)this.Get(P_Dept_NodeType);
			}
			set
			{
				this.Set(P_Dept_NodeType,value);
			}
		}
		/// <summary>
		/// 性别
		/// </summary>
		public VALRELIO.Org.Entities.Gender OrgUser_Sex
		{
			get
			{
				// Cast to Gender; the setter stores the enum boxed, so a value written through
				// this property reads back unchanged.
				return (VALRELIO.Org.Entities.Gender)this.Get(P_OrgUser_Sex);
			}
			set
			{
				this.Set(P_OrgUser_Sex,value);
			}
		}
		/// <summary>
		/// 用户标识
		/// </summary>
		public long User_UserId
		{
			get
			{
				return this.GetLong(P_User_UserId);
			}
			set
			{
				this.SetLong(P_User_UserId, value);
			}
		}
		/// <summary>
		/// 帐号
		/// </summary>
		public string User_Name
		{
			get
			{
				return this.GetString(P_User_Name);
			}
			set
			{
				this.SetString(P_User_Name, value);
			}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public VALRELIO.Org.Entities.UserState User_State
		{
			get
			{
				// Unboxing cast to UserState, with the same null caveat as Dept_State.
				return (VALRELIO.Org.Entities.UserState)this.Get(P_User_State);
			}
			set
			{
				this.Set(P_User_State,value);
			}
		}
		/// <summary>
		/// 标识路径
		/// </summary>
		public string User_Dept_FullDeptId
		{
			get
			{
				return this.GetString(P_User_Dept_FullDeptId);
			}
			set
			{
				this.SetString(P_User_Dept_FullDeptId, value);
			}
		}
		/// <summary>
		/// 名称路径
		/// </summary>
		public string User_Dept_FullDeptName
		{
			get
			{
				return this.GetString(P_User_Dept_FullDeptName);
			}
			set
			{
				this.SetString(P_User_Dept_FullDeptName, value);
			}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public VALRELIO.Org.Entities.DeptState User_Dept_State
		{
			get
			{
				// Reuses the DeptState enum of Dept_State but is stored under its own key, so the
				// user's department state and the row's department state are independent.
				return (VALRELIO.Org.Entities.DeptState)this.Get(P_User_Dept_State);
			}
			set
			{
				this.Set(P_User_Dept_State,value);
			}
		}
		/// <summary>
		/// 部门标识
		/// </summary>
		public long User_Dept_DeptId
		{
			get
			{
				// Distinct from Dept_DeptId; the two identifiers are never synchronised by this
				// class.
				return this.GetLong(P_User_Dept_DeptId);
			}
			set
			{
				this.SetLong(P_User_Dept_DeptId, value);
			}
		}
		/// <summary>
		/// 名称
		/// </summary>
		public string User_Dept_Name
		{
			get
			{
				return this.GetString(P_User_Dept_Name);
			}
			set
			{
				this.SetString(P_User_Dept_Name, value);
			}
		}
		#endregion
	}
}
