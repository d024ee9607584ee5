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
        public const string METADATA_NAME = "VALRELIO.Org.UserRelQuery";

        public UserRelQuery() : base(METADATA_NAME) { }
        protected UserRelQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long UserRelId { get { return this.GetLong(P_UserRelId); } set { this.SetLong(P_UserRelId, value); } }
        public long UserId { get { return this.GetLong(P_UserId); } set { this.SetLong(P_UserId, value); } }
        public long DeptId { get { return this.GetLong(P_DeptId); } set { this.SetLong(P_DeptId, value); } }
        public long ParentDeptId { get { return this.GetLong(P_ParentDeptId); } set { this.SetLong(P_ParentDeptId, value); } }
        public string FullDeptId { get { return this.GetString(P_FullDeptId); } set { this.SetString(P_FullDeptId, value); } }
    }

    /// <summary>View DeptQuery: the departments.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.DeptQuery", MetadataRuntimeType.ModelType)]
    public class DeptQuery : SimpleEntity
    {
        public const string P_DeptId = "DeptId";
        public const string P_ParentDeptId = "ParentDeptId";
        public const string P_FullDeptId = "FullDeptId";
        public const string METADATA_NAME = "VALRELIO.Org.DeptQuery";

        public DeptQuery() : base(METADATA_NAME) { }
        protected DeptQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long DeptId { get { return this.GetLong(P_DeptId); } set { this.SetLong(P_DeptId, value); } }
        public long ParentDeptId { get { return this.GetLong(P_ParentDeptId); } set { this.SetLong(P_ParentDeptId, value); } }
        public string FullDeptId { get { return this.GetString(P_FullDeptId); } set { this.SetString(P_FullDeptId, value); } }
    }

    /// <summary>View RoleQuery: the roles; FullRoleGroupId = the role's FullGroupId.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.RoleQuery", MetadataRuntimeType.ModelType)]
    public class RoleQuery : SimpleEntity
    {
        public const string P_RoleId = "RoleId";
        public const string P_RoleGroupId = "RoleGroupId";
        public const string P_FullRoleGroupId = "FullRoleGroupId";
        public const string METADATA_NAME = "VALRELIO.Org.RoleQuery";

        public RoleQuery() : base(METADATA_NAME) { }
        protected RoleQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long RoleId { get { return this.GetLong(P_RoleId); } set { this.SetLong(P_RoleId, value); } }
        public long RoleGroupId { get { return this.GetLong(P_RoleGroupId); } set { this.SetLong(P_RoleGroupId, value); } }
        public string FullRoleGroupId { get { return this.GetString(P_FullRoleGroupId); } set { this.SetString(P_FullRoleGroupId, value); } }
    }

    /// <summary>View RoleGroupQuery: the role groups.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.RoleGroupQuery", MetadataRuntimeType.ModelType)]
    public class RoleGroupQuery : SimpleEntity
    {
        public const string P_RoleGroupId = "RoleGroupId";
        public const string P_ParentRoleGroupId = "ParentRoleGroupId";
        public const string P_FullRoleGroupId = "FullRoleGroupId";
        public const string METADATA_NAME = "VALRELIO.Org.RoleGroupQuery";

        public RoleGroupQuery() : base(METADATA_NAME) { }
        protected RoleGroupQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long RoleGroupId { get { return this.GetLong(P_RoleGroupId); } set { this.SetLong(P_RoleGroupId, value); } }
        public long ParentRoleGroupId { get { return this.GetLong(P_ParentRoleGroupId); } set { this.SetLong(P_ParentRoleGroupId, value); } }
        public string FullRoleGroupId { get { return this.GetString(P_FullRoleGroupId); } set { this.SetString(P_FullRoleGroupId, value); } }
    }

    /// <summary>View RoleCacheUserQuery: a user-role relation with the role's group (State = the role's).</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Org.RoleCacheUserQuery", MetadataRuntimeType.ModelType)]
    public class RoleCacheUserQuery : SimpleEntity
    {
        public const string P_RoleId = "RoleId";
        public const string P_RoleGroupId = "RoleGroupId";
        public const string P_FullRoleGroupId = "FullRoleGroupId";
        public const string METADATA_NAME = "VALRELIO.Org.RoleCacheUserQuery";

        public RoleCacheUserQuery() : base(METADATA_NAME) { }
        protected RoleCacheUserQuery(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public long RoleId { get { return this.GetLong(P_RoleId); } set { this.SetLong(P_RoleId, value); } }
        public long RoleGroupId { get { return this.GetLong(P_RoleGroupId); } set { this.SetLong(P_RoleGroupId, value); } }
        public string FullRoleGroupId { get { return this.GetString(P_FullRoleGroupId); } set { this.SetString(P_FullRoleGroupId, value); } }
    }
}
