// Stand-in of the VALRELIO platform (stubs/): Org service interfaces (ServiceFactory.GetService<IXxxService>()).
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.Org.Services
{
    /// <summary>Org objects of any kind.</summary>
    [Business("VALRELIO.Org.OrgObject")]
    public interface IOrgObjectService : IService, IBusinessService
    {
        /// <summary>Completes units given by Id + ObjType (OrgTypes code): fills Name, FullId, FullName from the stored
        /// dept/user/role/role group (the same instances are filled and returned). Units whose object is not stored are left out.</summary>
        OrgUnit[] GetOrgUnitListByOrgUnit(OrgUnit[] units);
    }

    /// <summary>Questions about one user.</summary>
    [Business("VALRELIO.Org.OrgAPI")]
    public interface IOrgAPIService : IService, IBusinessService
    {
        /// <summary>The valid roles of the user (its RoleCacheUser relations).</summary>
        Role[] GetUserRoleList(long userId);

        /// <summary>The departments of the user's relations; includeAncestors adds every dept above them; the other flags
        /// admit dummy depts, disabled depts and disabled relations.</summary>
        Dept[] GetUserBelonesDeptList(long userId, bool includeAncestors, bool includeDummy, bool includeDisabled, bool includeDisabledRels);
    }

    /// <summary>Departments. InsertEntity computes FullDeptId/FullDeptName from ParentDeptId (0 = a root).</summary>
    [Business("VALRELIO.Org.Dept")]
    public interface IDeptService : IBaseEntityService<long, Dept>
    {
        /// <summary>The valid root departments (ParentDeptId 0).</summary>
        Dept[] GetRootDepts(string orgCode, string scope);

        /// <summary>The children of a department (recursive: all descendants).</summary>
        Dept[] GetChildDepts(long deptId, bool includeDummy, bool recursive, bool includeDisabled);

        /// <summary>Script constants "department at level n" for every level of the valid tree (OrId = -10 - n).</summary>
        DeptLevelType[] GetValidDeptLevelTypes();

        /// <summary>Script constants of the current user: -1 the user, -2 the user's departments.</summary>
        DeptLevelType[] GetCurrentUserConstants();
    }

    [Business("VALRELIO.Org.User")]
    public interface IUserService : IBaseEntityService<long, User>
    {
        /// <summary>The user, or null.</summary>
        User GetUserByUserId(long userId);
    }

    /// <summary>User-department relations.</summary>
    [Business("VALRELIO.Org.UserRel")]
    public interface IUserRelService : IBaseEntityService<long, UserRel>
    {
        /// <summary>One row per relation of the user.</summary>
        QueryUser[] GetQueryUserByUserId(long userId);

        /// <summary>The users placed in the department (includeSubDepts: also below it), one row per relation.</summary>
        QueryUser[] GetUsersInDept(long deptId, bool includeSubDepts, bool onlyValid, bool sortByName);
    }

    /// <summary>Roles. InsertEntity sets FullGroupId from the role's group.</summary>
    [Business("VALRELIO.Org.Role")]
    public interface IRoleService : IBaseEntityService<long, Role>
    {
        /// <summary>The valid roles directly in the role group.</summary>
        Role[] GetChildRoles(long roleGroupId);
    }

    /// <summary>Role groups. InsertEntity computes FullRoleGroupId from ParentRoleGroupId (0 = a root).</summary>
    [Business("VALRELIO.Org.RoleGroup")]
    public interface IRoleGroupService : IBaseEntityService<long, RoleGroup>
    {
        /// <summary>The valid root groups.</summary>
        RoleGroup[] GetRoleRootGroups(string scope);

        /// <summary>The valid groups directly below parentId.</summary>
        RoleGroup[] GetChildGroups(string scope, long parentId);
    }

    /// <summary>User-role relations.</summary>
    [Business("VALRELIO.Org.RoleCacheUser")]
    public interface IRoleCacheUserService : IBaseEntityService<long, RoleCacheUser>
    {
        /// <summary>The valid roles of the user.</summary>
        Role[] GetRolesByUserId(long userId);
    }
}
