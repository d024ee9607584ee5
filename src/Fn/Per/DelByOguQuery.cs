/*
 * Defines a serializable record that pairs a rule id with state values for a department, a role, a
 * role group and a user. Each property reads and writes the base entity's storage through untyped
 * Get and Set keyed by its P_ constant, and each getter casts the result back to the matching Org
 * state type. EntityKey is derived from RuleId whenever it is read.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Org.Entities.Query;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Query;
#region ModuleImports
#endregion
#region FileReferences
#endregion
#region Generated Code 
namespace VALRELIO.Auth.Biz.Fn.Per
{
	namespace Entities 
  {
		/// <summary>
		/// 删除授权记录实体
		/// 页面数据封装，主要用于删除授权记录时，后台指标设置角色是否有权限
		/// 
		/// </summary>
        [Serializable]
		[GeneratedAttribute()]
        [VersionAttribute("1.0.0.0")]
        [BusinessAttribute("VALRELIO.Auth.Biz.Fn.Per.DelByOguQuery", MetadataRuntimeType.BusinessEntity)]
        public class DelByOguQuery : SimpleEntity
        {
            /// <summary>
            /// Must stay equal to the BusinessAttribute name and to the parameterless constructor's
            /// literal, since the three are separate copies.
            /// </summary>
            public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.DelByOguQuery";

            #region 构造方法

            public DelByOguQuery(string typeName)
                : base(typeName)
            {
            }

            public DelByOguQuery()
                : base("VALRELIO.Auth.Biz.Fn.Per.DelByOguQuery")
            {
            }

            /// <summary>
            /// The runtime calls this deserialization constructor when restoring a [Serializable]
            /// instance. It passes the serialized data to the base unchanged.
            /// </summary>
            protected DelByOguQuery(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            {
            }

            #endregion
			
			#region 主键

            /// <summary>
            /// A new key is built from RuleId on each read, so it follows the current RuleId. Keys
            /// taken earlier keep the value they were built with.
            /// </summary>
            public LongKey EntityKey
            {
                get
                {
                    LongKey key = new LongKey(this.GetTypeName());
                    key.Value = this.RuleId;
                    return key;
                }
            }

            #endregion

            #region 属性

            #region 功能授权ID(RuleId方法)
            public const string P_RuleId = "RuleId";
            /// <summary>
            /// 功能授权ID属性名
            /// 
            /// </summary>
            public long RuleId
            {
                get
                {
                    return this.GetLong(P_RuleId);
                }
                set
                {
               		this.SetLong(P_RuleId, value);
               	}
            }
            #endregion
            #region 部门(Dept_State方法)
            /// <summary>
            /// The state properties use untyped Get and Set instead of typed helpers, so no type
            /// check happens in this class until a getter casts the stored value.
            /// </summary>
            public const string P_Dept_State = "Dept_State";
            /// <summary>
            /// 部门属性名
            /// 
            /// </summary>
            public VALRELIO.Org.Entities.DeptState Dept_State
            {
                get
                {
                    // The value stored under Dept_State must be a DeptState for this cast to
                    // succeed. A value of another type makes the getter throw.
                    return (VALRELIO.Org.Entities.DeptState)this.Get(P_Dept_State);
                }
                set
                {
               		this.Set(P_Dept_State, value);
               	}
            }
            #endregion
            #region 角色(Role_State方法)
            public const string P_Role_State = "Role_State";
            /// <summary>
            /// 角色属性名
            /// 
            /// </summary>
            public VALRELIO.Org.Entities.RoleState Role_State
            {
                get
                {
                    return (VALRELIO.Org.Entities.RoleState)this.Get(P_Role_State);
                }
                set
                {
               		this.Set(P_Role_State, value);
               	}
            }
            #endregion
            #region 角色组(RoleGroup_State方法)
            public const string P_RoleGroup_State = "RoleGroup_State";
            /// <summary>
            /// 角色组属性名
            /// 
            /// </summary>
            public VALRELIO.Org.Entities.RoleGroupState RoleGroup_State
            {
                get
                {
                    return (VALRELIO.Org.Entities.RoleGroupState)this.Get(P_RoleGroup_State);
                }
                set
                {
               		this.Set(P_RoleGroup_State, value);
               	}
            }
            #endregion
            #region 用户(User_State方法)
            /// <summary>
            /// As with the other three state properties, this value is read back by a cast. All
            /// four are stored under separate keys, so setting one leaves the others unchanged.
            /// </summary>
            public const string P_User_State = "User_State";
            /// <summary>
            /// 用户属性名
            /// 
            /// </summary>
            public VALRELIO.Org.Entities.UserState User_State
            {
                get
                {
                    return (VALRELIO.Org.Entities.UserState)this.Get(P_User_State);
                }
                set
                {
               		this.Set(P_User_State, value);
               	}
            }
            #endregion
            #endregion
		
        }
    }
}
#endregion
