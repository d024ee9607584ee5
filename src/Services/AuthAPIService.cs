/*
 * Answers permission questions for users, functions and resources, registers functions and data
 * resources, and grants, narrows, suspends or removes the operation rules that link an org unit to
 * a function. Most function checks build an OR filter over every user, department, role and role
 * group tied to the user, widened by inheritance, and run it against the rule query service with
 * suspended rules excluded. Range lookups instead go through the org API service to match rules by
 * department, user, role and role group, then read rule details or the JSON in RuleData. Each
 * public override that carries a cache computes its result fresh, stores it under a user and/or
 * function-code key, and returns what the cache then yields for that key. Grant and removal
 * methods first locate the existing rules with a filter on function code plus one org unit id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using VALRELIO.Runtime;
using VALRELIO.Runtime.Based;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.Biz;
using VALRELIO.Runtime.Metadata;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core.Extension;
using VALRELIO.Runtime.Metadata.Engine;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Services.Common.Biz.Services;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Common.Extensions;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Runtime.Metadata.Model.BizForm;

using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Org.Biz.Common.Service;

using VALRELIO.Auth.Core;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Services;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Services;
using VALRELIO.Auth.Biz.Res.Per.Entities;

using VALRELIO.Auth.Service;
using VALRELIO.Auth.Permission;
using VALRELIO.Auth.Permission.Impl;

using VALRELIO.Auth.Permission.Caching;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Auth.Serialization;

namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// 统一授权API业务组件实现类。
    /// </summary>
    [BusinessAttribute("VALRELIO.Auth.Biz.AuthAPI", MetadataRuntimeType.BizComponentOfSqlDbType)]
    public class AuthAPIService : AbstractAuthAPIService
    {
        #region 私有方法

        /// <summary>
        /// Turns an auth name into the data source of its business form's master entity. The form
        /// name is everything before the last dot, so "A.B.Item" looks up form "A.B". A name with
        /// no dot (index -1), or with only a leading dot (index 0), throws INVALID_PARAMS, and so
        /// does a form the metadata engine cannot find.
        /// </summary>
        private static string GetBizCmpDataSource(string BizCmpAuthName)
        {
            IMetadataEngine engine = MetadataEngineFactory.Engine;
            int findLen = BizCmpAuthName.LastIndexOf(".");
            if (findLen <= 0) throw new AuthBizException(AuthBizException.INVALID_PARAMS);
            string bizformName = BizCmpAuthName.Substring(0, findLen);
            BizFormInfo bizform = engine.GetObject<BizFormInfo>(bizformName);
            if (bizform == null) throw new AuthBizException(AuthBizException.INVALID_PARAMS);
            // The data source is tied to the master entity's service, not to the form itself.
            string bizDataSource = ServiceFactory.GetServiceDataSourceName(bizform.MasterEntityName);
            return bizDataSource;
        }

        /// <summary>
        /// 获取权限信息
        /// </summary>
        /// <param name="f"></param>
        /// <returns></returns>
        private static IEnumerable<OptRuleQuery> GetQueryList(Filter f)
        {
            // Returns an empty list rather than null, so callers can enumerate the result without
            // checking.
            List<OptRuleQuery> temp = new List<OptRuleQuery>();
            var qryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryService;
            if (qryService == null) { return temp; }
            // Suspended (banned) rules grant nothing.
            var results = qryService.GetEntityList(new Criteria { Filter = f & Filter.Equal("Suspend", false) }) as List<OptRuleQuery>;
            // A result that is not a List<OptRuleQuery> fails the cast and is treated the same as
            // no rows.
            if (results == null) { return temp; }
            temp.AddRange(results);
            return temp;
        }

        /// <summary>
        /// 获取用户关系
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private static List<UserRelQuery> GetUserRel(User user)
        {
            // Looks up the user's relation rows, each of which carries a department id and that
            // department's full and parent ids. A missing query service gives an empty list.
            IQueryService userRelQrySvr = ServiceFactory.GetService("VALRELIO.Org.UserRelQuery") as IQueryService;
            List<UserRelQuery> UserRels = userRelQrySvr != null ? userRelQrySvr.GetEntityList(new Criteria { Filter = Filter.Equal("UserId", user.UserId) }) as List<UserRelQuery> : new List<UserRelQuery>();
            return UserRels;
        }

        /// <summary>
        /// 获取用户部门
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private static List<DeptQuery> GetUserDept(User user)
        {
            // Departments are found through the relation rows, so a user with no relations yields
            // an In filter over an empty id array.
            var UserRels = GetUserRel(user);
            IQueryService deptQrySvr = ServiceFactory.GetService("VALRELIO.Org.DeptQuery") as IQueryService;
            List<DeptQuery> UserDepts = deptQrySvr == null ? new List<DeptQuery>() : deptQrySvr.GetEntityList(new Criteria { Filter = Filter.In("DeptId", UserRels.Select(item => item.DeptId).ToArray()) }) as List<DeptQuery>;
            return UserDepts;
        }

        /// <summary>
        /// 获取用户角色
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private static List<RoleCacheUserQuery> GetUserRole(User user)
        {
            // Reads the role rows recorded for the user; each row also carries its role group id
            // and full role group id.
            IQueryService traceabilitySvr = ServiceFactory.GetService("VALRELIO.Org.RoleCacheUserQuery") as IQueryService;
            List<RoleCacheUserQuery> UserRoles = traceabilitySvr != null ? traceabilitySvr.GetEntityList(new Criteria { Filter = Filter.Equal("UserId", user.UserId) }) as List<RoleCacheUserQuery> : new List<RoleCacheUserQuery>();
            return UserRoles;
        }

        /// <summary>
        /// 获取用户角色组
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private static List<RoleGroupQuery> GetUserRoleGroup(User user)
        {
            // Role groups are taken from the user's role rows, not from the user directly; the
            // role query runs again here.
            var userroles = GetUserRole(user);
            IQueryEntityService roleGroupQrySvc = ServiceFactory.GetService("VALRELIO.Org.RoleGroupQuery") as IQueryEntityService;
            List<RoleGroupQuery> rolegroups = roleGroupQrySvc == null ? new List<RoleGroupQuery>() : roleGroupQrySvc.GetEntityList(new Criteria { Filter = Filter.In("RoleGroupId", userroles.Select(item => item.RoleGroupId).ToArray()) }) as List<RoleGroupQuery>;
            return rolegroups;
        }

        /// <summary>
        /// 获取所有关系
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private static List<OguMapItem> GetAllRelationInfo(User user)
        {
            // Each helper issues its own queries, so the relation and role lookups run twice: once
            // here and once inside the department and role group helpers.
            List<UserRelQuery> UserRels = GetUserRel(user);
            List<DeptQuery> UserDepts = GetUserDept(user);
            List<RoleCacheUserQuery> UserRoles = GetUserRole(user);
            List<RoleGroupQuery> RoleGroups = GetUserRoleGroup(user);

            // Flattens all four kinds into OguMapItems so that inheritance can be worked out over
            // a single list. The full code is the department path for users and departments and
            // the role group path for roles and role groups.
            var MapItems = new List<OguMapItem>();
            UserRels.ForEach(item => { MapItems.Add(new OguMapItem { OguFullCode = item.FullDeptId, OguID = item.UserId, OguType = OguType.User, ParentID = item.ParentDeptId }); });
            UserDepts.ForEach(item => { MapItems.Add(new OguMapItem { OguFullCode = item.FullDeptId, OguID = item.DeptId, OguType = OguType.Dept, ParentID = item.ParentDeptId }); });
            // For role items the parent id is the role's own id, and the full code comes from its
            // role group.
            UserRoles.ForEach(item => { MapItems.Add(new OguMapItem { OguType = OguType.Role, OguID = item.RoleId, OguFullCode = item.FullRoleGroupId, ParentID = item.RoleId }); });
            RoleGroups.ForEach(item => { MapItems.Add(new OguMapItem { OguFullCode = item.FullRoleGroupId, OguID = item.RoleGroupId, OguType = OguType.RoleGroup, ParentID = item.ParentRoleGroupId }); });

            return MapItems;
        }

        /// <summary>
        /// 获取所有关系构成的所有过滤器
        /// </summary>
        /// <param name="user"></param>
        /// <returns></returns>
        private static Filter BuildUserAllRelationFilter(User user)
        {
            // The list of direct relations is passed to OguMapItemList, which returns them
            // together with every item they inherit from.
            List<OguMapItem> olist = GetAllRelationInfo(user);
            List<OguMapItem> alllist = OguMapItemList.Instance.GetAllInheritItems(olist);

            List<Filter> filters = new List<Filter>();
            // Each item becomes an equality test on the rule column for its kind. Types other than
            // the four listed add no filter.
            alllist.ForEach(item =>
            {
                switch (item.OguType)
                {
                    case OguType.User:
                        filters.Add(Filter.Equal("UserRel_OrgUser_UserId", item.OguID));
                        break;
                    case OguType.Dept:
                        filters.Add(Filter.Equal("Dept_DeptId", item.OguID));
                        break;
                    case OguType.Role:
                        filters.Add(Filter.Equal("Role_RoleId", item.OguID));
                        break;
                    case OguType.RoleGroup:
                        filters.Add(Filter.Equal("RoleGroup_RoleGroupId", item.OguID));
                        break;
                }
            });
            // Joined with OR, so a rule matches when it targets any one of the user's org units. A
            // user in department 7 who holds role 3 gives Dept_DeptId = 7 OR Role_RoleId = 3.
            Filter f = Filter.Group(GroupFilterType.Or, filters.ToArray());

            return f;
        }

        /// <summary>
        /// 获取功能对应的授权合集
        /// </summary>
        /// <param name="user"></param>
        /// <param name="FnFullCode"></param>
        /// <returns></returns>
        private static List<OptRuleQuery> GetInheritOp(User user, string FnFullCode)
        {
            // Gathers every unsuspended rule for the function, then keeps only those that reach
            // the user through department, direct assignment, role group or role.
            List<OptRuleQuery> temp = new List<OptRuleQuery>();
            // A rule counts when it targets the function itself or a function group whose code
            // equals the same full code.
            Filter f = Filter.Equal("FunctionsFullCode", FnFullCode) | Filter.Equal("FnGroup_Code", FnFullCode);
            temp.AddRange(GetQueryList(f));

            //通过Org.Svr计算授权
            List<OptRuleQuery> rst = new List<OptRuleQuery>();
            // Unlike BuildUserAllRelationFilter, membership here comes from the org API service
            // rather than from the query services.
            IOrgAPIService orgSvr = ServiceFactory.GetService<IOrgAPIService>();
            List<Role> roles = orgSvr.GetUserRoleList(user.UserId).ToList();
            // All four flags are set when asking for the user's departments, and the result is
            // matched by DeptId below.
            var allDepts = orgSvr.GetUserBelonesDeptList(user.UserId, true, true, true, true);
            // Department rules are kept when their Dept_DeptId is one of the departments returned
            // for the user.
            rst.AddRange(temp.Where(item => allDepts.Any(d => d.DeptId == item.Dept_DeptId)));
            rst.AddRange(temp.Where(item => item.UserRel_OrgUser_UserId == user.UserId));
            // Runs once per role, so a rule that matches several roles is added several times
            // before Distinct.
            roles.ForEach(r =>
            {
                //角色组判断
                rst.AddRange(temp.Where(item =>
                    //把角色当作角色组对待
                    !string.IsNullOrEmpty(item.FullRoleGroupId) && r.FullGroupId.Contains(item.FullRoleGroupId)
                    ));
                // A role group rule matches by substring: a role with FullGroupId "1.5.9" takes a
                // rule whose FullRoleGroupId is "1.5". Rules with an empty FullRoleGroupId are
                // skipped by the check just above.
                rst.AddRange(temp.Where(item => r.RoleId == item.Role_RoleId));
            });
            // Duplicates are removed with the default equality of OptRuleQuery.
            var ret = rst.Distinct();
            return ret.ToList();
        }

        /// <summary>
        /// 授权检查
        /// </summary>
        /// <param name="authKey"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool Demand(AuthKey authKey, object value)
        {
            // An auth key that has no cached auth item is denied outright.
            var bizAuthItem = PermissionCache.GetAuthItem(authKey);
            if (bizAuthItem == null) return false;

            // Only entity values get a property check object; for an id value the scope is opened
            // with null.
            PropertysCheckInfo eCheckInfo = null;
            if (value is VALRELIOEntity)
            {
                eCheckInfo = new PropertysCheckInfo(value as VALRELIOEntity);
            }

            // The scope wraps the assertion and the data check, and is disposed on every return
            // path.
            using (var ctx = new AuthCodeScope(bizAuthItem, false, eCheckInfo))
            {
                // Fails when the current user lacks the auth item at all; in that case no data
                // check is made.
                if (PermissionUtils.PermissionAssert(bizAuthItem))
                {
                    // With no value there is nothing to check, so holding the item is enough.
                    if (value == null) return true;
                    // Items labelled 特殊应用 pass without any data check. Every other label loads the
                    // permission data into the scope and checks the value against it.
                    switch (bizAuthItem.Label)
                    {
                        case Runtime.Metadata.Model.BizComponent.AuthItemLabel.特殊应用:
                            return true;
                        default:
                            ctx.LoadPermissionData();
                            return PermissionUtils.CheckDataOperationPermission(value);
                    }
                }
                return false;
            }
        }

        #endregion

        #region 权限检查

        /// <summary>
        /// Always calls _CheckFnPermission, stores the answer under a key made of the user and the
        /// function full code, then returns TryGet for that key. Every cached override below
        /// follows the same compute, Set, then read order.
        /// </summary>
        [Generated]
        protected override bool CheckFnPermission(User UserRel, string FnFullCode)
        {
            var getCacher = AuthCacheFactory.Instance.GetCache<CheckFnPermissionCache>();
            UserAndFnCodeCacheKey key = new UserAndFnCodeCacheKey()
            {
                User = UserRel,
                FnFullCode = FnFullCode
            };
            bool ret = _CheckFnPermission(UserRel, FnFullCode);
            getCacher.Set(key, ret);
            return getCacher.TryGet(key);
        }

        /// <summary>
        /// Entity form: Demand can build a property check from the entity's fields.
        /// </summary>
        protected override bool AuthItemDemandByEntity(string bizCompName, string authItemName, VALRELIOEntity entity)
        {
            AuthKey key = new BizCompAuthKey { BizComponentName = bizCompName, AuthItemName = authItemName };
            return Demand(key, entity);
        }

        /// <summary>
        /// Id form: the id goes to Demand as a plain object, so no property check object is built.
        /// </summary>
        protected override bool AuthItemDemandById(string bizCompName, string authItemName, object id)
        {
            AuthKey key = new BizCompAuthKey { BizComponentName = bizCompName, AuthItemName = authItemName };
            return Demand(key, id);
        }

        #endregion

        #region 权限查询

        /// <summary>
        /// Returns every function whose ModuleCode equals the given code; an unknown code yields an
        /// empty array.
        /// </summary>
        protected override Functions[] GetFunctionsByModuleCode(string ModuleCode)
        {
            IFunctionsService FuncSvr = ServiceFactory.GetService<IFunctionsService>();
            // Module codes are full codes, so only the functions of exactly this module match.
            Filter f = Filter.Equal("ModuleCode", ModuleCode);
            IList<Functions> funcs = FuncSvr.GetEntityList(new Criteria { Filter = f });
            return funcs.ToArray();
        }

        protected override FuncQueryItem[] GetFnModuleTree(FuncQueryItem node)
        {
            IFnTreeServiceService svc = ServiceFactory.GetService<IFnTreeServiceService>();
            // Fetches the function tree nodes under the given node; the depth argument is fixed at
            // 9.
            return svc.GetNodes(node, 9);
        }

        protected override ResQueryItem[] GetResModuleTree(ResQueryItem node)
        {
            IResourceTreeServiceService svc = ServiceFactory.GetService<IResourceTreeServiceService>();
            // Same as for functions, but with the depth argument fixed at 3.
            return svc.GetNodes(node, 3);
        }

        #endregion

        #region 权限查询

        private static bool _CheckFnPermission(User user, string FnFullCode)
        {
            // Starts from the OR filter of the user's org units, inheritance included.
            Filter f = BuildUserAllRelationFilter(user);
            // Combined with AND so only unsuspended rules for this exact function full code count;
            // one matching rule is enough.
            f = f & Filter.Equal("FunctionsFullCode", FnFullCode) & Filter.Equal("Suspend", false);
            IQueryService qryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryService;
            if (qryService == null) { return false; }
            // Only the number of matching rows is read, so no rule data is loaded. A missing query
            // service denies permission.
            int count = qryService.GetEntityListCount(new Criteria { Filter = f });
            return count > 0;
        }

        [Generated]
        protected override Functions[] GetPermittedFunctions(User user)
        {
            // The cache key is the user alone, because the function list does not depend on a
            // function code.
            UserCacheKey key = new UserCacheKey()
            {
                User = user
            };
            var getCacher = AuthCacheFactory.Instance.GetCache<GetPermitedFunctionsCache>();
            var ret = _GetPermitedFunctions(user);
            getCacher.Set(key, ret);
            return getCacher.Get(key);
        }

        private static Functions[] _GetPermitedFunctions(User user)
        {
            // Collects every function reachable through any unsuspended rule for any of the user's
            // org units.
            List<Functions> rst = new List<Functions>();
            Filter filter = BuildUserAllRelationFilter(user);
            var temp = GetQueryList(filter);
            if (temp == null)
            {
                return rst.ToArray();
            }
            IFunctionsService svc = ServiceFactory.GetService<IFunctionsService>();
            // Function ids are de-duplicated before the In query, so a function granted through
            // several rules comes back once.
            var funs = svc.GetEntityList(new Criteria { Filter = Filter.In("FunctionId", temp.Select(item => item.FunctionId).Distinct().ToArray()) });
            rst.AddRange(funs);
            return rst.ToArray();
        }

        [Generated]
        protected override string[] GetPermissionRange(User UserRel, string FnFullCode)
        {
            // Keyed by user and function code, like CheckFnPermission, but the value stored is the
            // string array of object ids.
            var getCacher = AuthCacheFactory.Instance.GetCache<GetPermissionRangeCache>();
            UserAndFnCodeCacheKey key = new UserAndFnCodeCacheKey()
            {
                User = UserRel,
                FnFullCode = FnFullCode
            };
            var ret = _GetPermissionRange(UserRel, FnFullCode);
            getCacher.Set(key, ret);
            return getCacher.Get(key);
        }

        private static string[] _GetPermissionRange(User user, string FnFullCode)
        {
            // The rules come from GetInheritOp, which applies org API membership and role group
            // containment.
            List<OptRuleQuery> mergeResults = GetInheritOp(user, FnFullCode);
            var temp = new List<string>();
            // With no applicable rules the detail query is skipped and an empty array is returned.
            if (mergeResults.Count > 0)
            {
                IOptRuleDetailService OptruleDetailSvc = ServiceFactory.GetService<IOptRuleDetailService>();
                var RuleDetailList = OptruleDetailSvc.GetEntityList(
                    new Criteria { Filter = Filter.In("OptRule", mergeResults.Select(item => item.RuleId).ToArray()) }
                    );
                // Yields the ObjID of every detail row of every rule; the same id may appear more
                // than once when two rules list it.
                temp.AddRange(RuleDetailList.Select(item => item.ObjID));
            }
            return temp.ToArray();
        }

        [Generated]
        protected override string[] GetPermissionRangeOfOrgType(User UserRel, string FnFullCode)
        {
            var getCacher = AuthCacheFactory.Instance.GetCache<GetPermissionRangeOfOrgTypeCache>();
            UserAndFnCodeCacheKey key = new UserAndFnCodeCacheKey()
            {
                FnFullCode = FnFullCode,
                User = UserRel
            };
            var ret = _GetPermissionRangeOfOrgType(UserRel, FnFullCode);
            getCacher.Set(key, ret);
            return getCacher.Get(key);
        }

        private static string[] _GetPermissionRangeOfOrgType(User user, string FnFullCode)
        {
            // Same as _GetPermissionRange, except that the detail query runs even when no rules
            // apply; in that case it filters on an empty id list.
            List<OptRuleQuery> mergeResults = GetInheritOp(user, FnFullCode);
            IOptRuleDetailService OptruleDetailSvc = ServiceFactory.GetService<IOptRuleDetailService>();
            var RuleDetailList = OptruleDetailSvc.GetEntityList(
                new Criteria { Filter = Filter.In("OptRule", mergeResults.Select(item => item.RuleId).ToArray()) }
                );
            return RuleDetailList.Select(item => item.ObjID).ToArray();
        }

        [Generated]
        protected override LongRange GetPermissionRangeOfNumberType(User UserRel, string FnFullCode)
        {
            var getCacher = AuthCacheFactory.Instance.GetCache<GetPermissionRangeOfNumberTypeCache>();
            UserAndFnCodeCacheKey key = new UserAndFnCodeCacheKey()
            {
                User = UserRel,
                FnFullCode = FnFullCode
            };
            var ret = _GetPermissionRangeOfNumberType(UserRel, FnFullCode);
            getCacher.Set(key, ret);
            return getCacher.Get(key);
        }

        private static LongRange _GetPermissionRangeOfNumberType(User user, string FnFullCode)
        {
            List<OptRuleQuery> mergeResults = GetInheritOp(user, FnFullCode);
            // The rule with the longest FunctionsFullCode wins. With "A.B" and "A.B.C" both
            // applying, the "A.B.C" rule supplies the range. First throws when no rule applies at
            // all.
            var mergeRes = mergeResults.OrderByDescending(item => item.FunctionsFullCode.Length).First();
            LongRange range = new LongRange();
            // RuleData is expected to hold the JSON of a LongRange, as written by
            // AccreditWithRangeOfNumberType.
            LongRange rt = JsonSerializer.ToObject(range, mergeRes.RuleData);
            return rt;
        }

        [Generated]
        protected override DateRange GetPermissionRangeOfDateType(User UserRel, string FnFullCode)
        {
            var getCacher = AuthCacheFactory.Instance.GetCache<GetPermissionRangeOfDateTypeCache>();
            UserAndFnCodeCacheKey key = new UserAndFnCodeCacheKey()
            {
                FnFullCode = FnFullCode,
                User = UserRel
            };
            DateRange ret = _GetPermissionRangeOfDateType(UserRel, FnFullCode);
            getCacher.Set(key, ret);
            return getCacher.Get(key);
        }

        private static DateRange _GetPermissionRangeOfDateType(User user, string FnFullCode)
        {
            List<OptRuleQuery> mergeResults = GetInheritOp(user, FnFullCode);
            // Chooses the rule the same way as the number variant: the longest function full code,
            // and an exception when the list is empty.
            var mergeRes = mergeResults.OrderByDescending(item => item.FunctionsFullCode.Length).First();
            DateRange range = new DateRange();
            // RuleData is read as the JSON of a DateRange, as written by
            // AccreditWithRangeOfDateType.
            DateRange rt = JsonSerializer.ToObject(range, mergeRes.RuleData);
            return rt;
        }

        [Generated]
        protected override OrgUnit[] GetFnPermittedOrgUnits(string FnFullCode)
        {
            // The key holds only the function code, because the answer lists every unit granted
            // the function and does not depend on a user.
            var getCacher = AuthCacheFactory.Instance.GetCache<GetFnPermitedOrgUnitsCache>();
            var key = new FnCodeKey()
            {
                FnFullCode = FnFullCode
            };
            var ret = _GetFnPermitedOrgUnits(FnFullCode);
            getCacher.Set(key, ret);
            return getCacher.Get(key);
        }

        private static OrgUnit[] _GetFnPermitedOrgUnits(string FnFullCode)
        {
            // Lists the org units that the unsuspended rules for this exact function target,
            // without the user or group expansion of GetInheritOp.
            List<OrgUnit> rst = new List<OrgUnit>();
            Filter f = Filter.Equal("FunctionsFullCode", FnFullCode);
            var temp = GetQueryList(f).ToList();
            // A rule row is classed by which id column is positive. A row with more than one
            // positive id yields one unit for each.
            var users = temp.Where(item => item.UserRel_OrgUser_UserId > 0);
            var depts = temp.Where(item => item.Dept_DeptId > 0);
            var roles = temp.Where(item => item.Role_RoleId > 0);
            var rolegroups = temp.Where(item => item.RoleGroup_RoleGroupId > 0);
            // User units take their full id and full name from the user's department.
            rst.AddRange(users.Select(item => new OrgUnit
                {
                    FullId = item.FullDeptId,
                    FullName = item.UserFullDeptName,
                    Name = item.UserRel_OrgUser_Name,
                    Id = item.UserRel_OrgUser_UserId,
                    ObjType = (int)OrgTypes.User
                }));
            // Department units use the department's own full id and full name.
            rst.AddRange(depts.Select(item => new OrgUnit
            {
                FullId = item.Dept_FullDeptId,
                FullName = item.DeptFullDeptName,
                Name = item.Dept_Name,
                Id = item.Dept_DeptId,
                ObjType = (int)OrgTypes.Dept
            }));
            // Role units take their full id from the role group, and use the role name for both
            // names.
            rst.AddRange(roles.Select(item => new OrgUnit
            {
                FullId = item.FullRoleGroupId,
                FullName = item.Role_Name,
                Name = item.Role_Name,
                Id = item.Role_RoleId,
                ObjType = (int)OrgTypes.Role
            }));
            rst.AddRange(rolegroups.Select(item => new OrgUnit
            {
                FullId = item.RoleGroup_FullRoleGroupId,
                FullName = item.RoleGroup_Name,
                Name = item.RoleGroup_Name,
                Id = item.RoleGroup_RoleGroupId,
                ObjType = (int)OrgTypes.RoleGroup
            }));
            //补全权限组织内容（特殊类型组织机构详细数据）
            IOrgObjectService orgsvr = ServiceFactory.GetService<IOrgObjectService>();
            // The collected units go to the org object service, and its result, not the list built
            // here, is returned.
            var res = orgsvr.GetOrgUnitListByOrgUnit(rst.ToArray());

            return res;
        }

        [Generated]
        protected override OrgUnit[] GetFnPermittedUsers(string FnFullCode)
        {
            var getCacher = AuthCacheFactory.Instance.GetCache<GetFnPermitedUsersCache>();
            var key = new FnCodeKey()
            {
                FnFullCode = FnFullCode
            };
            var ret = _GetFnPermitedUsers(FnFullCode);
            getCacher.Set(key, ret);
            return getCacher.Get(key);
        }

        private static OrgUnit[] _GetFnPermitedUsers(string FnFullCode)
        {
            // The user-only subset of _GetFnPermitedOrgUnits, with the same user mapping and the
            // same completion through the org object service.
            List<OrgUnit> rst = new List<OrgUnit>();
            Filter f = Filter.Equal("FunctionsFullCode", FnFullCode);
            var temp = GetQueryList(f).ToList();
            var users = temp.Where(item => item.UserRel_OrgUser_UserId > 0);
            rst.AddRange(users.Select(item => new OrgUnit
            {
                FullId = item.FullDeptId,
                FullName = item.UserFullDeptName,
                Name = item.UserRel_OrgUser_Name,
                Id = item.UserRel_OrgUser_UserId,
                ObjType = (int)OrgTypes.User
            }));
            
            //补全权限组织内容（特殊类型组织机构详细数据）
            IOrgObjectService orgsvr = ServiceFactory.GetService<IOrgObjectService>();
            var res = orgsvr.GetOrgUnitListByOrgUnit(rst.ToArray());

            return res;
        }

        /// <summary>
        /// 获取资源授权规则（未挂起）
        /// </summary>
        private static List<ResRuleQuery> GetResRuleList(string ResFullCode)
        {
            // Filters on the resource full code and drops suspended rules. A missing service or a
            // result that fails the cast gives an empty list, never null.
            var qryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Res.Per.ResRuleQuery") as IQueryService;
            if (qryService == null) { return new List<ResRuleQuery>(); }
            var results = qryService.GetEntityList(new Criteria { Filter = Filter.Equal("Resource_FullCode", ResFullCode) & Filter.Equal("Suspend", false) }) as List<ResRuleQuery>;
            return results ?? new List<ResRuleQuery>();
        }

        /// <summary>
        /// 资源授权规则中的用户
        /// </summary>
        private static IEnumerable<OrgUnit> UsersOf(List<ResRuleQuery> rules)
        {
            // Picks rows with a positive user id. Unlike the function-rule mapping, both FullName
            // and Name get the user's name.
            return rules.Where(item => item.UserRel_OrgUser_UserId > 0).Select(item => new OrgUnit
            {
                FullId = item.FullDeptId,
                FullName = item.UserRel_OrgUser_Name,
                Name = item.UserRel_OrgUser_Name,
                Id = item.UserRel_OrgUser_UserId,
                ObjType = (int)OrgTypes.User
            });
        }

        [Generated]
        protected override OrgUnit[] GetPermittedOrgUnitsByResource_UnStable(string ResFullCode)
        {
            // Mirrors _GetFnPermitedOrgUnits for resource rules, in the same order: users,
            // departments, roles, role groups. It is not cached.
            List<OrgUnit> rst = new List<OrgUnit>();
            var temp = GetResRuleList(ResFullCode);
            rst.AddRange(UsersOf(temp));
            rst.AddRange(temp.Where(item => item.Dept_DeptId > 0).Select(item => new OrgUnit
            {
                FullId = item.Dept_FullDeptId,
                FullName = item.Dept_Name,
                Name = item.Dept_Name,
                Id = item.Dept_DeptId,
                ObjType = (int)OrgTypes.Dept
            }));
            // Role units here take their full id from Role_FullGroupId on the resource rule row.
            rst.AddRange(temp.Where(item => item.Role_RoleId > 0).Select(item => new OrgUnit
            {
                FullId = item.Role_FullGroupId,
                FullName = item.Role_Name,
                Name = item.Role_Name,
                Id = item.Role_RoleId,
                ObjType = (int)OrgTypes.Role
            }));
            rst.AddRange(temp.Where(item => item.RoleGroup_RoleGroupId > 0).Select(item => new OrgUnit
            {
                FullId = item.RoleGroup_FullRoleGroupId,
                FullName = item.RoleGroup_Name,
                Name = item.RoleGroup_Name,
                Id = item.RoleGroup_RoleGroupId,
                ObjType = (int)OrgTypes.RoleGroup
            }));
            // Details are completed by the org object service before they are returned.
            IOrgObjectService orgsvr = ServiceFactory.GetService<IOrgObjectService>();
            return orgsvr.GetOrgUnitListByOrgUnit(rst.ToArray());
        }

        [Generated]
        protected override OrgUnit[] GetPermittedUsersByResource_UnStable(string ResFullCode)
        {
            // UsersOf is lazy; ToArray in the next call runs the rule query projection.
            var rst = UsersOf(GetResRuleList(ResFullCode));
            IOrgObjectService orgsvr = ServiceFactory.GetService<IOrgObjectService>();
            return orgsvr.GetOrgUnitListByOrgUnit(rst.ToArray());
        }

        #endregion

        #region 权限注册及赋权

        #region 注册

        /// <summary>
        /// Succeeds when the insert returns a positive id; zero or a negative code counts as
        /// failure.
        /// </summary>
        [Generated]
        protected override bool RegDataResource(DataResource DataRes)
        {
            IDataResourceService DataResSvr = ServiceFactory.GetService<IDataResourceService>();
            var newId = DataResSvr.InsertEntity(DataRes);
            return newId > 0;
        }

        [Generated]
        protected override bool RegFunction(Functions Fn, string ResFullCode)
        {
            IDataResourceService DataResSvr = ServiceFactory.GetService<IDataResourceService>();
            // The function is linked to the first resource with this full code. An unknown code
            // stores nothing and returns false.
            var info = DataResSvr.GetEntityList(new Criteria { Filter = Filter.Equal("FullCode", ResFullCode) });
            if (info.Count <= 0) { return false; }
            var r = info.First();
            // Only the resource id is set on the link object, which is enough for the insert to
            // reference an existing resource.
            Fn.Resource = new DataResource { ResourceId = r.ResourceId };
            IFunctionsService FnSvr = ServiceFactory.GetService<IFunctionsService>();
            var newId = FnSvr.InsertEntity(Fn);
            return newId > 0;
        }

        [Generated]
        protected override bool RegResourceAndFunction(DataResource DataRes, Functions Fn)
        {
            IDataResourceService DataResSvr = ServiceFactory.GetService<IDataResourceService>();
            // A resource that was not stored (e.g. -2 for a duplicate full code) stores no function.
            var resId = DataResSvr.InsertEntity(DataRes);
            if (resId <= 0) { return false; }
            IFunctionsService FnSvr = ServiceFactory.GetService<IFunctionsService>();
            Fn.Resource = new DataResource { ResourceId = resId };
            var newId = FnSvr.InsertEntity(Fn);
            return newId > 0;
        }

        [Generated]
        protected override bool RegFunctionOfBoolType(Functions Fn)
        {
            IDataResourceService DataResSvr = ServiceFactory.GetService<IDataResourceService>();
            // Links the function to the first resource with the #BoolAdapter adapter type. The
            // number and date variants below differ only in the adapter string they look for.
            var info = DataResSvr.GetEntityList(new Criteria { Filter = Filter.Equal("AdapterType", "#BoolAdapter") });
            if (info.Count <= 0) { return false; }
            Fn.Resource = new DataResource { ResourceId = info.First().ResourceId };
            IFunctionsService FnSvr = ServiceFactory.GetService<IFunctionsService>();
            var newId = FnSvr.InsertEntity(Fn);
            return newId > 0;
        }

        [Generated]
        protected override bool RegFunctionOfNumberType(Functions Fn)
        {
            IDataResourceService DataResSvr = ServiceFactory.GetService<IDataResourceService>();
            var info = DataResSvr.GetEntityList(new Criteria { Filter = Filter.Equal("AdapterType", "#NumAdapter") });
            if (info.Count <= 0) { return false; }
            Fn.Resource = new DataResource { ResourceId = info.First().ResourceId };
            IFunctionsService FnSvr = ServiceFactory.GetService<IFunctionsService>();
            var newId = FnSvr.InsertEntity(Fn);
            return newId > 0;
        }

        [Generated]
        protected override bool RegFunctionOfDateType(Functions Fn)
        {
            IDataResourceService DataResSvr = ServiceFactory.GetService<IDataResourceService>();
            var info = DataResSvr.GetEntityList(new Criteria { Filter = Filter.Equal("AdapterType", "#DateTimeAdapter") });
            if (info.Count <= 0) { return false; }
            Fn.Resource = new DataResource { ResourceId = info.First().ResourceId };
            IFunctionsService FnSvr = ServiceFactory.GetService<IFunctionsService>();
            var newId = FnSvr.InsertEntity(Fn);
            return newId > 0;
        }

        [Generated]
        protected override bool RegFunctionOfOrgType(Functions Fn, OguType oguType)
        {
            Filter f;
            // Department functions use the #Org.Dept resource and user functions use
            // #Org.DeptUser. Roles, role groups and any other type fall to #Org.OrgUnit.
            switch (oguType)
            {
                case OguType.Dept:
                    f = Filter.Equal("FullCode", "#Org.Dept");
                    break;
                case OguType.User:
                    f = Filter.Equal("FullCode", "#Org.DeptUser");
                    break;
                default:
                    f = Filter.Equal("FullCode", "#Org.OrgUnit");
                    break;
            }
            // When the chosen built-in resource is not registered, no function is stored and false
            // is returned.
            IDataResourceService DataResSvr = ServiceFactory.GetService<IDataResourceService>();
            var info = DataResSvr.GetEntityList(new Criteria { Filter = f });
            if (info.Count <= 0) { return false; }
            Fn.Resource = new DataResource { ResourceId = info.First().ResourceId };
            IFunctionsService FnSvr = ServiceFactory.GetService<IFunctionsService>();
            var newId = FnSvr.InsertEntity(Fn);
            return newId > 0;
        }

        [Generated]
        protected override bool RemoveDataResource(string FullCode)
        {
            Filter f = Filter.Equal("FullCode", FullCode);
            IDataResourceService DataResSvr = ServiceFactory.GetService<IDataResourceService>();
            // Only the first resource with the full code is deleted, even if several share it.
            var info = DataResSvr.GetEntityList(new Criteria { Filter = f });
            if (info == null || info.Count <= 0) { return false; }
            var ret = DataResSvr.DeleteEntity(info.First().ResourceId);
            return ret > 0;
        }

        [Generated]
        protected override bool RemoveFunction(string FnFullCode)
        {
            Filter f = Filter.Equal("FullCode", FnFullCode);
            IFunctionsService FnSvr = ServiceFactory.GetService<IFunctionsService>();
            var info = FnSvr.GetEntityList(new Criteria { Filter = f });
            if (info == null || info.Count <= 0) { return false; }
            // Deletes only the first function found for the full code, and reports success when
            // the delete returns a positive count.
            var ret = FnSvr.DeleteEntity(info.First().FunctionId);
            return ret > 0;
        }

        #endregion

        #region 权限赋予

        private static RegParam BuildRegParam(OguParams OGU, string FnFullCode)
        {
            // Builds the input for registering one function grant to one org unit. Returns null
            // when the function service is missing, the function full code is unknown, or the rule
            // service is missing.
            IFunctionsService FnSvr = ServiceFactory.GetService<IFunctionsService>();
            if (FnSvr == null) { return null; }
            var info = FnSvr.GetEntityList(new Criteria { Filter = Filter.Equal("FullCode", FnFullCode) });
            if (info == null || info.Count <= 0) { return null; }
            var r = info.First();
            IOptRuleService svc = ServiceFactory.GetService<IOptRuleService>();
            if (svc == null) { return null; }
            RegParam param = new RegParam();
            param.isAll = false;
            param.isDefRes = false;
            param.IsInherit = false;
            // OpType Function is set for the single function being granted; the flags start false and
            // callers may overwrite them.
            param.funcs.Add(new OptParam { ID = r.FunctionId, OptFullCode = r.FullCode, OpType = (long)OptType.Function });
            // A new OguParams is built from the caller's values, so the registration does not hold
            // the caller's object.
            param.Ogus.Add(new OguParams { OguFullCode = OGU.OguFullCode, OguID = OGU.OguID, OguType = OGU.OguType });
            return param;
        }

        [Generated]
        protected override bool AccreditWithMaxRange(OguParams OGU, string FnFullCode)
        {
            // Registers the grant and applies it in one call. Setting isAll grants the whole range
            // instead of a restricted one.
            IOptRuleService svc = ServiceFactory.GetService<IOptRuleService>();
            var param = BuildRegParam(OGU, FnFullCode);
            if (param == null) { return false; }
            param.isAll = true;
            param.isDefRes = false;
            param.IsInherit = false;
            var rst = svc.RegAndAccredit(param);
            // Success means RegAndAccredit returned at least one item.
            if (rst != null && rst.Count() > 0)
            {
                return true;
            }
            return false;
        }

        private static Filter BuildOpRuleFilter(OguParams Ogu, string FnFullCode)
        {
            // Finds the rules for one function code and one org unit. It is used by the ban, range
            // and removal methods.
            Filter f = Filter.Equal("OptFullCode", FnFullCode);
            // The org unit type is cast to OguType. Any value outside user, department, role and
            // role group throws INVALID_PARAMS rather than matching every unit.
            switch ((OguType)Ogu.OguType)
            {
                case OguType.User:
                    f = f & Filter.Equal("User", Ogu.OguID); break;
                case OguType.Dept:
                    f = f & Filter.Equal("Dept", Ogu.OguID); break;
                case OguType.Role:
                    f = f & Filter.Equal("Role", Ogu.OguID); break;
                case OguType.RoleGroup:
                    f = f & Filter.Equal("RoleGroup", Ogu.OguID); break;
                default:
                    throw new AuthBizException(AuthBizException.INVALID_PARAMS);
            }
            return f;
        }

        [Generated]
        protected override bool BanAuthority(OguParams Ogu, string FnFullCode)
        {
            // Suspends every rule that links this org unit to the function, so the query methods
            // above skip them.
            IOptRuleService svc = ServiceFactory.GetService<IOptRuleService>();
            Filter f = BuildOpRuleFilter(Ogu, FnFullCode);
            IList<OptRule> rules = svc.GetEntityList(new Criteria { Filter = f });
            if (rules == null || rules.Count <= 0) { return false; }
            // The second argument marks the rules as suspended.
            var ret = svc.BatchSuspendRule(rules.Select(item => item.RuleId).ToArray(), true);
            // A return of 0 from BatchSuspendRule is taken as success. No matching rule gives
            // false before the call.
            return ret == 0;
        }

        [Generated]
        protected override bool AccreditFn(OguParams OGU, string FnFullCode)
        {
            // BuildRegParam returns null when the function or rule service is not found.
            var param = BuildRegParam(OGU, FnFullCode);
            if (param == null) { return false; }
            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            // Registers the rule without setting a range; the flags keep the false defaults from
            // BuildRegParam.
            RegRuleRetVal ret = OptruleSvr.RegRules(param);
            // A null result or an empty RuleIDs list means no rule was created.
            if (ret == null || ret.RuleIDs.Count <= 0) { return false; }
            return true;
        }

        [Generated]
        protected override bool AccreditWithRangeOfNumberType(OguParams OGU, string FnFullCode, LongRange Range)
        {
            //首先查询基本条件是否满足
            Filter f = BuildOpRuleFilter(OGU, FnFullCode);

            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            // The rule for this unit and function must already exist, for example from AccreditFn;
            // a range cannot be set on a grant that was never made.
            IList<OptRule> rules = OptruleSvr.GetEntityList(new Criteria { Filter = f });
            if (rules == null || rules.Count <= 0) { return false; }
            IQueryService QueryRegruleSvr = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryService;
            if (QueryRegruleSvr == null) { return false; }
            // Only the first rule's query row is read, to learn the adapter type of the function's
            // resource.
            var RegRule = QueryRegruleSvr.GetEntity(rules.First().RuleId) as OptRuleQuery;
            if (RegRule == null) { return false; }
            // The range is applied only when the resource uses the number adapter; any other
            // adapter returns false without writing.
            if (RegRule.Resource_AdapterType != "#NumAdapter") { return false; }
            // The range is stored as JSON, and is read back by _GetPermissionRangeOfNumberType. It
            // is written to every matching rule, not just the first.
            var isok = OptruleSvr.BatchValueAccredit(rules.Select(item => item.RuleId).ToArray(), JsonSerializer.ToJsonString(Range), string.Empty, false, false, false, false, 2);
            return isok;
        }

        [Generated]
        protected override bool AccreditWithRangeOfDateType(OguParams OGU, string FnFullCode, DateRange Range)
        {
            Filter f = BuildOpRuleFilter(OGU, FnFullCode);

            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            IList<OptRule> rules = OptruleSvr.GetEntityList(new Criteria { Filter = f });
            if (rules == null || rules.Count <= 0) { return false; }
            IQueryService QueryRegruleSvr = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryService;
            if (QueryRegruleSvr == null) { return false; }
            var RegRule = QueryRegruleSvr.GetEntity(rules.First().RuleId) as OptRuleQuery;
            if (RegRule == null) { return false; }
            // The date variant requires the #DateTimeAdapter resource and passes 1 as the last
            // argument where the number variant passes 2.
            if (RegRule.Resource_AdapterType != "#DateTimeAdapter") { return false; }
            var isok = OptruleSvr.BatchValueAccredit(rules.Select(item => item.RuleId).ToArray(), JsonSerializer.ToJsonString(Range), string.Empty, false, false, false, false, 1);
            return isok;
        }

        [Generated]
        protected override bool AccreditWithRangeOfOrgType(OguParams OGU, string FnFullCode, OptRuleDetail[] Params)
        {
            // Sets the list of allowed org objects on the existing rules. The resource must use
            // the adapter typed exactly "OrgAdapter", with no leading #.
            Filter f = BuildOpRuleFilter(OGU, FnFullCode);

            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            IList<OptRule> rules = OptruleSvr.GetEntityList(new Criteria { Filter = f });
            if (rules == null || rules.Count <= 0) { return false; }
            IQueryService QueryRegruleSvr = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryService;
            if (QueryRegruleSvr == null) { return false; }
            var RegRule = QueryRegruleSvr.GetEntity(rules.First().RuleId) as OptRuleQuery;
            if (RegRule == null) { return false; }
            if (RegRule.Resource_AdapterType != "OrgAdapter") { return false; }
            // The adapter type and description are copied from the rule's resource, so the batch
            // call knows how to read the detail rows.
            AccreditInfo info = new AccreditInfo
            {
                Adapter = new AdapterPoco
                {
                    Descript = RegRule.Resource_Descript,
                    Type = RegRule.Resource_AdapterType
                },
                IsAll = false,
                IsDefRes = false,
                IsInherit = true,
                IsSetResRange = false,
                RuleData = string.Empty,
                RuleXml = string.Empty
            };
            // All matching rule ids share the same detail rows passed in Params.
            foreach (var rule in rules) { info.IDs.Add(rule.RuleId); }
            var isok = OptruleSvr.BatchAccredit(info, Params);
            return isok;
        }

        [Generated]
        protected override bool AccreditWithRangeOfInstance(OguParams OGU, string FnFullCode, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Params)
        {
            Filter f = BuildOpRuleFilter(OGU, FnFullCode);

            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            IList<OptRule> rules = OptruleSvr.GetEntityList(new Criteria { Filter = f });
            if (rules == null || rules.Count <= 0) { return false; }
            IQueryService QueryRegruleSvr = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryService;
            if (QueryRegruleSvr == null) { return false; }
            var RegRule = QueryRegruleSvr.GetEntity(rules.First().RuleId) as OptRuleQuery;
            if (RegRule == null) { return false; }
            // Same flow as the org variant, but the resource must use "EntityAdapter" and Params
            // name entity instances.
            if (RegRule.Resource_AdapterType != "EntityAdapter") { return false; }
            AccreditInfo info = new AccreditInfo
            {
                Adapter = new AdapterPoco
                {
                    Descript = RegRule.Resource_Descript,
                    Type = RegRule.Resource_AdapterType
                },
                IsAll = false,
                IsDefRes = false,
                IsInherit = true,
                IsSetResRange = false,
                RuleData = string.Empty,
                RuleXml = string.Empty
            };
            foreach (var rule in rules) { info.IDs.Add(rule.RuleId); }
            var isok = OptruleSvr.BatchAccredit(info, Params);
            return isok;
        }

        [Generated]
        protected override bool AccreditWithRangeOfExpression_UnStable(OguParams OGU, string FnFullCode, string Expression)
        {
            Filter f = BuildOpRuleFilter(OGU, FnFullCode);

            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            IList<OptRule> rules = OptruleSvr.GetEntityList(new Criteria { Filter = f });
            if (rules == null || rules.Count <= 0) { return false; }
            IQueryService QueryRegruleSvr = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryService;
            if (QueryRegruleSvr == null) { return false; }
            var RegRule = QueryRegruleSvr.GetEntity(rules.First().RuleId) as OptRuleQuery;
            if (RegRule == null) { return false; }
            // An expression is a condition on the fields of an entity, so it needs an entity
            // adapter resource; it is stored as the rules' RuleData with no detail rows.
            if (RegRule.Resource_AdapterType != "EntityAdapter") { return false; }
            AccreditInfo info = new AccreditInfo
            {
                Adapter = new AdapterPoco
                {
                    Descript = RegRule.Resource_Descript,
                    Type = RegRule.Resource_AdapterType
                },
                IsAll = false,
                IsDefRes = false,
                IsInherit = true,
                IsSetResRange = false,
                RuleData = Expression ?? string.Empty,
                RuleXml = string.Empty
            };
            // The fields of the expression belong to the resource's entity type.
            if (!string.IsNullOrEmpty(RegRule.Resource_Descript))
            {
                // The description is parsed as an EntityDescript to get its TypeName. When it is
                // empty, TypeName is left unset.
                info.TypeName = JsonSerializer.ToObject<EntityDescript>(new EntityDescript(), RegRule.Resource_Descript).TypeName;
            }
            foreach (var rule in rules) { info.IDs.Add(rule.RuleId); }
            // An empty detail array is passed, so only RuleData carries the restriction.
            var isok = OptruleSvr.BatchAccredit(info, new OptRuleDetail[0]);
            return isok;
        }

        [Generated]
        protected override bool RemoveFnAuthority(OguParams OGU, string FnFullCode)
        {
            // Deletes the whole grant, not just its range.
            Filter f = BuildOpRuleFilter(OGU, FnFullCode);
            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            IList<OptRule> rules = OptruleSvr.GetEntityList(new Criteria { Filter = f });
            // Exactly one rule must match. Zero or several matches return false and delete
            // nothing.
            if (rules == null || rules.Count != 1) { return false; }
            var ret = OptruleSvr.BatchDelRule(new long[] { rules.First().RuleId });
            return ret > 0;
        }

        [Generated]
        protected override bool RemoveAuthorisedRange(OguParams OGU, string FnFullCode, OptRuleDetail[] Params)
        {
            // Rewrites the single matching rule with its current details minus those in Params.
            // The other settings come from the rule's query row.
            Filter f = BuildOpRuleFilter(OGU, FnFullCode);
            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            IQueryEntityService QueryRegruleSvr = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryEntityService;
            IList<OptRule> rules = OptruleSvr.GetEntityList(new Criteria { Filter = f });
            if (rules == null || rules.Count != 1) { return false; }
            var Rule = rules.First();
            // EqualCmp decides which details count as equal. Existing {A, B, C} minus Params {B}
            // leaves {A, C}, and Except also drops duplicates.
            var NewDetailArray = Rule.OptRuleDetails.Except(Params, new VALRELIO.Auth.Biz.Fn.Per.Services.EqualCmp());
            // The query row is fetched by the rule id as a string, to read the resource adapter
            // and the current IsAll, DefaultRes, Inherit and RuleData.
            var RegRule = QueryRegruleSvr.GetEntityByIdString(Rule.RuleId.ToString()) as OptRuleQuery;
            if (RegRule == null) { return false; }
            // Everything except the detail list is carried over unchanged, so removing instances
            // keeps any stored range or expression.
            AccreditInfo info = new AccreditInfo
            {
                Adapter = new AdapterPoco
                {
                    Descript = RegRule.Resource_Descript,
                    Type = RegRule.Resource_AdapterType
                },
                IsAll = RegRule.IsAll,
                IsDefRes = RegRule.DefaultRes,
                IsInherit = RegRule.Inherit,
                IsSetResRange = false,
                RuleData = RegRule.RuleData,
                RuleXml = string.Empty
            };
            info.IDs.Add(Rule.RuleId);
            // SingleAccredit writes only the remaining details, given as an array.
            var isok = OptruleSvr.SingleAccredit(info, NewDetailArray.ToArray());
            return isok;
        }

        [Generated]
        protected override bool ClearAuthorisedRange(OguParams OGU, string FnFullCode)
        {
            // Like RemoveAuthorisedRange, this needs exactly one matching rule and keeps the
            // rule's flags.
            Filter f = BuildOpRuleFilter(OGU, FnFullCode);
            IOptRuleService OptruleSvr = ServiceFactory.GetService<IOptRuleService>();
            IQueryEntityService QueryRegruleSvr = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryEntityService;
            IList<OptRule> rules = OptruleSvr.GetEntityList(new Criteria { Filter = f });
            if (rules == null || rules.Count != 1) { return false; }
            var Rule = rules.First();
            var RegRule = QueryRegruleSvr.GetEntityByIdString(Rule.RuleId.ToString()) as OptRuleQuery;
            if (RegRule == null) { return false; }
            // RuleData is set to an empty string here, so a stored number, date or expression
            // range is dropped along with the details.
            AccreditInfo info = new AccreditInfo
            {
                Adapter = new AdapterPoco
                {
                    Descript = RegRule.Resource_Descript,
                    Type = RegRule.Resource_AdapterType
                },
                IsAll = RegRule.IsAll,
                IsDefRes = RegRule.DefaultRes,
                IsInherit = RegRule.Inherit,
                IsSetResRange = false,
                RuleData = string.Empty,
                RuleXml = string.Empty
            };
            info.IDs.Add(Rule.RuleId);
            // A null detail list is passed to SingleAccredit, which this method relies on to leave
            // the rule with no detail rows.
            var isok = OptruleSvr.SingleAccredit(info, null);
            return isok;
        }

        #endregion

        #endregion

        #region 登录认证

        protected override bool HasPermission(string FnFullCode)
        {
            // The user comes from the current session context, not from a parameter.
            string userid = DataContextManager.SessionContext.UserID;
            // The function full code is used as an auth name, so it must contain a dot and name an
            // existing form, or GetBizCmpDataSource throws.
            string bizDataSource = GetBizCmpDataSource(FnFullCode);
            // A new AuthOptService is created on each call, bound to the data source of the form's
            // master entity.
            AuthOptService perSrvice = new AuthOptService(bizDataSource);
            return perSrvice.GetUserOptPermission(userid, FnFullCode);
        }

        #endregion
    }
}
