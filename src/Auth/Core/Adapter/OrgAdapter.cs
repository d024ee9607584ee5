// Auth product (own code): the adapter over the organisation (departments, users, roles, role groups).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using VALRELIO.Auth.ViewFormatter;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Auth.Core.Adapter
{
    /// <summary>
    /// The organisation as a resource. The description names what is picked ({"TypeName":"Org.X"},
    /// optionally "#Org.X"): Dept (department tree), DeptUser (departments with their users),
    /// User (flat user list), RoleGroup (role-group tree), Role (role groups with their roles),
    /// OrgUnit (all of them). Node Type is the "Entity.Key" string of the node's kind
    /// ("VALRELIO.Org.Dept.DeptId", ...), which GetChildren reads back to know what to expand.
    /// </summary>
    internal sealed class OrgAdapter : ResAdapterBase, IEntityAdapter
    {
        /// <summary>
        /// Node types. GetChildren compares its type argument with these to decide what to expand,
        /// so each Node and each child row must carry the matching constant.
        /// </summary>
        internal const string DeptType = "VALRELIO.Org.Dept.DeptId";
        internal const string UserType = "VALRELIO.Org.User.UserId";
        internal const string RoleType = "VALRELIO.Org.Role.RoleId";
        internal const string GroupType = "VALRELIO.Org.RoleGroup.RoleGroupId";

        /// <summary>
        /// One of Dept, DeptUser, User, RoleGroup, Role or OrgUnit, fixed in the constructor.
        /// </summary>
        private readonly string kind;

        public OrgAdapter(string typeName, string scope) : base(scope)
        {
            // Strips a leading "#", "VALRELIO." and "Org." in turn. For example,
            // "#VALRELIO.Org.DeptUser" gives "DeptUser", and any name outside the six kinds
            // becomes "OrgUnit".
            string k = (typeName ?? string.Empty).TrimStart('#');
            if (k.StartsWith("VALRELIO.")) k = k.Substring("VALRELIO.".Length);
            k = k.StartsWith("Org.") ? k.Substring(4) : k;
            kind = new[] { "Dept", "DeptUser", "User", "RoleGroup", "Role", "OrgUnit" }.Contains(k) ? k : "OrgUnit";
        }

        /// <summary>Reads the TypeName of a JSON description; a bare name is taken as is.</summary>
        public static string TypeNameOf(string desc)
        {
            // Blank text gives "".
            if (string.IsNullOrWhiteSpace(desc)) return string.Empty;
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(desc))
                {
                    JsonElement t;
                    // A JSON object with TypeName gives its string, and valid JSON of any other
                    // shape gives "". Text that is not JSON at all, such as Org.Dept, is returned
                    // trimmed.
                    return doc.RootElement.ValueKind == JsonValueKind.Object && doc.RootElement.TryGetProperty("TypeName", out t)
                        ? t.GetString() : string.Empty;
                }
            }
            catch (JsonException) { return desc.Trim(); }
        }

        public string EntityName { get { return "VALRELIO.Org." + kind; } }
        /// <summary>
        /// Which parts of the organisation each kind shows; OrgUnit shows all four.
        /// </summary>
        private bool Depts { get { return kind == "Dept" || kind == "DeptUser" || kind == "OrgUnit"; } }
        private bool Users { get { return kind == "DeptUser" || kind == "OrgUnit"; } }
        private bool Groups { get { return kind == "RoleGroup" || kind == "Role" || kind == "OrgUnit"; } }
        private bool Roles { get { return kind == "Role" || kind == "OrgUnit"; } }

        /// <summary>
        /// User is the only flat kind, shown as a grid; every other kind is a tree.
        /// </summary>
        public override bool TreeAble { get { return kind != "User"; } }
        public override bool GridAble { get { return kind == "User"; } }
        public override bool ScriptFunctionAble { get { return true; } }

        public override IGTPPropertyInfoCollection GetMetaInfoList()
        {
            // Only Dept, User and RoleGroup get a named key and an entity collection; the other
            // kinds get a plain collection keyed "Id", and KeyProperty is set only on the entity
            // collection.
            string key = kind == "Dept" ? "DeptId" : kind == "User" ? "UserId" : kind == "RoleGroup" ? "RoleGroupId" : null;
            VALRELIOPropertyInfoCollection meta = key == null ? new VALRELIOPropertyInfoCollection()
                : new VALRELIOEntityPropertyInfoCollection();
            meta.Name = EntityName;
            meta.TreeAble = TreeAble;
            meta.ConditionAble = false;
            VALRELIOEntityPropertyInfo id = new VALRELIOEntityPropertyInfo { Name = key ?? "Id", IsKey = true };
            meta.Add(id);
            meta.Add(new VALRELIOEntityPropertyInfo { Name = "Name" });
            if (meta is VALRELIOEntityPropertyInfoCollection) ((VALRELIOEntityPropertyInfoCollection)meta).KeyProperty = id;
            return meta;
        }

        /// <summary>
        /// Rows exist only for the User kind. They come from the entity adapter of
        /// "VALRELIO.Org.User", and the result is empty when no class has that metadata name.
        /// </summary>
        public override IList GetList()
        {
            EntityAdapter users = EntityAdapter.Create("VALRELIO.Org.User", Scope);
            return kind == "User" && users != null ? users.GetList() : new List<object>();
        }

        public override List<AuthResEntity> GetRoots()
        {
            List<AuthResEntity> result = new List<AuthResEntity>();
            if (kind == "User")
            {
                EntityAdapter users = EntityAdapter.Create("VALRELIO.Org.User", Scope);
                if (users != null)
                {
                    result.AddRange(users.GetAll());
                    // Users are retyped to UserType and marked as leaves, so GetAll does not try
                    // to expand them.
                    result.ForEach(u => { u.Type = UserType; u.IsLeaf = true; });
                }
                return result;
            }
            // Root departments and root role groups are added by the kind's flags, so OrgUnit gets
            // both in one list.
            if (Depts) result.AddRange(ServiceFactory.GetService<IDeptService>().GetRootDepts(string.Empty, string.Empty).Select(Node));
            if (Groups) result.AddRange(ServiceFactory.GetService<IRoleGroupService>().GetRoleRootGroups(string.Empty).Select(Node));
            return result;
        }

        public override List<AuthResEntity> GetChildren(string pid, string type)
        {
            List<AuthResEntity> result = new List<AuthResEntity>();
            long id;
            // A pid that is not a number has no children.
            if (!long.TryParse(pid, out id)) return result;
            // The node type must match and the kind must allow it; for example, a DeptType node
            // under the RoleGroup kind gets no children.
            if (type == DeptType && Depts)
            {
                result.AddRange(ServiceFactory.GetService<IDeptService>().GetChildDepts(id, true, false, false).Select(Node));
                if (Users)
                {
                    result.AddRange(ServiceFactory.GetService<IUserRelService>().GetUsersInDept(id, false, true, true)
                        .Select(u => new AuthResEntity { ID = u.UserId.ToString(), Name = u.UserName, Type = UserType, IsLeaf = true, ExtData = u.UserCode }));
                }
            }
            else if (type == GroupType && Groups)
            {
                result.AddRange(ServiceFactory.GetService<IRoleGroupService>().GetChildGroups(string.Empty, id).Select(Node));
                if (Roles)
                {
                    result.AddRange(ServiceFactory.GetService<IRoleService>().GetChildRoles(id)
                        .Select(r => new AuthResEntity { ID = r.RoleId.ToString(), Name = r.Name, Type = RoleType, IsLeaf = true }));
                }
            }
            // Node leaves ParentID empty, so every child here gets pid as its parent.
            result.ForEach(r => r.ParentID = pid);
            return result;
        }

        private static AuthResEntity Node(Dept d)
        {
            // Departments and role groups are built as branches so that GetAll asks for their
            // children; ExtData carries the full id path.
            return new AuthResEntity { ID = d.DeptId.ToString(), Name = d.Name, Type = DeptType, IsLeaf = false, ExtData = d.FullDeptId, ParentID = string.Empty };
        }

        private static AuthResEntity Node(RoleGroup g)
        {
            return new AuthResEntity { ID = g.RoleGroupId.ToString(), Name = g.Name, Type = GroupType, IsLeaf = false, ExtData = g.FullRoleGroupId, ParentID = string.Empty };
        }

        /// <summary>Department levels and current-user constants, all typed as the department key.</summary>
        public override List<AuthResEntity> GetScriptFunctions()
        {
            IDeptService depts = ServiceFactory.GetService<IDeptService>();
            // Both lists are typed as DeptType, so a rule compares them with department keys.
            return depts.GetValidDeptLevelTypes().Concat(depts.GetCurrentUserConstants())
                .Select(l => new AuthResEntity { ID = l.OrId.ToString(), Name = l.Value, Type = DeptType, IsLeaf = true }).ToList();
        }
    }
}
