/*
 * Holds one row of resource-rule query data as a serializable entity. Every property reads and
 * writes its value through EntityExtensions, using the P_ constant whose text matches the
 * property's name. The rows carry the rule's own columns beside columns prefixed Resource_,
 * UserRel_, Dept_, Role_ and RoleGroup_. The constructors fix the type name, and EntityKey builds
 * a LongKey from that name and ResouceRuleId on each read.
 */
using VALRELIO;
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.QueryCriteria;
using VALRELIO.Runtime.DataObject;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;

namespace VALRELIO.Auth.Biz.Res.Per.Entities
{
	/// <summary>
	/// The BusinessAttribute name, the default constructor's string and METADATA_NAME are the same
	/// literal, so renaming the entity means changing all three together.
	/// </summary>
	[VersionAttribute("1.0.0.0")]
	[BusinessAttribute("VALRELIO.Auth.Biz.Res.Per.ResRuleQuery", MetadataRuntimeType.GPF_DOMAIN_ENTITY)]
	[Serializable]
	[GeneratedAttribute]
	public class ResRuleQuery : VALRELIO.Runtime.DataObject.Entity.SimpleEntity
	{
		/// <summary>
		/// Each P_ value is the key its property hands to EntityExtensions, so changing a
		/// constant's text moves the property to another stored slot even if the property name
		/// stays. All 31 values here differ, so no two properties share a slot. Keep them distinct
		/// when adding columns.
		/// </summary>
		public const string P_ResouceRuleId = "ResouceRuleId";
		public const string P_ObjectId = "ObjectId";
		public const string P_ObjectType = "ObjectType";
		public const string P_IsAll = "IsAll";
		public const string P_Inherit = "Inherit";
		public const string P_Suspend = "Suspend";
		public const string P_IsDefault = "IsDefault";
		/// <summary>
		/// These 31 constants pair one to one with the 31 properties below, and each value equals
		/// its property name. Adding a column needs both a constant and a property that uses it.
		/// </summary>
		public const string P_Resource_ResourceId = "Resource_ResourceId";
		public const string P_Resource_Name = "Resource_Name";
		public const string P_Resource_AdapterType = "Resource_AdapterType";
		public const string P_Resource_AdapterName = "Resource_AdapterName";
		public const string P_Resource_IsBuildin = "Resource_IsBuildin";
		public const string P_Resource_FullCode = "Resource_FullCode";
		public const string P_UserRel_UserRelId = "UserRel_UserRelId";
		public const string P_Dept_DeptId = "Dept_DeptId";
		public const string P_Dept_Name = "Dept_Name";
		public const string P_Role_RoleId = "Role_RoleId";
		public const string P_Role_Name = "Role_Name";
		public const string P_RoleGroup_RoleGroupId = "RoleGroup_RoleGroupId";
		public const string P_RoleGroup_Name = "RoleGroup_Name";
		public const string P_UserRel_OrgUser_UserId = "UserRel_OrgUser_UserId";
		public const string P_UserRel_OrgUser_Name = "UserRel_OrgUser_Name";
		public const string P_ObjName = "ObjName";
		/// <summary>
		/// FullDeptId and Dept_FullDeptId are separate keys, so setting one leaves the other as it
		/// was. The same holds for FullRoleGroupId against RoleGroup_FullRoleGroupId, and for
		/// Role_FullGroupId.
		/// </summary>
		public const string P_FullDeptId = "FullDeptId";
		public const string P_Dept_FullDeptId = "Dept_FullDeptId";
		public const string P_Role_FullGroupId = "Role_FullGroupId";
		public const string P_RoleGroup_FullRoleGroupId = "RoleGroup_FullRoleGroupId";
		public const string P_LastModifyTime = "LastModifyTime";
		public const string P_FullRoleGroupId = "FullRoleGroupId";
		public const string P_Status = "Status";
		public const string P_Label = "Label";
		
		/// <summary>
		/// Lets a caller give a type name other than the default one, passing it straight to the
		/// SimpleEntity base.
		/// </summary>
		public ResRuleQuery(string typeName)
			: base(typeName)
		{
		}
		/// <summary>
		/// Uses the same literal as METADATA_NAME, so an instance made this way carries the name
		/// the BusinessAttribute registers.
		/// </summary>
		public ResRuleQuery()
			: base("VALRELIO.Auth.Biz.Res.Per.ResRuleQuery")
		{
		}
		/// <summary>
		/// Runtime serialization calls a constructor of this exact signature when rebuilding an
		/// object whose base handles ISerializable, so removing it would break deserialization. It
		/// forwards both arguments unchanged.
		/// </summary>
		protected ResRuleQuery(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		
		#region Entity Key
		/// <summary>
		/// The key is rebuilt on every read and never cached, so a later change to ResouceRuleId
		/// shows up in the next key. Two reads also return two separate objects, so comparing them
		/// by reference never matches.
		/// </summary>
		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			get
			{
				VALRELIO.Runtime.DataObject.Entity.LongKey key = new VALRELIO.Runtime.DataObject.Entity.LongKey(this.GetTypeName());
				// The value is copied from ResouceRuleId at the moment of the read. For example,
				// if ResouceRuleId is 42, key.Value is 42 and the key's type name is whatever
				// GetTypeName returns.
				key.Value = this.ResouceRuleId;
				return key;
			}
		}
		#endregion

		
		#region Entity Property
		
		

		/// <summary>
		/// The property name's spelling matches P_ResouceRuleId and is the source of EntityKey, so
		/// renaming either side alone splits the key from the stored value.
		/// </summary>
		public long ResouceRuleId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_ResouceRuleId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_ResouceRuleId,value);
			}

		}
		
		

		public long ObjectId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_ObjectId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_ObjectId,value);
			}

		}
		
		

		/// <summary>
		/// ObjectType is a decimal stored with GetDecimal and SetDecimal, unlike the long ids
		/// around it. Changing its type means switching both accessor calls to the matching
		/// EntityExtensions pair.
		/// </summary>
		public decimal ObjectType
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetDecimal(this, P_ObjectType);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetDecimal(this, P_ObjectType,value);
			}

		}
		
		

		/// <summary>
		/// IsAll, Inherit, Suspend and IsDefault are four independent booleans. Nothing in this
		/// class ties one flag's value to another's.
		/// </summary>
		public bool IsAll
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetBoolean(this, P_IsAll);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetBoolean(this, P_IsAll,value);
			}

		}
		
		

		public bool Inherit
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetBoolean(this, P_Inherit);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetBoolean(this, P_Inherit,value);
			}

		}
		
		

		public bool Suspend
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetBoolean(this, P_Suspend);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetBoolean(this, P_Suspend,value);
			}

		}
		
		

		public bool IsDefault
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetBoolean(this, P_IsDefault);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetBoolean(this, P_IsDefault,value);
			}

		}
		
		

		/// <summary>
		/// The Resource_ columns mix a long id, strings and a boolean, and each property uses the
		/// accessor pair that fits its own type.
		/// </summary>
		public long Resource_ResourceId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_Resource_ResourceId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_Resource_ResourceId,value);
			}

		}
		
		

		public string Resource_Name
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_Resource_Name);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_Resource_Name,value);
			}

		}
		
		

		public string Resource_AdapterType
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_Resource_AdapterType);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_Resource_AdapterType,value);
			}

		}
		
		

		public string Resource_AdapterName
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_Resource_AdapterName);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_Resource_AdapterName,value);
			}

		}
		
		

		/// <summary>
		/// Stored as a boolean with GetBoolean and SetBoolean under its own key, apart from the
		/// rule-level flags above.
		/// </summary>
		public bool Resource_IsBuildin
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetBoolean(this, P_Resource_IsBuildin);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetBoolean(this, P_Resource_IsBuildin,value);
			}

		}
		
		

		public string Resource_FullCode
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_Resource_FullCode);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_Resource_FullCode,value);
			}

		}
		
		

		/// <summary>
		/// UserRel_UserRelId and UserRel_OrgUser_UserId are two different keys, so setting one does
		/// not fill the other.
		/// </summary>
		public long UserRel_UserRelId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_UserRel_UserRelId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_UserRel_UserRelId,value);
			}

		}
		
		

		/// <summary>
		/// Dept_DeptId is held as a long, while Dept_FullDeptId and FullDeptId below are strings
		/// with their own keys.
		/// </summary>
		public long Dept_DeptId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_Dept_DeptId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_Dept_DeptId,value);
			}

		}
		
		

		public string Dept_Name
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_Dept_Name);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_Dept_Name,value);
			}

		}
		
		

		public long Role_RoleId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_Role_RoleId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_Role_RoleId,value);
			}

		}
		
		

		public string Role_Name
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_Role_Name);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_Role_Name,value);
			}

		}
		
		

		public long RoleGroup_RoleGroupId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_RoleGroup_RoleGroupId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_RoleGroup_RoleGroupId,value);
			}

		}
		
		

		public string RoleGroup_Name
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_RoleGroup_Name);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_RoleGroup_Name,value);
			}

		}
		
		

		/// <summary>
		/// UserRel_OrgUser_UserId and UserRel_OrgUser_Name are independent slots, and setting the
		/// id does not look up or change the name.
		/// </summary>
		public long UserRel_OrgUser_UserId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_UserRel_OrgUser_UserId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_UserRel_OrgUser_UserId,value);
			}

		}
		
		

		public string UserRel_OrgUser_Name
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_UserRel_OrgUser_Name);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_UserRel_OrgUser_Name,value);
			}

		}
		
		

		/// <summary>
		/// ObjName is a plain string slot, filled only by whatever sets it, since no other property
		/// here writes to it.
		/// </summary>
		public string ObjName
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_ObjName);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_ObjName,value);
			}

		}
		
		

		/// <summary>
		/// A string, not a long, so it goes through GetString and SetString, unlike Dept_DeptId.
		/// </summary>
		public string FullDeptId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_FullDeptId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_FullDeptId,value);
			}

		}
		
		

		public string Dept_FullDeptId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_Dept_FullDeptId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_Dept_FullDeptId,value);
			}

		}
		
		

		public string Role_FullGroupId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_Role_FullGroupId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_Role_FullGroupId,value);
			}

		}
		
		

		public string RoleGroup_FullRoleGroupId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_RoleGroup_FullRoleGroupId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_RoleGroup_FullRoleGroupId,value);
			}

		}
		
		

		/// <summary>
		/// No other setter here touches LastModifyTime, so it changes only when a caller assigns
		/// it.
		/// </summary>
		public System.DateTime LastModifyTime
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetDateTime(this, P_LastModifyTime);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetDateTime(this, P_LastModifyTime,value);
			}

		}
		
		

		public string FullRoleGroupId
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetString(this, P_FullRoleGroupId);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetString(this, P_FullRoleGroupId,value);
			}

		}


		
		

		/// <summary>
		/// Status is an int read with GetInteger, while most ids here are longs. Getter and setter
		/// must keep using the same accessor kind as the property type.
		/// </summary>
		public int Status
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetInteger(this, P_Status);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetInteger(this, P_Status,value);
			}

		}
		
		

		/// <summary>
		/// Label is stored as a long through GetLong and SetLong, the same way as the id columns.
		/// </summary>
		public long Label
		{
			
			get
			{
				return VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.GetLong(this, P_Label);
			}
			set
			{
				VALRELIO.Runtime.DataObject.Extensions.EntityExtensions.SetLong(this, P_Label,value);
			}

		}

		#endregion
		#region Entity Meta ObjectName
		
		/// <summary>
		/// Must stay equal to the BusinessAttribute name and the default constructor's literal.
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Per.ResRuleQuery";
		#endregion

	}
}
