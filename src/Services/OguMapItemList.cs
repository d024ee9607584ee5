/*
 * Loads users, departments, roles and role groups in state 0 through four org query services into
 * one shared instance, then answers inheritance questions over that map. GetAllInheritItems splits
 * the given nodes into a department tree and a role tree. In each tree it returns the map nodes
 * whose full code is a prefix of a given node's code. GetTopRelationItems keeps from that only
 * departments and role groups that have no other inherited node of the same type below them.
 * GetParentItem walks up one level by ParentID.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;

namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// Flat list of active users, departments, roles and role groups, built once and shared (and
    /// reloaded when a node it is given is missing) so inheritance can be resolved by full code and parent ID.
    /// </summary>
    internal class OguMapItemList : List<OguMapItem>
    {
        private static OguMapItemList _instance;

        private OguMapItemList()
        {
            InitOrg();
        }

        private void InitOrg()
        {
            // Loading happens only into an empty list, so Reload must Clear first or the guard
            // would skip the queries.
            if (this.Count == 0)
            {
                var userService = ServiceFactory.GetService("VALRELIO.Org.UserRelQuery") as IQueryService;
                var deptService = ServiceFactory.GetService("VALRELIO.Org.DeptQuery") as IQueryService;
                var roleService = ServiceFactory.GetService("VALRELIO.Org.RoleQuery") as IQueryService;
                var groupService = ServiceFactory.GetService("VALRELIO.Org.RoleGroupQuery") as IQueryService;

                // A missing service yields an empty list. A result of another type yields null
                // through "as", which the checks below skip, so the map can come out partial
                // without any error.
                var users = userService != null ? userService.GetEntityList(new Criteria().SetFilter(Filter.Equal("UserState", 0))) as List<UserRelQuery> : new List<UserRelQuery>();
                var depts = deptService != null ? deptService.GetEntityList(new Criteria().SetFilter(Filter.Equal("State", 0))) as List<DeptQuery> : new List<DeptQuery>();
                var roles = roleService != null ? roleService.GetEntityList(new Criteria().SetFilter(Filter.Equal("State", 0))) as List<RoleQuery> : new List<RoleQuery>();
                var groups = groupService != null ? groupService.GetEntityList(new Criteria().SetFilter(Filter.Equal("State", 0))) as List<RoleGroupQuery> : new List<RoleGroupQuery>();

                // A user carries its department's full code and parent department ID, so prefix
                // matching places it at its department's position in the tree.
                if (users != null)
                    users.ForEach(item => Add(new OguMapItem()
                    {
                        OguID = item.UserId,
                        OguFullCode = item.FullDeptId,
                        OguType = OguType.User,
                        ParentID = item.ParentDeptId,
                    }));

                if (depts != null)
                    depts.ForEach(item => Add(new OguMapItem()
                    {
                        OguFullCode = item.FullDeptId,
                        OguID = item.DeptId,
                        OguType = OguType.Dept,
                        ParentID = item.ParentDeptId,
                    }));

                // A role takes its role group's full code and uses RoleGroupId as its parent,
                // placing it at its group's position in the role tree.
                if (roles != null)
                    roles.ForEach(item => Add(new OguMapItem()
                    {
                        OguFullCode = item.FullRoleGroupId,
                        OguID = item.RoleId,
                        OguType = OguType.Role,
                        ParentID = item.RoleGroupId,
                    }));

                if (groups != null)
                    groups.ForEach(item => Add(new OguMapItem()
                    {
                        OguFullCode = item.FullRoleGroupId,
                        OguID = item.RoleGroupId,
                        OguType = OguType.RoleGroup,
                        ParentID = item.ParentRoleGroupId,
                    }));
            }
        }

        private void Reload()
        {
            this.Clear();
            InitOrg();
        }
        public static OguMapItemList Instance
        {
            get
            {
                // Built on first access; the constructor loads the map at once, so that first
                // caller pays for all four org queries.
                return _instance ?? (_instance = new OguMapItemList());
            }
        }
        /// <summary>
        /// 抽取了列表中所有的继承节点.
        /// </summary>
        internal List<OguMapItem> GetAllInheritItems(List<OguMapItem> lst)
        {
            // The organisation changes while the map is shared: a given node it lacks reloads it.
            if (lst.Any(n => !this.Any(i => i.OguType == n.OguType && i.OguID == n.OguID && i.OguFullCode == n.OguFullCode))) Reload();
            // Department codes and role-group codes are only compared within their own tree, so
            // the given nodes are split by tree before matching.
            var depts = lst.Where(item => item.OguType == OguType.Dept || item.OguType == OguType.User).ToList();
            var roleGrp = lst.Where(item => item.OguType == OguType.Role || item.OguType == OguType.RoleGroup).ToList();
            depts.OrderByDescending(item => item.OguFullCode.Length);
            roleGrp.OrderByDescending(item => item.OguFullCode.Length);

            // A node counts as inherited when its full code begins some given node's
            // full code, e.g. a department coded 01 matches a given user coded 0102. Users and
            // roles are taken only as given (same id): other users and roles are not inherited.
            var deptResult = this.Where(i => depts.Select(item => item.OguFullCode).Any(tmpstr => tmpstr.StartsWith(i.OguFullCode)) && (i.OguType == OguType.Dept || i.OguType == OguType.User && depts.Any(item => item.OguType == OguType.User && item.OguID == i.OguID)));
            // In the role tree, any role group whose code is a prefix of a given code is kept, and
            // a role is kept only if it was given. Example: a role given in group 0305 (code 0305)
            // keeps role groups 03 and 0305 along with the role.
            var roleGrpResult = this.Where(i => (i.OguType == OguType.RoleGroup || i.OguType == OguType.Role && roleGrp.Any(item => item.OguType == OguType.Role && item.OguID == i.OguID)) && roleGrp.Select(item => item.OguFullCode).Any(tmpstr => tmpstr.StartsWith(i.OguFullCode)));

            // The items returned come from this map, not the given list, so callers get the map's
            // ParentID values; department-tree items come before role-tree items.
            var result = deptResult.Distinct().Concat(roleGrpResult.Distinct()).ToList();
            return result;
        }
        /// <summary>
        /// 被其它节点包含的节点不能直接计算权限，否则会重复计算.
        /// 如果一个组织只出现在一个角色组下，则这个角色组为直接组织; 
        /// 如果一个角色组只出现在一个角色组下，则这个角色组为直接角色组
        /// 剔除非授权节点
        /// </summary>
        internal List<OguMapItem> GetTopRelationItems(List<OguMapItem> lst)
        {
            // Users and roles in the inherited set are dropped here; only departments and role
            // groups go on.
            var inherit = GetAllInheritItems(lst);
            var depts = inherit.Where(item => item.OguType == OguType.Dept).ToList();
            var groups = inherit.Where(item => item.OguType == OguType.RoleGroup).ToList();
            ReadOnlyCollection<OguMapItem> grpsOnly = groups.AsReadOnly();
            ReadOnlyCollection<OguMapItem> deptsOnly = depts.AsReadOnly();
            // Each node matches its own full code, so a count of exactly 1 means no other
            // inherited node's code begins with it.
            var deptreal = depts.Where(i => deptsOnly.Where(only => only.OguFullCode.StartsWith(i.OguFullCode)).Count() == 1);
            // Example: inherited groups 03 and 0305. For 03 both codes match, count 2, so it is
            // dropped; for 0305 the count is 1, so it is kept. Only the most specific node of each
            // branch remains.
            var grparray = groups.Where(i => grpsOnly.Where(only => only.OguFullCode.StartsWith(i.OguFullCode)).Count() == 1);

            // Role groups come before departments here, the reverse of GetAllInheritItems.
            var result = grparray.Concat(deptreal).ToList();
            return result;
        }

        internal OguMapItem GetParentItem(OguMapItem item)
        {
            var result = new List<OguMapItem>();
            // Users and departments look for a department whose ID equals ParentID. Every other
            // type, roles and role groups included, looks among role groups. The first match is
            // returned, or null when the parent is not in the map.
            if (item.OguType == OguType.Dept || item.OguType== OguType.User)
            {
                result.AddRange(this.Where(finder => finder.OguType == OguType.Dept && finder.OguID == item.ParentID));
            }
            else
            {
                result.AddRange(this.Where(finder => finder.OguType == OguType.RoleGroup && finder.OguID == item.ParentID));
            }
            if (result.Count() <= 0)
            {
                return null;
            }
            else
            {
                return result.First();
            }
        }
    }
}
