/*
 * Keeps dispense rules: each rule is tied to a role, role group, user or department, and carries
 * DisObjectAll and DisOptAll flags plus child object rows (DispenseObject) and operation rows
 * (DispenseOpt). The session user's own range comes from GetCurrentDispense, which reads the rules
 * reachable from the session user id; id 0 gets everything and a non-numeric id gets the empty
 * default range. That range narrows both the rule listing and GetCurrentDispenseOrgUnits.
 * Registering and deleting rules publish accredit events whose payload MapItems builds from the
 * mini query. The delete event goes out before any row is removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Services.Common.Entities;
using VALRELIO.Services.Identification;
using VALRELIO.Auth.Biz.Utils;
using System.Data;
using VALRELIO.Runtime.Biz.Event.Engine;

namespace VALRELIO.Auth.Biz.Services
{
    [BusinessAttribute("VALRELIO.Auth.Biz.DispenseRule", MetadataRuntimeType.Service)]
    public class DispenseRuleService : AbstractDispenseRuleService
    {
        /// <summary>
        /// Module code placed on every event item built by MapItems.
        /// </summary>
        private const string AuthModuleCode = "VALRELIO.Auth.Biz";
        /// <summary>
        /// One shared facade instance, used by SetDispenseRange to delete the object and operation
        /// rows that dropped out of a rule's new range.
        /// </summary>
        private static readonly IFrameworkFacadeService target = new FrameworkFacadeService();

        /// <summary>
        /// Builds the filter for the DispenseQuery listing by AND-ing up to three parts: the
        /// caller's org condition, the "-1 means everyone" narrowing, and the session user's own
        /// org range. Each part starts from AlwaysTrue and is AND-ed in only when its condition
        /// applies.
        /// </summary>
        private Filter BuildListFilter(FuncPerCondition cdn)
        {
            Filter filter = Filter.AlwaysTrue();

            List<Filter> orgConditions;

            // The org condition is applied only when a full code is given. OrgID alone does not
            // trigger it.
            if (!string.IsNullOrEmpty(cdn.OrgFullCode))
            {
                orgConditions = new List<Filter>();

                // Each case adds one OR-ed filter to orgConditions, and that list is then wrapped
                // in a single OR group.
                switch (cdn.OrgType)
                {
                    //部门
                    case (int)OguType.Dept:
                        // With ContainChild the department's full id is matched as a prefix, which
                        // also takes in sub-departments. Without it only an exact full id matches.
                        Filter f = Filter.Like("Dept_FullDeptId", cdn.OrgFullCode,null,
                                               cdn.ContainChild?MatchMode.Start:MatchMode.Exact);

                        // The department itself also matches by its id, so a row still matches
                        // when its full id is stored in a different form than OrgFullCode.
                        f |= Filter.Equal("Dept_DeptId", cdn.OrgID);

                        // With ContainChild, rules attached to users whose department lies under
                        // this department are also included.
                        if (cdn.ContainChild)
                        {
                            f |= Filter.Like("User_Dept_FullDeptId", cdn.OrgFullCode, null,
                                             MatchMode.Start);
                        }

                        orgConditions.Add(f);

                        break;
                    //用户
                    case (int)OguType.User:
                        // A user or role has no hierarchy here, so only a direct id match counts
                        // and ContainChild is ignored.
                        orgConditions.Add(Filter.Equal("User_UserId", cdn.OrgID));
                        break;
                    //角色
                    case (int)OguType.Role:
                        orgConditions.Add(Filter.Equal("Role_RoleId", cdn.OrgID));
                        break;
                    //角色组
                    case (int)OguType.RoleGroup:
                        // Mirrors the department case: the prefix or exact match on the group
                        // path, OR the group id, plus roles under the group when ContainChild is
                        // set.
                        Filter frg = Filter.Like("RoleGroup_FullRoleGroupId", cdn.OrgFullCode, null, 
                                                 cdn.ContainChild ? MatchMode.Start : MatchMode.Exact);

                        frg |= Filter.Equal("RoleGroup_RoleGroupId", cdn.OrgID);

                        if (cdn.ContainChild)
                        {
                            frg |= Filter.Like("Role_FullRoleGroupId", cdn.OrgFullCode, null,
                                             MatchMode.Start);
                        }

                        orgConditions.Add(frg);
                        break;
                }

                // Wraps the chosen case's filter in an OR group and ANDs it into the result.
                filter &= Filter.Group(GroupFilterType.Or, orgConditions.ToArray());
            }

            //orgtype为-1时,表示权限作用于全体用户,过滤掉一切非全体用户URS
            List<Filter> ugEquelConditions = new List<Filter>();
            // Only OrgID -1 triggers this narrowing, and the OrgType range picks which columns
            // must be present.
            if (cdn.OrgID == -1)
            {
                // OrgType 0 or 1 keeps rows that have a department or a user.
                if (cdn.OrgType >= 0 && cdn.OrgType <= 1)
                {
                    ugEquelConditions.Add(Filter.IsNotNull("Dept_DeptId"));
                    ugEquelConditions.Add(Filter.IsNotNull("User_UserId"));
                }
                // OrgType 2 or 3 keeps rows that have a role or a role group.
                if (cdn.OrgType >= 2 && cdn.OrgType <= 3)
                {
                    ugEquelConditions.Add(Filter.IsNotNull("Role_RoleId"));
                    ugEquelConditions.Add(Filter.IsNotNull("RoleGroup_RoleGroupId"));
                }

                filter &= Filter.Group(GroupFilterType.Or, ugEquelConditions.ToArray());
            }

            #region 加入缺失的作用域数据授权

            // The listing is also cut to the session user's own range. When that range has
            // DisObjectAll set, nothing is added here.
            DispenseRange cr = GetCurrentDispense();

            if (!cr.DisObjectAll)
            {
                var orgRange = cr.OrgRangeList.ToList();

                List<Filter> orgRangeFilter = new List<Filter>();

                // Each range item adds one OR-ed filter by its type. Company and unknown types add
                // nothing.
                orgRange.ForEach(item =>
                {
                    switch ((OguType)item.ObjType)
                    {
                        case OguType.Company:
                            break;
                        case OguType.Dept:
                            // The "/" after FullId makes the prefix match only children. For
                            // example, "1/5/" matches "1/5/9" but not "1/50". The equality tests
                            // that follow add the node itself.
                            Filter f1 = Filter.Like("Dept_FullDeptId", string.Format("{0}/", item.FullId), null, MatchMode.Start);
                            f1 |= Filter.Like("User_Dept_FullDeptId", string.Format("{0}/", item.FullId), null, MatchMode.Start);

                            f1 |= Filter.Equal("Dept_DeptId", item.Id);
                            f1 |= Filter.Equal("User_Dept_DeptId", item.Id);
                            orgRangeFilter.Add(f1);
                            break;
                        // Roles and users in the range match only by their own id.
                        case OguType.Role:
                            var f2 = Filter.Equal("Role_RoleId", item.Id);
                            orgRangeFilter.Add(f2);
                            break;
                        case OguType.RoleGroup:
                            //授权角色组本身或授权角色组子孙节点角色组
                            var f3 = Filter.Like("Role_FullGroupId", string.Format("{0}/", item.FullId), null, MatchMode.Start);
                            // For a role group, this matches roles and role groups lying under the
                            // group's path, or the group itself by id.
                            f3 |= Filter.Like("RoleGroup_FullRoleGroupId", string.Format("{0}/", item.FullId), null, MatchMode.Start);
                            f3 |= Filter.Equal("RoleGroup_RoleGroupId", item.Id);
                            f3 |= Filter.Equal("RoleGroup_RoleGroupId", item.Id);
                            orgRangeFilter.Add(f3);
                            break;
                        case OguType.User:
                            var f4 = Filter.Equal("User_UserId", item.Id);
                            orgRangeFilter.Add(f4);
                            break;
                        default:
                            break;
                    }
                });

                // The range part is AND-ed, so a row must fall inside the session user's range as
                // well as match the caller's condition.
                filter &= Filter.Group(GroupFilterType.Or, orgRangeFilter.ToArray());
            }
            #endregion
            return filter;
        }

        /// <summary>
        /// Returns one page of DispenseQuery rows for the condition. Each row on the page then has
        /// HasOrgRange and HasModuleRange set according to whether it owns any object or operation
        /// rows. The method returns null when the query service cannot be resolved.
        /// </summary>
        protected override IPagedList GetPageListByPoco(FuncPerCondition Condition, int PageIndex, int PageSize, bool NeedCount)
        {
            IPagedList res = null;
            // The listing reads the DispenseQuery view through a name lookup, not through this
            // entity service.
            var view = ServiceFactory.GetService("VALRELIO.Auth.Biz.DispenseQuery") as IQueryService;
            if (view != null)
            {
                Filter filter = BuildListFilter(Condition);
                res = view.GetPagedEntityList(new Criteria().SetFilter(filter), PageSize, PageIndex, NeedCount);

                // The flags are filled only when the page is non-empty and its entities are a
                // List<DispenseQuery>. Otherwise rows keep their defaults.
                if (res != null && res.Entities != null && res.Entities.Count > 0)
                {
                    var items = res.Entities as List<DispenseQuery>;
                    if (items != null)
                    {
                        // Ids of the rules on this page only. Both child tables are then read with
                        // one In query each, rather than one query per row.
                        var rls = items.Select(item => item.DispenseRuleId).ToArray();

                        var svc = ServiceFactory.GetService<IDispenseObjectService>();
                        var objList = svc.GetEntityList(new Criteria().SetFilter(Filter.In("DispenseRule",rls)));

                        var svc1 = ServiceFactory.GetService<IDispenseOptService>();
                        var optList = svc1.GetEntityList(new Criteria().SetFilter(Filter.In("DispenseRule", rls)));

                        // A rule gets HasOrgRange when at least one object row points to it, and
                        // HasModuleRange when at least one operation row does.
                        items.ForEach(item =>
                        {
                            if (objList.Any(o => o.DispenseRule.DispenseRuleId == item.DispenseRuleId))
                            {
                                item.HasOrgRange = true;

                            }
                            if (optList.Any(o => o.DispenseRule.DispenseRuleId == item.DispenseRuleId))
                            {
                                item.HasModuleRange = true;
                            }
                        });
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Binds the service to the DispenseRule entity name.
        /// </summary>
        protected DispenseRuleService():base("VALRELIO.Auth.Biz.DispenseRule")
        {
        }

        /// <summary>
        /// Lets a derived service bind to another entity name.
        /// </summary>
        protected DispenseRuleService(string entityName):base(entityName)
        {
        }

        /// <summary>
        /// Loads one rule and fills its OrgRangeList and OptRangeList. The org range comes from the
        /// rule's object rows, expanded by the org service. The operation range is the set of
        /// cached module tree nodes whose ID appears among the rule's operation ids.
        /// </summary>
        protected override DispenseRule GetEntity(KeyCriteria<long> key)
        {
            var remp = base.GetEntity(key);

            IOrgObjectService orgSvc = ServiceFactory.GetService<IOrgObjectService>();

            // Turns each stored object row into an OrgUnit for the org service. A non-numeric
            // ObjectType becomes 0.
            var orgs =
                remp.DispenseObjects.Select(
                    item =>
                    new OrgUnit
                        {
                            Id = item.ObjectId,
                            FullId = item.ObjectFullCode,
                            ObjType = item.ObjectType.ToInteger(0)
                        }).ToArray();
            ;

            // The org service returns the units for these inputs, and those are what the rule
            // exposes, not the raw rows.
            var retOrgs = orgSvc.GetOrgUnitListByOrgUnit(orgs).ToList();

            retOrgs.ForEach(item =>
                                {
                                    remp.OrgRangeList.Add(item);
                                });

            // This is a deferred sequence, so each Contains call below enumerates the rule's
            // operation rows again.
            var optList = remp.DispenseOpts.Select(item => item.OptId);
            // The module tree comes from a cache. Operation ids that are missing from the tree
            // give no entry.
            var allMenu = ModuleTreeCache.GetModuleTree();
            var retMenu = allMenu.Where(item => optList.Contains(item.ID)).ToList();

            retMenu.ForEach(item =>
                                {
                                    remp.OptRangeList.Add(item);
                                });
            return remp;
        }

        /// <summary>
        /// Deletes the rules with the given ids along with their operation and object rows, and
        /// always returns true.
        /// </summary>
        protected override bool BatchDelete(long[] ID)
        {
            //删除引擎有删除作用域数据功能,此次删除install的默认作用域数据
            FireDeleteAccreditEvent(ID);

            // The child tables are cleared before the rule rows, so no operation or object row is
            // left pointing at a deleted rule.
            IDispenseObjectService orgSvc = ServiceFactory.GetService<IDispenseObjectService>();
            IDispenseOptService optSvc = ServiceFactory.GetService<IDispenseOptService>();

            EntityServiceUtils.DeleteEntity(optSvc.DataSourceName, optSvc.EntityName, Condition.In("DispenseRule", ID));
            EntityServiceUtils.DeleteEntity(orgSvc.DataSourceName, orgSvc.EntityName, Condition.In("DispenseRule", ID));

            // The rule rows themselves go last.
            EntityServiceUtils.DeleteEntity(this.DataSourceName, this.EntityName, Condition.In("DispenseRuleId", ID));

            return true;
        }

        /// <summary>
        /// Registers rules and returns the ids of every inserted or updated rule. A null array
        /// returns an empty array and publishes no event.
        /// </summary>
        protected override long[] RegDispense(DispenseRule[] rules)
        {
            List<long> rst = new List<long>();

            if (rules != null)
            {
                // One OR-ed filter per owner reference across all incoming rules. Stored rules
                // matching any of these are candidates, and DispenseRuleCompare decides which
                // incoming rules already exist.
                List<Filter> filters = new List<Filter>();

                foreach (DispenseRule rule in rules)
                {
                    if (rule.Role != null)
                    {
                        filters.Add(Filter.Equal("Role", rule.Role.RoleId));
                    }
                    if (rule.RoleGroup != null)
                    {
                        filters.Add(Filter.Equal("RoleGroup", rule.RoleGroup.RoleGroupId));
                    }
                    if (rule.User != null)
                    {
                        filters.Add(Filter.Equal("User", rule.User.UserId));
                    }
                    if (rule.Dept != null)
                    {
                        filters.Add(Filter.Equal("Dept", rule.Dept.DeptId));
                    }
                }

                var find = Filter.Group(GroupFilterType.Or, filters.ToArray());

                IList<DispenseRule> retEntity = GetEntityList(new Criteria().SetFilter(find));

                // Incoming rules with no stored match are inserted one by one. Stored matches are
                // updated in a single statement.
                List<DispenseRule> updateRules = new List<DispenseRule>();
                List<DispenseRule> insertRules = new List<DispenseRule>();

                //需要插入的条目
                insertRules.AddRange(rules.Except(retEntity, new DispenseRuleCompare()));
                //需要修改的条目
                updateRules.AddRange(retEntity.Intersect(rules, new DispenseRuleCompare()));

                insertRules.ForEach(item =>
                                        {
                                            rst.Add(InsertEntity(item));
                                        });

                // Every matched stored rule gets the DisOptAll and DisObjectAll values of the
                // first incoming rule, not those of its own counterpart.
                if (updateRules.Count > 0)
                {
                    var ids = updateRules.Select(item => item.DispenseRuleId);
                    var tempEntity = rules.First();

                    Dictionary<string, object> updateData = new Dictionary<string, object>();
                    updateData.Add("DisOptAll",tempEntity.DisOptAll);
                    updateData.Add("DisObjectAll",tempEntity.DisObjectAll);

                    EntityServiceUtils.UpdateEntity(DataSourceName, EntityName, updateData,Condition.In(
                                                        "DispenseRuleId", ids.ToArray()));

                    rst.AddRange(ids);
                }
            }
            // The event covers both inserted and updated ids.
            FireRegAccreditEvent(rst);
            return rst.ToArray();
        }

        /// <summary>
        /// Builds one OptRuleEventQuery per DispenseMiniQuery row of the given rules. An empty
        /// collection returns an empty list without querying.
        /// </summary>
        private List<OptRuleEventQuery> MapItems(ICollection<long> rules)
        {
            List<OptRuleEventQuery> ret = new List<OptRuleEventQuery>();
            if (rules.Count > 0)
            {
                var mini = ServiceFactory.GetQueryService("VALRELIO.Auth.Biz.DispenseMiniQuery");
                var items =
                    mini.GetEntityList(new Criteria().SetFilter(Filter.In("DispenseRuleId", rules.ToArray()))) as
                    List<DispenseMiniQuery>;

                foreach (var item in items)
                {
                    var temp = new OptRuleEventQuery()
                                   {
                                       ModuleCode = AuthModuleCode,
                                       OptFullCode = METADATA_NAME,
                                       ObjectFullCode = item.OrgFullCode,
                                       ObjectId = item.OrgID
                                   };

                    // The object type follows the first non-empty name column in this order: user,
                    // role, role group, department. For example, a row with both R_Name and D_Name
                    // set becomes a role. A row with none set keeps the default ObjectType.
                    if (!string.IsNullOrEmpty(item.OU_Name))
                    {
                        temp.ObjectType = (int)OguType.User;
                    }
                    else if (!string.IsNullOrEmpty(item.R_Name))
                    {
                        temp.ObjectType = (int)OguType.Role;
                    }
                    else if (!string.IsNullOrEmpty(item.RG_Name))
                    {
                        temp.ObjectType = (int)OguType.RoleGroup;
                    }
                    else if (!string.IsNullOrEmpty(item.D_Name))
                    {
                        temp.ObjectType = (int)OguType.Dept;
                    }

                    ret.Add(temp);
                }
            }
            return ret;
        }

        /// <summary>
        /// Publishes the delete accredit event for the given rule ids. BatchDelete calls this
        /// before deleting, while the rows MapItems reads still exist.
        /// </summary>
        private void FireDeleteAccreditEvent(ICollection<long> list)
        {
            if (list.Count() > 0)
            {
                var items = MapItems(list);
                IDictionary<string,object> param = new Dictionary<string, object>();
                param.Add("rules", items);

                // The rules list travels in the parameter dictionary under the "rules" key.
                EventEngine.Publish(this, "DeleteAccreditEvent", "BatchDelRule", GetMetadataName(),
                                    VALRELIO.Runtime.Biz.Event.Engine.EventType.Facade, param);
            }
        }

        /// <summary>
        /// Publishes the register accredit event for the given ids, with the same "rules" payload
        /// as the delete event. An empty list publishes nothing.
        /// </summary>
        private void FireRegAccreditEvent(ICollection<long> list)
        {
            if (list.Count() > 0)
            {
                //多次修改时,应先删除作用域规则之后,再进行插入操作
                var items = MapItems(list);

                IDictionary<string, object> param = new Dictionary<string, object>();
                param.Add("rules", items);

                EventEngine.Publish(this, "RegAccreditEvent", "RegRules", GetMetadataName(),
                                    VALRELIO.Runtime.Biz.Event.Engine.EventType.Facade, param);
            }
        }

        /// <summary>
        /// Sets the range of the given rules. It writes both "all" flags, then brings each rule's
        /// object and operation rows in line with the command. When a flag is on, that table's rows
        /// for the rules are removed entirely.
        /// </summary>
        protected override long[] SetDispenseRange(SetDispenseCmdData CmdParams)
        {
            // The same object and operation lists are applied to every rule id in the command.
            var rst = CmdParams.ID;

            IDispenseObjectService orgSvc = ServiceFactory.GetService<IDispenseObjectService>();
            IDispenseOptService optSvc = ServiceFactory.GetService<IDispenseOptService>();

            Dictionary<string, object> param = new Dictionary<string, object>();
            param.Add("DisObjectAll", CmdParams.IsDisObjectAll);
            param.Add("DisOptAll", CmdParams.IsDisOptAll);

            EntityServiceUtils.UpdateEntity(DataSourceName, EntityName, param, Condition.In(
                                                                "DispenseRuleId", rst.ToArray()));

            //获取组织机构条目
            List<DispenseObject> newOrgs = new List<DispenseObject>();
            List<DispenseOpt> newOpts = new List<DispenseOpt>();

            // Builds the cross product of rule ids and requested items. For example, 2 ids and 3
            // org objects give 6 DispenseObject rows.
            foreach (long id in rst)
            {
                newOrgs.AddRange(CmdParams.OrgObjects.Select(item =>
                                                      new DispenseObject()
                                                          {
                                                              ObjectFullCode = item.ObjectFullCode,
                                                              ObjectId = item.ObjectId,
                                                              ObjectType = item.ObjectType,
                                                              DispenseRule = new DispenseRule()
                                                                                 {
                                                                                     DispenseRuleId = id
                                                                                 }
                                                          }));

                newOpts.AddRange(CmdParams.Opts.Select(item =>
                                                          new DispenseOpt()
                                                              {
                                                                  OptFullCode = item.OptFullCode,
                                                                  OptId = item.OptId,
                                                                  OptType = item.OptType,
                                                                  DispenseRule = new DispenseRule()
                                                                                     {
                                                                                         DispenseRuleId = id
                                                                                     }
                                                              }));
            }

            // These are the rows currently stored for the rules, and the new rows are diffed
            // against them.
            var oldOpts = optSvc.GetEntityList(new Criteria().SetFilter(Filter.In("DispenseRule", rst.ToArray())));
            var oldOrgs = orgSvc.GetEntityList(new Criteria().SetFilter(Filter.In("DispenseRule", rst.ToArray())));

            // Rows that are new but not stored are inserted, and rows that are stored but no
            // longer requested are deleted. Equality comes from the two comparers.
            var insertOpts = newOpts.Except(oldOpts,new DispenseOptComparer()).ToList();
            var deleteOpts = oldOpts.Except(newOpts, new DispenseOptComparer()).ToList();

            var insertOrgs = newOrgs.Except(oldOrgs, new DispenseObjectComparer()).ToList();
            var deleteOrgs = oldOrgs.Except(newOrgs, new DispenseObjectComparer()).ToList();

            // With DisObjectAll off, only the differences are applied, so rows that are still
            // requested are left untouched.
            if (!CmdParams.IsDisObjectAll)
            {
                insertOrgs.ForEach(item=>
                                       {
                                           orgSvc.InsertEntity(item);
                                       });

                target.DeleteEntityList(deleteOrgs.ToArray());
            }
            else
            {
                // With DisObjectAll on, an object list carries no meaning, so every object row for
                // these rules is removed and the computed inserts are discarded.
                EntityServiceUtils.DeleteEntity(orgSvc.DataSourceName,orgSvc.EntityName
                                                ,Condition.In("DispenseRule",rst.ToArray()));
            }

            // The operation rows follow the same rule, driven by DisOptAll.
            if (!CmdParams.IsDisOptAll)
            {
                insertOpts.ForEach(item =>
                {
                    optSvc.InsertEntity(item);
                });

                target.DeleteEntityList(deleteOpts.ToArray());
            }
            else
            {
                EntityServiceUtils.DeleteEntity(optSvc.DataSourceName, optSvc.EntityName
                                                ,Condition.In("DispenseRule",rst.ToArray()));
            }

            return rst.ToArray();
        }

        /// <summary>
        /// Returns the ids of the rules that DispenseNameSqlUtils reports for the user under
        /// "default". Those ids are re-read through DispenseQuery before being returned. When the
        /// SQL returns no rows, the result is an empty list.
        /// </summary>
        private List<long> GetCurrentDispenseRst(long UserID)
        {
            DataTable dt = DispenseNameSqlUtils.GetCurrentDispense(UserID, "default");

            List<long> rst = new List<long>();

            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // A non-numeric value converts to 0.
                    var temp = dr["F_DISPENSE_RULE_ID"] != null ? dr["F_DISPENSE_RULE_ID"].ToLong(0) : -1;
                    rst.Add(temp);
                }

                // Re-reading the ids through the view keeps only rules the view actually returns.
                // A view row becomes one TempResult.
                var temp1 = ServiceFactory.GetService("VALRELIO.Auth.Biz.DispenseQuery") as IQueryService;

                var view =
                    temp1.GetEntityList(
                        new Criteria().SetFilter(Filter.In("DispenseRuleId", rst.ToArray()))) as List<DispenseQuery>;

                rst.Clear();
                TempResultList tmp = new TempResultList();

                foreach (var item in view)
                {
                    // The role group path is taken from the first non-null of the role's group
                    // columns and the group's own column, and falls back to an empty string.
                    var find = new TempResult()
                                   {
                                       RuleID = item.DispenseRuleId,
                                       UserID = item.User_UserId,
                                       DeptFullID = item.Dept_FullDeptId ?? string.Empty,
                                       RoleID = item.Role_RoleId,
                                       FullRoleGroupID = item.Role_FullGroupId ?? item.Role_FullRoleGroupId ?? item.RoleGroup_FullRoleGroupId ?? string.Empty
                                   };

                    tmp.Add(find);
                }

                // The result is built from the TempResult entries, so it lists rule ids as the
                // view rows carry them.
                return tmp.Distinct().Select(item => item.RuleID).ToList();
            }
            return rst;
        }

        /// <summary>
        /// Filter over DispenseRuleId for the session user. A non-numeric user id sees nothing,
        /// user id 0 sees everything, and any other user sees only the rules from
        /// GetCurrentDispenseRst.
        /// </summary>
        private Filter GetCurrentDispenseFilter()
        {
            long parUserId = 0;
            if(!long.TryParse(SessionContext.Current.UserID,out parUserId))
            {
                return Filter.AlwaysFalse();
            }

            if (parUserId == 0)
            {
                return Filter.AlwaysTrue();
            }

            var rst = GetCurrentDispenseRst(parUserId);

            // A user with no rules gets AlwaysFalse, because an In filter over an empty array
            // would be built here otherwise.
            if (rst.Count <= 0)
            {
                return Filter.AlwaysFalse();
            }

            var dInFilter = Filter.In("DispenseRuleId", rst.ToArray());

            return dInFilter;
        }

        /// <summary>
        /// Computes the session user's range: both "all" flags, plus the org units and module nodes
        /// reached through every rule visible to the user.
        /// </summary>
        protected override DispenseRange GetCurrentDispense()
        {
            DispenseRange range = new DispenseRange();

            long userId = -1;

            // A non-numeric session id returns the range with whatever values its constructor
            // sets.
            if (!long.TryParse(SessionContext.Current.UserID, out userId))
            {
                return range;
            }

            // User id 0 is given the full range without reading any rules.
            if (userId == 0)
            {
                range.DisObjectAll = true;
                range.DisOptAll = true;
                return range;
            }
            Filter filter = GetCurrentDispenseFilter();
            

            IList<DispenseRule> res = GetEntityList(new Criteria().SetFilter(filter));

            // One rule with DisObjectAll is enough to make the whole object range unrestricted. In
            // that case the org list is left empty.
            if (res.Any(item => item.DisObjectAll))
            {
                range.DisObjectAll = true;
            }
            else
            {
                range.DisObjectAll = false;
                if (res.Count > 0)
                {
                    // The object rows of all visible rules are read in one query and expanded by
                    // the org service.
                    var retOrgs = ServiceFactory.GetService<IDispenseObjectService>().GetEntityList(
                        new Criteria().SetFilter(
                            Filter.In("DispenseRule",
                                      res.Select(item => item.DispenseRuleId).ToArray())));

                    IOrgObjectService orgObj = ServiceFactory.GetService<IOrgObjectService>();

                    var retOrg = orgObj.GetOrgUnitListByOrgUnit(retOrgs.Select(
                        item =>
                        new OrgUnit()
                            {
                                Id = item.ObjectId,
                                ObjType = (int)item.ObjectType,
                                FullId = item.ObjectFullCode
                            }).ToArray());

                    // An org object reached through several rules is added once.
                    retOrg.GroupBy(item => new { item.Id, item.ObjType, item.FullId }).Select(g => g.First()).ToList().ForEach(item =>
                                           {
                                               range.OrgRangeList.Add(item);
                                           });
                }
            }

            // The operation range works the same way: one DisOptAll rule opens everything.
            // Otherwise the operation rows become ModuleTree nodes.
            if (res.Any(item => item.DisOptAll))
            {
                range.DisOptAll = true;
            }
            else
            {
                range.DisOptAll = false;
                if (res.Count > 0)
                {
                    List<ModuleTree> tempMt = new List<ModuleTree>();
                    var rst1 = ServiceFactory.GetService<IDispenseOptService>().GetEntityList(
                        new Criteria().SetFilter(
                            Filter.In("DispenseRule",
                                      res.Select(item => item.DispenseRuleId).ToArray()))).ToList();

                    rst1.ForEach(item=>
                                     {
                                         tempMt.Add(new ModuleTree()
                                                        {
                                                            ID = item.OptId,
                                                            FullCode = item.OptFullCode
                                                        });
                                     });

                    // Nodes with equal FullCode are kept once. For example, two rules granting the
                    // same operation yield one entry.
                    tempMt.Distinct(new ModuleTreeCompare()).ToList().ForEach(item =>
                    {
                        range.OptRangeList.Add(item);
                    });
                }
            }

            return range;
        }

        /// <summary>
        /// True when the session user may dispense at all. User id 0 qualifies, a non-numeric id
        /// does not, and any other user qualifies when at least one rule is visible through
        /// GetCurrentDispenseFilter.
        /// </summary>
        protected override bool IsDeipenseAdmin()
        {
            long userId = -1;
            if (!long.TryParse(SessionContext.Current.UserID, out userId))
            {
                return false;
            }

            if (userId == 0)
            {
                return true;
            }

            Filter filter = GetCurrentDispenseFilter();
            var res = GetEntityListCount(new Criteria().SetFilter(filter));

            return res > 0;
        }

        /// <summary>
        /// Keeps the units from objs that fall inside the session user's org range. With
        /// DisObjectAll set, objs are returned as given.
        /// </summary>
        protected override OrgUnit[] GetCurrentDispenseOrgUnits(OrgUnit[] objs)
        {
            List<OrgUnit> rstList = new List<OrgUnit>();

            DispenseRange cr = GetCurrentDispense();

            if (!cr.DisObjectAll)
            {
                var sortObj = objs;
                // The candidates are expanded by the org service first, so the comparison below
                // works on its results and not on objs.
                var rstObj = ServiceFactory.GetService<IOrgObjectService>().GetOrgUnitListByOrgUnit(sortObj);

                // For types 1 and 2, the unit's id is written onto the end of FullId in place,
                // changing the returned objects themselves.
                rstObj.Where(item => item.ObjType == 1 || item.ObjType == 2).ToList().ForEach(item =>
                                                            {
                                                                item.FullId = string.Format("{0}/{1}", item.FullId, item.Id);
                                                            });

                // The range items are extended the same way. They come from a fresh
                // GetCurrentDispense call, so only this method sees the change.
                cr.OrgRangeList.Where(item => item.ObjType == 1 || item.ObjType == 2).ToList().ForEach(item =>
                                                            {
                                                                item.FullId = string.Format("{0}/{1}", item.FullId, item.Id);
                                                            });

                // A candidate is kept when its path starts with a range item's path and both lie
                // on the same side of the type boundary at 1.
                foreach (OrgUnit pItem in cr.OrgRangeList)
                {
                    var objType = pItem.ObjType;

                    // The range item's path is its FullId, with its id appended for types 1 and 2.
                    string pPath = (objType == 1 || objType == 2) ? pItem.FullId + "/" + pItem.Id.ToString() : pItem.FullId;
                    pPath = pPath + "/";    //为了确保OU/2 不会包含LOU/2

                    foreach (OrgUnit qItem in rstObj)
                    {
                        var qObjType = qItem.ObjType;

                        var qPath = (qObjType == 1 || qObjType == 2) ? qItem.FullId + "/" + qItem.Id.ToString() : qItem.FullId;
                        qPath = qPath + "/";
                        // For a range item of type 3 with FullId "4/8", pPath is "4/8/". A type 3
                        // candidate with FullId "4/8/11" gives "4/8/11/", which starts with pPath
                        // and is kept.
                        if (qPath.IndexOf(pPath) == 0)
                        {
                            if (((qObjType <= 1 && objType <= 1) ||
                                                (qObjType > 1 && objType > 1))) //不能OU，OU LOU，LOU OU互相兼容
                            {
                                rstList.Add(qItem);
                            }
                        }
                    }
                }
            }
            else
            {
                // An unrestricted user keeps every input unit unchanged.
                rstList.AddRange(objs);
            }

            // A candidate under several range items is added once per match. Distinct drops those
            // repeated references.
            return rstList.Distinct().ToArray(); ;
        }
        /// <summary>
        /// Holds one DispenseQuery row reduced to the fields used for comparing rule owners. Absent
        /// ids are 0, and absent paths are empty strings.
        /// </summary>
        private sealed class TempResult
        {
            //规则ID：RuleID
            public long RuleID { get; set; }
            //用户ID：UserID
            public long UserID { get; set; }
            //角色ID：RoleID
            public long RoleID { get; set; }
            //部门完整ID：DeptfullID
            public string DeptFullID { get; set; }
            //角色组完整ID：RoleGroupFullID
            public string FullRoleGroupID { get; set; }
        }

        /// <summary>
        /// A list of TempResult rows that can be reduced to the most specific owners.
        /// </summary>
        private class TempResultList : List<TempResult>
        {
            /// <summary>
            /// Keeps every entry with a user or role, then adds the remaining rules' department and
            /// role group entries, skipping any whose path sits inside another entry's path.
            /// Department entries are added only when no entry carries a user.
            /// </summary>
            public TempResultList GetLeaf()
            {
                TempResultList newlist = new TempResultList();
                // 是否存在ID用户的身份
                var hasUser = Exists(item => item.UserID != 0);

                // Entries with a user or a role are taken as they are.
                newlist.AddRange(this.Where(item => item.UserID != 0 || item.RoleID != 0));

                foreach (TempResult temp in this)
                {
                    var tmp = temp;
                    // A rule already represented by a user or role entry is not added again
                    // through its department or group.
                    if (newlist.Exists(finder => finder.RuleID == tmp.RuleID))
                    {
                        continue;
                    }
                    // Department entries that are empty or group-only fall through to the role
                    // group test.
                    if (!string.IsNullOrEmpty(tmp.DeptFullID))
                    {
                        // For example, with departments "1/2" and "1/2/3", "1/2/3" contains
                        // "1/2/", so "1/2" is skipped and only "1/2/3" is kept.
                        if (!hasUser)
                        {
                            if (Exists(finder => finder.DeptFullID.Contains(string.Format("{0}/", tmp.DeptFullID))))
                            {
                                continue;
                            }
                            newlist.Add(tmp);
                        }
                    }
                    else if (!string.IsNullOrEmpty(tmp.FullRoleGroupID))
                    {
                        // Role groups keep only the deepest path in the same way. This test is
                        // applied even when a user entry exists.
                        if (Exists(finder => finder.FullRoleGroupID.Contains(string.Format("{0}/", tmp.FullRoleGroupID))))
                        {
                            continue;
                        }
                        newlist.Add(tmp);
                    }
                }
                return newlist;
            }
        }

        /// <summary>
        /// Equality for module nodes by FullCode alone, used to drop repeated operations from a
        /// range.
        /// </summary>
        private class ModuleTreeCompare : IEqualityComparer<ModuleTree>
        {
            public bool Equals(ModuleTree x, ModuleTree y)
            {
                // Null is never equal to anything, including another null.
                if (x == null || y == null) return false;

                return x.FullCode.Equals(y.FullCode);
            }

            /// <summary>
            /// The hash follows FullCode, to match Equals. Null nodes hash to 0.
            /// </summary>
            public int GetHashCode(ModuleTree obj)
            {
                if (obj == null)
                    return 0;
                return obj.FullCode.GetHashCode();
            }
        }
    }
}
