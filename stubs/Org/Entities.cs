// Stand-in of the VALRELIO platform (stubs/): Org entities (stored tables User, Dept, UserRel, RoleGroup, Role, RoleCacheUser) and Org value objects.
using System;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;

namespace VALRELIO.Org.Entities
{
    /// <summary>A user (person) of the organisation.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.User", MetadataRuntimeType.Entity)]
    public class User : BaseEntity
    {
        public const string P_UserId = "UserId";
        public const string P_Name = "Name";
        public const string P_Code = "Code";
        public const string P_Sex = "Sex";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.User";

        public User() : base(METADATA_NAME) { }
        protected User(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public LongKey EntityKey
        {
            get { var eKey = new LongKey(GetTypeName()); eKey.Value = UserId; return eKey; }
        }

        public long UserId { get { return this.GetLong(P_UserId); } set { this.SetLong(P_UserId, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string Code { get { return this.GetString(P_Code); } set { this.SetString(P_Code, value); } }
        public Gender Sex { get { return OrgEnum.Of<Gender>(this.Get(P_Sex), Gender.METADATA_NAME); } set { this.Set(P_Sex, value); } }
        public UserState State { get { return OrgEnum.Of<UserState>(this.Get(P_State), UserState.METADATA_NAME); } set { this.Set(P_State, value); } }
    }

    /// <summary>A department; FullDeptId = ids from the root down to itself joined by '/', FullDeptName likewise with names.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.Dept", MetadataRuntimeType.Entity)]
    public class Dept : BaseEntity
    {
        public const string P_DeptId = "DeptId";
        public const string P_Name = "Name";
        public const string P_Code = "Code";
        public const string P_ParentDeptId = "ParentDeptId";
        public const string P_FullDeptId = "FullDeptId";
        public const string P_FullDeptName = "FullDeptName";
        public const string P_NodeType = "NodeType";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.Dept";

        public Dept() : base(METADATA_NAME) { }
        protected Dept(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public LongKey EntityKey
        {
            get { var eKey = new LongKey(GetTypeName()); eKey.Value = DeptId; return eKey; }
        }

        public long DeptId { get { return this.GetLong(P_DeptId); } set { this.SetLong(P_DeptId, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string Code { get { return this.GetString(P_Code); } set { this.SetString(P_Code, value); } }
        public long ParentDeptId { get { return this.GetLong(P_ParentDeptId); } set { this.SetLong(P_ParentDeptId, value); } }
        public string FullDeptId { get { return this.GetString(P_FullDeptId); } set { this.SetString(P_FullDeptId, value); } }
        public string FullDeptName { get { return this.GetString(P_FullDeptName); } set { this.SetString(P_FullDeptName, value); } }
        public DeptNodeType NodeType { get { return OrgEnum.Of<DeptNodeType>(this.Get(P_NodeType), DeptNodeType.METADATA_NAME); } set { this.Set(P_NodeType, value); } }
        public DeptState State { get { return OrgEnum.Of<DeptState>(this.Get(P_State), DeptState.METADATA_NAME); } set { this.Set(P_State, value); } }

        /// <summary>Name of the node type (not stored).</summary>
        public string NodeTypName { get { var t = NodeType; return t == null ? DeptNodeType.Dept.Name : t.Name; } }
    }

    /// <summary>A user's place in a department.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.UserRel", MetadataRuntimeType.Entity)]
    public class UserRel : BaseEntity
    {
        public const string P_UserRelId = "UserRelId";
        public const string P_UserId = "UserId";
        public const string P_DeptId = "DeptId";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.UserRel";

        public UserRel() : base(METADATA_NAME) { }
        protected UserRel(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public LongKey EntityKey
        {
            get { var eKey = new LongKey(GetTypeName()); eKey.Value = UserRelId; return eKey; }
        }

        public long UserRelId { get { return this.GetLong(P_UserRelId); } set { this.SetLong(P_UserRelId, value); } }
        public long UserId { get { return this.GetLong(P_UserId); } set { this.SetLong(P_UserId, value); } }
        public long DeptId { get { return this.GetLong(P_DeptId); } set { this.SetLong(P_DeptId, value); } }
        public UserState State { get { return OrgEnum.Of<UserState>(this.Get(P_State), UserState.METADATA_NAME); } set { this.Set(P_State, value); } }
    }

    /// <summary>A role group; FullRoleGroupId = ids from the root group down to itself joined by '/'.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.RoleGroup", MetadataRuntimeType.Entity)]
    public class RoleGroup : BaseEntity
    {
        public const string P_RoleGroupId = "RoleGroupId";
        public const string P_Name = "Name";
        public const string P_Code = "Code";
        public const string P_ParentRoleGroupId = "ParentRoleGroupId";
        public const string P_FullRoleGroupId = "FullRoleGroupId";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.RoleGroup";

        public RoleGroup() : base(METADATA_NAME) { }
        protected RoleGroup(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public LongKey EntityKey
        {
            get { var eKey = new LongKey(GetTypeName()); eKey.Value = RoleGroupId; return eKey; }
        }

        public long RoleGroupId { get { return this.GetLong(P_RoleGroupId); } set { this.SetLong(P_RoleGroupId, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string Code { get { return this.GetString(P_Code); } set { this.SetString(P_Code, value); } }
        public long ParentRoleGroupId { get { return this.GetLong(P_ParentRoleGroupId); } set { this.SetLong(P_ParentRoleGroupId, value); } }
        public string FullRoleGroupId { get { return this.GetString(P_FullRoleGroupId); } set { this.SetString(P_FullRoleGroupId, value); } }
        public RoleGroupState State { get { return OrgEnum.Of<RoleGroupState>(this.Get(P_State), RoleGroupState.METADATA_NAME); } set { this.Set(P_State, value); } }
    }

    /// <summary>A role inside a role group; FullGroupId = FullRoleGroupId of its group.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.Role", MetadataRuntimeType.Entity)]
    public class Role : BaseEntity
    {
        public const string P_RoleId = "RoleId";
        public const string P_Name = "Name";
        public const string P_Code = "Code";
        public const string P_RoleGroupId = "RoleGroupId";
        public const string P_FullGroupId = "FullGroupId";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.Role";

        public Role() : base(METADATA_NAME) { }
        protected Role(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public LongKey EntityKey
        {
            get { var eKey = new LongKey(GetTypeName()); eKey.Value = RoleId; return eKey; }
        }

        public long RoleId { get { return this.GetLong(P_RoleId); } set { this.SetLong(P_RoleId, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string Code { get { return this.GetString(P_Code); } set { this.SetString(P_Code, value); } }
        public long RoleGroupId { get { return this.GetLong(P_RoleGroupId); } set { this.SetLong(P_RoleGroupId, value); } }
        public string FullGroupId { get { return this.GetString(P_FullGroupId); } set { this.SetString(P_FullGroupId, value); } }
        public RoleState State { get { return OrgEnum.Of<RoleState>(this.Get(P_State), RoleState.METADATA_NAME); } set { this.Set(P_State, value); } }
    }

    /// <summary>The relation user - role.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.RoleCacheUser", MetadataRuntimeType.Entity)]
    public class RoleCacheUser : BaseEntity
    {
        public const string P_Id = "Id";
        public const string P_RoleId = "RoleId";
        public const string P_UserId = "UserId";
        public const string METADATA_NAME = "VALRELIO.Org.RoleCacheUser";

        public RoleCacheUser() : base(METADATA_NAME) { }
        protected RoleCacheUser(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public LongKey EntityKey
        {
            get { var eKey = new LongKey(GetTypeName()); eKey.Value = Id; return eKey; }
        }

        public long Id { get { return this.GetLong(P_Id); } set { this.SetLong(P_Id, value); } }
        public long RoleId { get { return this.GetLong(P_RoleId); } set { this.SetLong(P_RoleId, value); } }
        public long UserId { get { return this.GetLong(P_UserId); } set { this.SetLong(P_UserId, value); } }
    }

    /// <summary>Any org object (ObjType: OrgTypes code). FullId: dept/role group = its own full path; user = full path of its dept; role = full path of its group.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.OrgUnit", MetadataRuntimeType.SimpleEntity)]
    public class OrgUnit : SimpleEntity
    {
        public const string P_Id = "Id";
        public const string P_Name = "Name";
        public const string P_FullId = "FullId";
        public const string P_FullName = "FullName";
        public const string P_ObjType = "ObjType";
        public const string METADATA_NAME = "VALRELIO.Org.OrgUnit";

        public OrgUnit() : base(METADATA_NAME) { }
        protected OrgUnit(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long Id { get { return this.GetLong(P_Id); } set { this.SetLong(P_Id, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string FullId { get { return this.GetString(P_FullId); } set { this.SetString(P_FullId, value); } }
        public string FullName { get { return this.GetString(P_FullName); } set { this.SetString(P_FullName, value); } }
        public int ObjType { get { return this.GetInteger(P_ObjType); } set { this.SetInteger(P_ObjType, value); } }
    }

    /// <summary>A user in one of its departments (one row per UserRel).</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.QueryUser", MetadataRuntimeType.SimpleEntity)]
    public class QueryUser : SimpleEntity
    {
        public const string P_UserRelId = "UserRelId";
        public const string P_UserId = "UserId";
        public const string P_UserName = "UserName";
        public const string P_UserCode = "UserCode";
        public const string P_UserSex = "UserSex";
        public const string P_DeptId = "DeptId";
        public const string P_FullDeptId = "FullDeptId";
        public const string P_FullDeptName = "FullDeptName";
        public const string METADATA_NAME = "VALRELIO.Org.QueryUser";

        public QueryUser() : base(METADATA_NAME) { }
        protected QueryUser(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long UserRelId { get { return this.GetLong(P_UserRelId); } set { this.SetLong(P_UserRelId, value); } }
        public long UserId { get { return this.GetLong(P_UserId); } set { this.SetLong(P_UserId, value); } }
        public string UserName { get { return this.GetString(P_UserName); } set { this.SetString(P_UserName, value); } }
        public string UserCode { get { return this.GetString(P_UserCode); } set { this.SetString(P_UserCode, value); } }
        public Gender UserSex { get { return OrgEnum.Of<Gender>(this.Get(P_UserSex), Gender.METADATA_NAME); } set { this.Set(P_UserSex, value); } }
        public long DeptId { get { return this.GetLong(P_DeptId); } set { this.SetLong(P_DeptId, value); } }
        public string FullDeptId { get { return this.GetString(P_FullDeptId); } set { this.SetString(P_FullDeptId, value); } }
        public string FullDeptName { get { return this.GetString(P_FullDeptName); } set { this.SetString(P_FullDeptName, value); } }
    }

    /// <summary>A script constant of the org resources (department level or current-user constant): id and display text.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.DeptLevelType", MetadataRuntimeType.SimpleEntity)]
    public class DeptLevelType : SimpleEntity
    {
        public const string P_OrId = "OrId";
        public const string P_Value = "Value";
        public const string METADATA_NAME = "VALRELIO.Org.DeptLevelType";

        public DeptLevelType() : base(METADATA_NAME) { }
        protected DeptLevelType(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long OrId { get { return this.GetLong(P_OrId); } set { this.SetLong(P_OrId, value); } }
        public string Value { get { return this.GetString(P_Value); } set { this.SetString(P_Value, value); } }
    }
}
