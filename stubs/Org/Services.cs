// Stand-in of the VALRELIO platform (stubs/): Org services on the shared SQLite store, OrgUtils, ObjectExtension.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.Org.Services
{
    /// <summary>Reads shared by the Org services (the org is small: whole tables are read).</summary>
    internal static class OrgData
    {
        internal static bool Valid(VALRELIO.Runtime.DataObject.Enums.VALRELIOEnum state) { return state == null || state.Value == "0"; }

        internal static List<Dept> Depts() { return ServiceFactory.GetService<IDeptService>().GetEntityList(new Criteria()).ToList(); }
        internal static List<RoleGroup> Groups() { return ServiceFactory.GetService<IRoleGroupService>().GetEntityList(new Criteria()).ToList(); }
        internal static List<Role> Roles() { return ServiceFactory.GetService<IRoleService>().GetEntityList(new Criteria()).ToList(); }
        internal static List<User> Users() { return ServiceFactory.GetService<IUserService>().GetEntityList(new Criteria()).ToList(); }

        internal static List<UserRel> RelsOfUser(long userId)
        {
            return ServiceFactory.GetService<IUserRelService>().GetEntityList(new Criteria().SetFilter(Filter.Equal(UserRel.P_UserId, userId))).ToList();
        }

        internal static List<Role> RolesOfUser(long userId)
        {
            var ids = ServiceFactory.GetService<IRoleCacheUserService>()
                .GetEntityList(new Criteria().SetFilter(Filter.Equal(RoleCacheUser.P_UserId, userId))).Select(r => r.RoleId).ToList();
            return Roles().Where(r => ids.Contains(r.RoleId) && Valid(r.State)).OrderBy(r => r.RoleId).ToList();
        }

        /// <summary>The next id of the one sequence shared by users, departments, roles and role groups, so that an id
        /// names one org unit.</summary>
        internal static long NextId() { return VALRELIO.Runtime.DataService.Database.Insert("INSERT INTO \"OrgId\" DEFAULT VALUES", null); }

        /// <summary>An id as a path segment, fixed-width so that no segment can be read inside another ("000003").</summary>
        internal static string Segment(long id) { return id.ToString("D6", CultureInfo.InvariantCulture); }

        /// <summary>Ids on a full path "000001/000003/000007".</summary>
        internal static List<long> PathIds(string fullId)
        {
            var ids = new List<long>();
            foreach (var s in (fullId ?? "").Split('/'))
            {
                long id;
                if (long.TryParse(s, out id)) ids.Add(id);
            }
            return ids;
        }

        /// <summary>Names of the groups on a path, joined by '/'.</summary>
        internal static string GroupPathName(string fullId, List<RoleGroup> groups)
        {
            return string.Join("/", PathIds(fullId).Select(id => groups.FirstOrDefault(g => g.RoleGroupId == id))
                .Where(g => g != null).Select(g => g.Name));
        }

        internal static void CheckNoCycle(string parentPath, long ownId, string what)
        {
            if (ownId > 0 && PathIds(parentPath).Contains(ownId))
                throw new InvalidOperationException(what + " " + ownId + " cannot be placed below itself.");
        }
    }

    [Business("VALRELIO.Org.User", MetadataRuntimeType.Service)]
    public class UserService : BaseEntityService<long, User>, IUserService
    {
        public UserService() : base(User.METADATA_NAME) { }

        protected override long InsertEntity(User entity)
        {
            if (entity.State == null) entity.State = UserState.Valid;
            if (entity.Sex == null) entity.Sex = Gender.Unknown;
            if (entity.UserId == 0) entity.UserId = OrgData.NextId();
            return base.InsertEntity(entity);
        }

        public User GetUserByUserId(long userId) { return GetEntity(userId); }
    }

    [Business("VALRELIO.Org.Dept", MetadataRuntimeType.Service)]
    public class DeptService : BaseEntityService<long, Dept>, IDeptService
    {
        public DeptService() : base(Dept.METADATA_NAME) { }

        protected override long InsertEntity(Dept entity)
        {
            if (entity.NodeType == null) entity.NodeType = DeptNodeType.Dept;
            if (entity.State == null) entity.State = DeptState.Valid;
            if (entity.DeptId == 0) entity.DeptId = OrgData.NextId();
            SetPath(entity);
            return base.InsertEntity(entity);
        }

        /// <summary>Recomputes the paths of the dept, and of its descendants when they changed (rename or move).</summary>
        protected override int UpdateEntity(Dept entity)
        {
            var old = GetEntity(entity.DeptId);
            SetPath(entity);
            int n = base.UpdateEntity(entity);
            if (old != null && (old.FullDeptId != entity.FullDeptId || old.FullDeptName != entity.FullDeptName))
                foreach (var child in Children(entity.DeptId)) UpdateEntity(child);
            return n;
        }

        private void SetPath(Dept entity)
        {
            var parent = entity.ParentDeptId > 0 ? GetEntity(entity.ParentDeptId) : null;
            if (parent != null) OrgData.CheckNoCycle(parent.FullDeptId, entity.DeptId, "Dept");
            string id = OrgData.Segment(entity.DeptId);
            entity.FullDeptId = parent == null ? id : parent.FullDeptId + "/" + id;
            entity.FullDeptName = parent == null ? entity.Name : parent.FullDeptName + "/" + entity.Name;
        }

        private List<Dept> Children(long deptId)
        {
            return GetEntityList(new Criteria().SetFilter(Filter.Equal(Dept.P_ParentDeptId, deptId))).Where(d => d.DeptId != deptId).ToList();
        }

        public Dept[] GetRootDepts(string orgCode, string scope)
        {
            return GetEntityList().Where(d => d.ParentDeptId <= 0 && OrgData.Valid(d.State)).OrderBy(d => d.DeptId).ToArray();
        }

        public Dept[] GetChildDepts(long deptId, bool includeDummy, bool recursive, bool includeDisabled)
        {
            var all = GetEntityList();
            var parent = all.FirstOrDefault(d => d.DeptId == deptId);
            if (parent == null) return new Dept[0];
            string prefix = parent.FullDeptId + "/";
            return all.Where(d => (recursive ? (d.FullDeptId ?? "").StartsWith(prefix, StringComparison.Ordinal) : d.ParentDeptId == deptId && d.DeptId != deptId)
                    && (includeDummy || d.NodeType != DeptNodeType.Dummy) && (includeDisabled || OrgData.Valid(d.State)))
                .OrderBy(d => d.DeptId).ToArray();
        }

        public DeptLevelType[] GetValidDeptLevelTypes()
        {
            int depth = GetEntityList().Where(d => OrgData.Valid(d.State)).Select(d => OrgData.PathIds(d.FullDeptId).Count).DefaultIfEmpty(0).Max();
            return Enumerable.Range(1, depth).Select(n => new DeptLevelType { OrId = -10 - n, Value = "Department of level " + n }).ToArray();
        }

        public DeptLevelType[] GetCurrentUserConstants()
        {
            return new[]
            {
                new DeptLevelType { OrId = -1, Value = "Current user" },
                new DeptLevelType { OrId = -2, Value = "Departments of the current user" },
            };
        }
    }

    [Business("VALRELIO.Org.UserRel", MetadataRuntimeType.Service)]
    public class UserRelService : BaseEntityService<long, UserRel>, IUserRelService
    {
        public UserRelService() : base(UserRel.METADATA_NAME) { }

        protected override long InsertEntity(UserRel entity)
        {
            if (entity.State == null) entity.State = UserState.Valid;
            return base.InsertEntity(entity);
        }

        public QueryUser[] GetQueryUserByUserId(long userId)
        {
            return ToQueryUsers(GetEntityList(new Criteria().SetFilter(Filter.Equal(UserRel.P_UserId, userId))), false);
        }

        public QueryUser[] GetUsersInDept(long deptId, bool includeSubDepts, bool onlyValid, bool sortByName)
        {
            var deptIds = new List<long> { deptId };
            if (includeSubDepts)
                deptIds.AddRange(ServiceFactory.GetService<IDeptService>().GetChildDepts(deptId, true, true, !onlyValid).Select(d => d.DeptId));
            var rels = GetEntityList(new Criteria().SetFilter(Filter.In(UserRel.P_DeptId, deptIds.ToArray())));
            var rows = ToQueryUsers(rels, onlyValid);
            return sortByName ? rows.OrderBy(r => r.UserName, StringComparer.CurrentCulture).ToArray() : rows;
        }

        private static QueryUser[] ToQueryUsers(IEnumerable<UserRel> rels, bool onlyValid)
        {
            var depts = OrgData.Depts();
            var users = OrgData.Users();
            var rows = new List<QueryUser>();
            foreach (var rel in rels.OrderBy(r => r.UserRelId))
            {
                var user = users.FirstOrDefault(u => u.UserId == rel.UserId);
                var dept = depts.FirstOrDefault(d => d.DeptId == rel.DeptId);
                if (user == null) continue;
                if (onlyValid && !(OrgData.Valid(rel.State) && OrgData.Valid(user.State) && (dept == null || OrgData.Valid(dept.State)))) continue;
                rows.Add(new QueryUser
                {
                    UserRelId = rel.UserRelId,
                    UserId = user.UserId,
                    UserName = user.Name,
                    UserCode = user.Code,
                    UserSex = user.Sex ?? Gender.Unknown,
                    DeptId = rel.DeptId,
                    FullDeptId = dept == null ? null : dept.FullDeptId,
                    FullDeptName = dept == null ? null : dept.FullDeptName,
                });
            }
            return rows.ToArray();
        }
    }

    [Business("VALRELIO.Org.RoleGroup", MetadataRuntimeType.Service)]
    public class RoleGroupService : BaseEntityService<long, RoleGroup>, IRoleGroupService
    {
        public RoleGroupService() : base(RoleGroup.METADATA_NAME) { }

        protected override long InsertEntity(RoleGroup entity)
        {
            if (entity.State == null) entity.State = RoleGroupState.Valid;
            if (entity.RoleGroupId == 0) entity.RoleGroupId = OrgData.NextId();
            SetPath(entity);
            return base.InsertEntity(entity);
        }

        /// <summary>Recomputes the path; when it changed, also of the child groups and of the roles of the group.</summary>
        protected override int UpdateEntity(RoleGroup entity)
        {
            var old = GetEntity(entity.RoleGroupId);
            SetPath(entity);
            int n = base.UpdateEntity(entity);
            if (old != null && old.FullRoleGroupId != entity.FullRoleGroupId)
            {
                foreach (var child in GetEntityList(new Criteria().SetFilter(Filter.Equal(RoleGroup.P_ParentRoleGroupId, entity.RoleGroupId))))
                    if (child.RoleGroupId != entity.RoleGroupId) UpdateEntity(child);
                var roleSvc = ServiceFactory.GetService<IRoleService>();
                foreach (var role in roleSvc.GetEntityList(new Criteria().SetFilter(Filter.Equal(Role.P_RoleGroupId, entity.RoleGroupId))))
                    roleSvc.UpdateEntity(role);
            }
            return n;
        }

        private void SetPath(RoleGroup entity)
        {
            var parent = entity.ParentRoleGroupId > 0 ? GetEntity(entity.ParentRoleGroupId) : null;
            if (parent != null) OrgData.CheckNoCycle(parent.FullRoleGroupId, entity.RoleGroupId, "RoleGroup");
            string id = OrgData.Segment(entity.RoleGroupId);
            entity.FullRoleGroupId = parent == null ? id : parent.FullRoleGroupId + "/" + id;
        }

        public RoleGroup[] GetRoleRootGroups(string scope)
        {
            return GetEntityList().Where(g => g.ParentRoleGroupId <= 0 && OrgData.Valid(g.State)).OrderBy(g => g.RoleGroupId).ToArray();
        }

        public RoleGroup[] GetChildGroups(string scope, long parentId)
        {
            return GetEntityList(new Criteria().SetFilter(Filter.Equal(RoleGroup.P_ParentRoleGroupId, parentId)))
                .Where(g => g.RoleGroupId != parentId && OrgData.Valid(g.State)).OrderBy(g => g.RoleGroupId).ToArray();
        }
    }

    [Business("VALRELIO.Org.Role", MetadataRuntimeType.Service)]
    public class RoleService : BaseEntityService<long, Role>, IRoleService
    {
        public RoleService() : base(Role.METADATA_NAME) { }

        protected override long InsertEntity(Role entity)
        {
            if (entity.State == null) entity.State = RoleState.Valid;
            if (entity.RoleId == 0) entity.RoleId = OrgData.NextId();
            SetGroupPath(entity);
            return base.InsertEntity(entity);
        }

        protected override int UpdateEntity(Role entity)
        {
            SetGroupPath(entity);
            return base.UpdateEntity(entity);
        }

        private static void SetGroupPath(Role entity)
        {
            var group = entity.RoleGroupId > 0 ? ServiceFactory.GetService<IRoleGroupService>().GetEntity(entity.RoleGroupId) : null;
            entity.FullGroupId = group == null ? null : group.FullRoleGroupId;
        }

        public Role[] GetChildRoles(long roleGroupId)
        {
            return GetEntityList(new Criteria().SetFilter(Filter.Equal(Role.P_RoleGroupId, roleGroupId)))
                .Where(r => OrgData.Valid(r.State)).OrderBy(r => r.RoleId).ToArray();
        }
    }

    [Business("VALRELIO.Org.RoleCacheUser", MetadataRuntimeType.Service)]
    public class RoleCacheUserService : BaseEntityService<long, RoleCacheUser>, IRoleCacheUserService
    {
        public RoleCacheUserService() : base(RoleCacheUser.METADATA_NAME) { }

        public Role[] GetRolesByUserId(long userId) { return OrgData.RolesOfUser(userId).ToArray(); }
    }

    [Business("VALRELIO.Org.OrgObject", MetadataRuntimeType.Service)]
    public class OrgObjectService : VALRELIOService, IOrgObjectService
    {
        protected override string GetMetadataName() { return "VALRELIO.Org.OrgObject"; }

        public OrgUnit[] GetOrgUnitListByOrgUnit(OrgUnit[] units)
        {
            var result = new List<OrgUnit>();
            if (units == null) return result.ToArray();
            List<Dept> depts = null;
            List<RoleGroup> groups = null;
            List<Role> roles = null;
            List<User> users = null;
            foreach (var unit in units.Where(u => u != null))
            {
                switch (unit.ObjType)
                {
                    case DispenseObjectType.Dept:
                    case DispenseObjectType.Group:
                    case DispenseObjectType.Company:
                    case DispenseObjectType.Dummy:
                        var dept = (depts = depts ?? OrgData.Depts()).FirstOrDefault(d => d.DeptId == unit.Id);
                        if (dept == null) continue;
                        Fill(unit, dept.Name, dept.FullDeptId, dept.FullDeptName);
                        break;
                    case DispenseObjectType.User:
                        var user = (users = users ?? OrgData.Users()).FirstOrDefault(u => u.UserId == unit.Id);
                        if (user == null) continue;
                        depts = depts ?? OrgData.Depts();
                        // The user's dept: the one the caller named by FullId if the user is placed there, else its first relation.
                        var placed = OrgData.RelsOfUser(user.UserId).OrderBy(r => r.UserRelId)
                            .Select(r => depts.FirstOrDefault(d => d.DeptId == r.DeptId)).Where(d => d != null).ToList();
                        var at = placed.FirstOrDefault(d => d.FullDeptId == unit.FullId) ?? placed.FirstOrDefault();
                        Fill(unit, user.Name, at == null ? null : at.FullDeptId, at == null ? null : at.FullDeptName);
                        break;
                    case DispenseObjectType.Role:
                        var role = (roles = roles ?? OrgData.Roles()).FirstOrDefault(r => r.RoleId == unit.Id);
                        if (role == null) continue;
                        Fill(unit, role.Name, role.FullGroupId, OrgData.GroupPathName(role.FullGroupId, groups = groups ?? OrgData.Groups()));
                        break;
                    case DispenseObjectType.RoleGroup:
                        var group = (groups = groups ?? OrgData.Groups()).FirstOrDefault(g => g.RoleGroupId == unit.Id);
                        if (group == null) continue;
                        Fill(unit, group.Name, group.FullRoleGroupId, OrgData.GroupPathName(group.FullRoleGroupId, groups));
                        break;
                    default:
                        continue;
                }
                result.Add(unit);
            }
            return result.ToArray();
        }

        private static void Fill(OrgUnit unit, string name, string fullId, string fullName)
        {
            unit.Name = name;
            unit.FullId = fullId;
            unit.FullName = fullName;
        }
    }

    [Business("VALRELIO.Org.OrgAPI", MetadataRuntimeType.Service)]
    public class OrgAPIService : VALRELIOService, IOrgAPIService
    {
        protected override string GetMetadataName() { return "VALRELIO.Org.OrgAPI"; }

        public Role[] GetUserRoleList(long userId) { return OrgData.RolesOfUser(userId).ToArray(); }

        public Dept[] GetUserBelonesDeptList(long userId, bool includeAncestors, bool includeDummy, bool includeDisabled, bool includeDisabledRels)
        {
            var depts = OrgData.Depts();
            var ids = new List<long>();
            foreach (var rel in OrgData.RelsOfUser(userId).Where(r => includeDisabledRels || OrgData.Valid(r.State)))
            {
                var dept = depts.FirstOrDefault(d => d.DeptId == rel.DeptId);
                if (dept == null) continue;
                ids.AddRange(includeAncestors ? OrgData.PathIds(dept.FullDeptId) : new List<long> { dept.DeptId });
            }
            return ids.Distinct().Select(id => depts.FirstOrDefault(d => d.DeptId == id))
                .Where(d => d != null && (includeDummy || d.NodeType != DeptNodeType.Dummy) && (includeDisabled || OrgData.Valid(d.State)))
                .ToArray();
        }
    }

    public static class OrgUtils
    {
        /// <summary>Adds to the lists the ids the user holds grants through (OrgTypes codes of the callers' filters):
        /// depts (0) = the depts of its valid relations and every dept above them; roles (2) = its valid roles;
        /// roleGroups (3) = the groups of those roles and every group above them.</summary>
        public static void GetUserDeptsAndRoles(long userId, List<long> depts, List<long> roles, List<long> roleGroups)
        {
            var api = ServiceFactory.GetService<IOrgAPIService>();
            var userRoles = api.GetUserRoleList(userId);
            AddNew(depts, api.GetUserBelonesDeptList(userId, true, true, false, false).Select(d => d.DeptId));
            AddNew(roles, userRoles.Select(r => r.RoleId));
            var validGroups = OrgData.Groups().Where(g => OrgData.Valid(g.State)).Select(g => g.RoleGroupId).ToList();
            AddNew(roleGroups, userRoles.SelectMany(r => OrgData.PathIds(r.FullGroupId)).Where(validGroups.Contains));
        }

        private static void AddNew(List<long> list, IEnumerable<long> ids)
        {
            if (list == null) return;
            foreach (var id in ids) if (!list.Contains(id)) list.Add(id);
        }
    }

    public static class ObjectExtension
    {
        /// <summary>The value as a long (numbers, numeric strings, bools); def for null, DBNull or anything else.</summary>
        public static long ToLong(this object o, long def)
        {
            if (o == null || o is DBNull) return def;
            try { return Convert.ToInt64(o, CultureInfo.InvariantCulture); }
            catch (Exception) { decimal d; return decimal.TryParse(Convert.ToString(o, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? (long)d : def; }
        }

        public static int ToInteger(this object o, int def)
        {
            long l = ToLong(o, def);
            return l < int.MinValue || l > int.MaxValue ? def : (int)l;
        }
    }
}
