// Stand-in of the VALRELIO platform (stubs/): Org query rows, read from the views of stubs/sql/org.sql.
using System;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;

namespace VALRELIO.Org.Entities
{
    /// <summary>View UserRelQuery: a UserRel with its user and department (UserState = the user's State, State = the relation's).</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.UserRelQuery", MetadataRuntimeType.ModelType)]
    public class UserRelQuery : SimpleEntity
    {
        public const string P_UserRelId = "UserRelId";
        public const string P_UserId = "UserId";
        public const string P_DeptId = "DeptId";
        public const string P_ParentDeptId = "ParentDeptId";
        public const string P_FullDeptId = "FullDeptId";
        public const string P_FullDeptName = "FullDeptName";
        public const string P_UserName = "UserName";
        public const string P_UserCode = "UserCode";
        public const string P_UserState = "UserState";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.UserRelQuery";

        public UserRelQuery() : base(METADATA_NAME) { }
        public UserRelQuery(string typeName) : base(typeName) { }
        protected UserRelQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long UserRelId { get { return this.GetLong(P_UserRelId); } set { this.SetLong(P_UserRelId, value); } }
        public long UserId { get { return this.GetLong(P_UserId); } set { this.SetLong(P_UserId, value); } }
        public long DeptId { get { return this.GetLong(P_DeptId); } set { this.SetLong(P_DeptId, value); } }
        public long ParentDeptId { get { return this.GetLong(P_ParentDeptId); } set { this.SetLong(P_ParentDeptId, value); } }
        public string FullDeptId { get { return this.GetString(P_FullDeptId); } set { this.SetString(P_FullDeptId, value); } }
        public string FullDeptName { get { return this.GetString(P_FullDeptName); } set { this.SetString(P_FullDeptName, value); } }
        public string UserName { get { return this.GetString(P_UserName); } set { this.SetString(P_UserName, value); } }
        public string UserCode { get { return this.GetString(P_UserCode); } set { this.SetString(P_UserCode, value); } }
        public string UserState { get { return this.GetString(P_UserState); } set { this.SetString(P_UserState, value); } }
        public string State { get { return this.GetString(P_State); } set { this.SetString(P_State, value); } }
    }

    /// <summary>View DeptQuery: the departments.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.DeptQuery", MetadataRuntimeType.ModelType)]
    public class DeptQuery : SimpleEntity
    {
        public const string P_DeptId = "DeptId";
        public const string P_Name = "Name";
        public const string P_Code = "Code";
        public const string P_ParentDeptId = "ParentDeptId";
        public const string P_FullDeptId = "FullDeptId";
        public const string P_FullDeptName = "FullDeptName";
        public const string P_NodeType = "NodeType";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.DeptQuery";

        public DeptQuery() : base(METADATA_NAME) { }
        public DeptQuery(string typeName) : base(typeName) { }
        protected DeptQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long DeptId { get { return this.GetLong(P_DeptId); } set { this.SetLong(P_DeptId, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string Code { get { return this.GetString(P_Code); } set { this.SetString(P_Code, value); } }
        public long ParentDeptId { get { return this.GetLong(P_ParentDeptId); } set { this.SetLong(P_ParentDeptId, value); } }
        public string FullDeptId { get { return this.GetString(P_FullDeptId); } set { this.SetString(P_FullDeptId, value); } }
        public string FullDeptName { get { return this.GetString(P_FullDeptName); } set { this.SetString(P_FullDeptName, value); } }
        public string NodeType { get { return this.GetString(P_NodeType); } set { this.SetString(P_NodeType, value); } }
        public string State { get { return this.GetString(P_State); } set { this.SetString(P_State, value); } }
    }

    /// <summary>View RoleQuery: the roles; FullRoleGroupId = the role's FullGroupId.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.RoleQuery", MetadataRuntimeType.ModelType)]
    public class RoleQuery : SimpleEntity
    {
        public const string P_RoleId = "RoleId";
        public const string P_Name = "Name";
        public const string P_Code = "Code";
        public const string P_RoleGroupId = "RoleGroupId";
        public const string P_FullRoleGroupId = "FullRoleGroupId";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.RoleQuery";

        public RoleQuery() : base(METADATA_NAME) { }
        public RoleQuery(string typeName) : base(typeName) { }
        protected RoleQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long RoleId { get { return this.GetLong(P_RoleId); } set { this.SetLong(P_RoleId, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string Code { get { return this.GetString(P_Code); } set { this.SetString(P_Code, value); } }
        public long RoleGroupId { get { return this.GetLong(P_RoleGroupId); } set { this.SetLong(P_RoleGroupId, value); } }
        public string FullRoleGroupId { get { return this.GetString(P_FullRoleGroupId); } set { this.SetString(P_FullRoleGroupId, value); } }
        public string State { get { return this.GetString(P_State); } set { this.SetString(P_State, value); } }
    }

    /// <summary>View RoleGroupQuery: the role groups.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.RoleGroupQuery", MetadataRuntimeType.ModelType)]
    public class RoleGroupQuery : SimpleEntity
    {
        public const string P_RoleGroupId = "RoleGroupId";
        public const string P_Name = "Name";
        public const string P_Code = "Code";
        public const string P_ParentRoleGroupId = "ParentRoleGroupId";
        public const string P_FullRoleGroupId = "FullRoleGroupId";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.RoleGroupQuery";

        public RoleGroupQuery() : base(METADATA_NAME) { }
        public RoleGroupQuery(string typeName) : base(typeName) { }
        protected RoleGroupQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long RoleGroupId { get { return this.GetLong(P_RoleGroupId); } set { this.SetLong(P_RoleGroupId, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string Code { get { return this.GetString(P_Code); } set { this.SetString(P_Code, value); } }
        public long ParentRoleGroupId { get { return this.GetLong(P_ParentRoleGroupId); } set { this.SetLong(P_ParentRoleGroupId, value); } }
        public string FullRoleGroupId { get { return this.GetString(P_FullRoleGroupId); } set { this.SetString(P_FullRoleGroupId, value); } }
        public string State { get { return this.GetString(P_State); } set { this.SetString(P_State, value); } }
    }

    /// <summary>View RoleCacheUserQuery: a user-role relation with the role's group (State = the role's).</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.RoleCacheUserQuery", MetadataRuntimeType.ModelType)]
    public class RoleCacheUserQuery : SimpleEntity
    {
        public const string P_Id = "Id";
        public const string P_UserId = "UserId";
        public const string P_RoleId = "RoleId";
        public const string P_RoleName = "RoleName";
        public const string P_RoleGroupId = "RoleGroupId";
        public const string P_FullRoleGroupId = "FullRoleGroupId";
        public const string P_State = "State";
        public const string METADATA_NAME = "VALRELIO.Org.RoleCacheUserQuery";

        public RoleCacheUserQuery() : base(METADATA_NAME) { }
        public RoleCacheUserQuery(string typeName) : base(typeName) { }
        protected RoleCacheUserQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long Id { get { return this.GetLong(P_Id); } set { this.SetLong(P_Id, value); } }
        public long UserId { get { return this.GetLong(P_UserId); } set { this.SetLong(P_UserId, value); } }
        public long RoleId { get { return this.GetLong(P_RoleId); } set { this.SetLong(P_RoleId, value); } }
        public string RoleName { get { return this.GetString(P_RoleName); } set { this.SetString(P_RoleName, value); } }
        public long RoleGroupId { get { return this.GetLong(P_RoleGroupId); } set { this.SetLong(P_RoleGroupId, value); } }
        public string FullRoleGroupId { get { return this.GetString(P_FullRoleGroupId); } set { this.SetString(P_FullRoleGroupId, value); } }
        public string State { get { return this.GetString(P_State); } set { this.SetString(P_State, value); } }
    }
}
