/*
 * Stores and queries operation permission rules, each tying one org object (department, user, role
 * or role group) to one operation (function, function group, module or template). Registration
 * builds one rule per org–operation pair and works through them in batches of ten. Each batch is
 * sorted into new rules and stored matches, then logged, given default templates and announced by
 * an asynchronous event. RegAndAccredit then fills in the access scope through SingleAccredit or
 * BatchAccredit, and both of those end in InnerSingleAccredit. Paged queries combine several
 * filter builders with the current user's dispense range, fetch one page of rule IDs through named
 * SQL and reload the full rows. Inserts and template saves share one static facade instance, while
 * field updates and deletes go through EntityServiceUtils keyed on RuleId.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.Caching;
using System.Xml;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Utils;
using VALRELIO.Auth.Biz.Fn.Services;
using VALRELIO.Auth.Biz.Interface;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Services;
using VALRELIO.Auth.Service;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Services.Common.Entities;
using VALRELIO.Services.Identification;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Event.Engine;
using VALRELIO.Runtime.Core.Loaders;
using System.Text;

namespace VALRELIO.Auth.Biz.Fn.Per.Services
{
    /// <summary>
    /// 默认实现类
    /// </summary>
    [Business("VALRELIO.Auth.Biz.Fn.Per.OptRule", MetadataRuntimeType.Entity)]
    public  class  OptRuleService:AbstractOptRuleService
    {
        #region 属性

        /// <summary>
        /// Shared by all instances of the service: InsertEntityList stores new rules and new
        /// details through it, and SetDefaultTemplate saves template assignments through its
        /// SaveChanges.
        /// </summary>
        private static readonly IFrameworkFacadeService target=new FrameworkFacadeService();
        private static readonly EqualCmp cmp = new EqualCmp();
        /// <summary>
        /// Permission code that AuditPermit checks for the calling user before any rule may be
        /// marked audited.
        /// </summary>
        private static readonly string auditPer = "VALRELIO.Auth.Biz.NewFuncPerManage.AuditPermit";

        #endregion

        #region 方法定义
        /// <summary>
        /// 为批量单授权已存在的授权规则设置内容
        /// </summary>
        /// <param name="info">规则信息</param>
        /// <param name="details">访问范围</param>
        /// <returns></returns>
        private bool InnerSingleAccredit(AccreditInfo info, List<OptRuleDetail> details)
        {  
            // Loads the stored rule for the first ID, so info.IDs must hold at least one ID. That
            // rule's RuleId becomes the owner of every detail written below.
            var entity = this.GetEntity(info.IDs.First());

            List<OptRuleDetail> detailsList = new List<OptRuleDetail>();
            //1、准备参数访问范围信息
            detailsList.AddRange(details);
            // The detail objects are the caller's own, so OptRule and ContainType are set on them
            // in place, and a null ContainType becomes an empty string before insert. The delete
            // that follows removes every detail the rule already had, so the details inserted at
            // the end replace the old ones rather than add to them.
            detailsList.ForEach(item =>
            {
                item.OptRule = new OptRule() { RuleId = entity.RuleId };
                item.ContainType = item.ContainType ?? string.Empty;
            });
            //删除关联的访问范围
            EntityServiceUtils.DeleteEntity(DataSourceName, "VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail", Condition.Equal("OptRule", entity.RuleId));
            //2、准备参数规则状态信息
            //规则状态 
            //-1 规则正常
            //0 规则失效(无可用的访问范围)
            //1 被跳过(资源已被删除)
            //2 被跳过(操作已被删除，规则的可视元数据将被清空)
            //3 可视元数据无效(操作仍在，可视元数据仍可用)
            int status = 1;
            string authorizedStr = string.Empty;
            List<LimiteExpression> listExp = new List<LimiteExpression>();
            // Expressions come only from RuleData, so an empty RuleData leaves listExp empty, and
            // the status test and JSON test below treat it as absent.
            if (!string.IsNullOrEmpty(info.RuleData))
            {
                //解析约束信息至LimiteExpression对象
                listExp.AddRange(LimiteExpressionUtil.BuildExp(info.RuleData));
            }
            if (listExp.Count <= 0 && !info.IsAll && info.TemplateID <= 0
                && string.IsNullOrEmpty(info.VisibleMeta) && detailsList.Count() <= 0)
            {
                // Status 0 is written only when nothing grants anything: no parsed expressions,
                // IsAll false, no template, no visible metadata and no details. For example, an
                // empty RuleData, IsAll false, TemplateID 0, an empty VisibleMeta and no details
                // give status 0 and leave authorizedStr empty; any one of them present keeps
                // status 1.
                status = 0;
            }
            else
            {
                // TransToXml is given the rule info and the details, and only the InnerXml string
                // of its result is kept for the JSON step below.
                authorizedStr = LimiteExpressionUtil.TransToXml(info, detailsList.ToArray()).InnerXml;
            }
            string AuthorizeInfoJsonString = string.Empty;
            // The JSON is built only when there are expressions or details. With IsAll true and
            // nothing else, status stays 1 but OptRuleXml is written as an empty string.
            if (listExp.Count > 0 || detailsList.Count() > 0)
            {
                //授权信息;
                AuthorizeInfoJsonString = AuthorizeInfo.GetAuthorizeInfoJsonString(authorizedStr);
            }
            //2、准备参数统一数据
            Dictionary<string, object> dic = new Dictionary<string, object>();
            // Every key added here is written by UpdateEntity, so a missing RuleData or
            // VisibleMeta overwrites the stored value with an empty string.
            dic.Add("OptRuleXml", AuthorizeInfoJsonString);
            dic.Add("RuleData", info.RuleData ?? string.Empty);
            dic.Add("IsAll", info.IsAll);
            dic.Add("DefaultRes", info.IsDefRes);
            dic.Add("Inherit", info.IsInherit);
            // LastModifyTime uses the local clock at the moment of the call.
            dic.Add("LastModifyTime", DateTime.Now);
            dic.Add("VisibleMetadata", info.VisibleMeta ?? string.Empty);
            dic.Add("Status", status);
            dic.Add("Suspend", false);
            // When NeedAccredit returns true, the rule is stored unaudited and stays that way
            // until AuditPermit sets IsAudited to true.
            dic.Add("IsAudited", !AuthServiceUtil.NeedAccredit());
            if (info.TemplateID > 0)
            {
                dic.Add("Template", info.TemplateID);
            }
            else
            {
                // A TemplateID of zero or less writes null, which clears any template the rule
                // had.
                dic.Add("Template", null);
            }
            //3、update      
            EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, dic, Condition.Equal("RuleId", info.IDs.First()));
            //4、insert
            if (detailsList.Count > 0)
            {
                // Details are inserted only after the rule update, into the space left by the
                // delete done earlier, so each rule ends with exactly the supplied set.
                target.InsertEntityList(detailsList.ToArray());
            }


            // Returns true on every path that finishes; failures surface only as exceptions from
            // the calls above.
            return true;
        }

        /// <summary>
        /// 构建Rule组件Poco
        /// </summary>
        /// <param name="info"></param>
        /// <param name="details"></param>
        /// <returns></returns>
        private static List<OptRuleDetail> BuildDetails(AccreditInfo info,OptRuleDetail[] details)
        {
            // Makes one clone of each detail per rule ID, so two IDs and three details give six
            // items. Each clone gets that rule as owner and ID 0, so it is stored as a new row.
            List<OptRuleDetail> list=new List<OptRuleDetail>();
            for (int i = 0; i < info.IDs.Count; i++)
                {
                    // A null details array gives an empty list.
                    for (int j = 0; details != null && j < details.Length; j++)
                    {
                        OptRuleDetail item = details[j].Clone() as OptRuleDetail;
                        // A clone that is not an OptRuleDetail is skipped.
                        if (item == null) continue;
                        item.OptRule = new OptRule() { RuleId = info.IDs[i] };
                        item.ID = 0;
                        list.Add(item);
                    }
                }
            return list;
        }

        /// <summary>
        /// 根据授权信息获取规则关联的资源
        /// </summary>
        /// <param name="info"></param>
        /// <returns></returns>
        private List<DataResource> GetResourcesByAccreditInfo(AccreditInfo info)
        {
            // Returns null when the query service or its result list is missing; otherwise returns
            // the resources referenced by all rule IDs in info.
            List<DataResource> resources = new List<DataResource>();
            IQueryEntityService queryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryEntityService;
            if (queryService == null)
            {
                return null;
            }
            // The result is cast with as, so a list of any other type is treated like a missing
            // result.
            List<OptRuleQuery> rules = queryService.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", info.IDs.ToArray()))) as List<OptRuleQuery>;
            if (rules == null)
            {
                return null;
            }
            // Both ResourceId and GroupResourceId of each rule are collected and duplicates
            // removed; the values are not filtered by sign here.
            long[] resourceIds = rules.Select(item => item.ResourceId).Concat(rules.Select(item => item.GroupResourceId)).Distinct().ToArray();
            resources.AddRange(ServiceFactory.GetService<IDataResourceService>().GetEntityList(new Criteria().SetFilter(Filter.In("ResourceId", resourceIds))));
            return resources;
        }

        /// <summary>
        /// 构建资源过滤条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static Filter BuildResFilter(FuncPerCondition condition)
        {
            // Matches a rule when either its group's resource full code or its own resource full
            // code is Like the given module code.
            return Filter.Like("GrpResFullCode", condition.ResModuleFullCode) | Filter.Like("ResourceFullCode", condition.ResModuleFullCode);
        }

        /// <summary>
        /// 构建操作过滤条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static Filter BuildFuncFilter(FuncPerCondition condition)
        {
            // IsNotNull on RuleId is the neutral starting term that the cases below narrow; an
            // unlisted FuncModuleType leaves only this term.
            Filter result = Filter.IsNotNull("RuleId");
            switch (condition.FuncModuleType)
            {
                case (int)OptType.Group:
                    // Group and Function are matched by exact ID, on the group ID column and the
                    // function ID column respectively.
                    result &= Filter.Equal("FnGroup_Id", condition.FuncModuleID);
                    break;
                case (int)OptType.Function:
                    result &= Filter.Equal("FunctionId", condition.FuncModuleID);
                    break;
                case (int)OptType.Module:
                    // For the module type a trailing dot is added before matching function and
                    // group codes, while OptFullCode is matched with the bare code. With
                    // FuncModuleFullCode "A.B", the first two use "A.B." and the last uses "A.B".
                    string fullCode = string.Format("{0}.", condition.FuncModuleFullCode);
                    result &= Filter.Like("FunctionsFullCode", fullCode);
                    result |= Filter.Like("FnGroup_Code", fullCode);
                    result |= Filter.Like("OptFullCode", condition.FuncModuleFullCode);
                    break;
            }
            return result;
        }

        /// <summary>
        /// 构建组织对象过滤条件
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        private static Filter BuildOrgFilter(FuncPerCondition condition)
        {
            // Starts from a term that matches every rule; each OguType branch then ANDs on its own
            // conditions, and an OrgType not listed adds nothing.
            Filter result = Filter.IsNotNull("RuleId");
            // 行政单位
            if (condition.OrgType == (int)OguType.Dept)
            {
                // An exact department ID is used only when children are excluded and OrgID is
                // positive. Otherwise the full-code terms below apply, and with no full code
                // either, any rule held by a department or by a user matches.
                if (!condition.ContainChild && condition.OrgID > 0)
                {
                    result &= Filter.Equal("Dept_DeptId", condition.OrgID);
                }
                else if (!string.IsNullOrEmpty(condition.OrgFullCode))
                {
                    result &= Filter.Like("Dept_FullDeptId", string.Format(condition.OrgFullCode, "/")) |
                              Filter.Like("FullDeptId", string.Format(condition.OrgFullCode, "/")) |
                              Filter.Equal("Dept_FullDeptId", condition.OrgFullCode) |
                              Filter.Equal("FullDeptId", condition.OrgFullCode);
                }
                else
                {
                    result &= Filter.IsNotNull("Dept_DeptId") | Filter.IsNotNull("UserRel_OrgUser_UserId");
                }
            }
            // 用户
            if (condition.OrgType == (int)OguType.User)
            {
                // Users and roles are always matched by exact ID; ContainChild has no effect on
                // them.
                result &= Filter.Equal("UserRel_OrgUser_UserId", condition.OrgID);
            }
            // 角色
            if (condition.OrgType == (int)OguType.Role)
            {
                result &= Filter.Equal("Role_RoleId", condition.OrgID);
            }
            // 角色组
            if (condition.OrgType == (int)OguType.RoleGroup)
            {
                // Role groups follow the same three-way choice as departments: exact ID, then full
                // code, then any rule held by a role group or a role.
                if (!condition.ContainChild && condition.OrgID > 0)
                {
                    result &= Filter.Equal("RoleGroup_RoleGroupId", condition.OrgID);
                }
                else if (!string.IsNullOrEmpty(condition.OrgFullCode))
                {
                    result &= Filter.Like("RoleGroup_FullRoleGroupId", string.Format(condition.OrgFullCode, "/")) |
                              Filter.Like("FullRoleGroupId", string.Format(condition.OrgFullCode, "/")) |
                              Filter.Equal("RoleGroup_FullRoleGroupId", condition.OrgFullCode) |
                              Filter.Equal("FullRoleGroupId", condition.OrgFullCode);
                }
                else
                {
                    result &= Filter.IsNotNull("RoleGroup_RoleGroupId") | Filter.IsNotNull("Role_RoleId");
                }
            }
            return result;
        }

        /// <summary>
        /// 构建规则组件
        /// </summary>
        /// <param name="ogus"></param>
        /// <param name="OguProcesser"></param>
        /// <param name="funcs"></param>
        /// <param name="OpProcesser"></param>
        /// <param name="isAll"></param>
        /// <param name="isDefRes"></param>
        /// <param name="IsInherit"></param>
        /// <returns></returns>
        private static IEnumerable<OptRule> BuildRule(IEnumerable<OguParams> ogus, IEnumerable<IOguProcesser> OguProcesser, IEnumerable<OptParam> funcs, IEnumerable<IOpProcesser> OpProcesser, bool isAll, bool isDefRes, bool IsInherit)
        {
            // Builds the cross product of org objects and operations, so two org objects and three
            // operations give six rules. Each rule is new, with RuleId 0 and Status -1, and all
            // share the same IsAll, DefaultRes and Inherit flags.
            var ruleList = new List<OptRule>();
            foreach (OguParams oguParam in ogus)
            {
                foreach (OptParam optParam in funcs)
                {
                    //1、获取参数oguType与oguID
                    var oguID = oguParam.OguID;
                    var oguType = oguParam.OguType;
                    OptRule rule = new OptRule();
                    //2、获取参数optType与optFullCode
                    switch ((OptType)optParam.OpType)
                    {
                        case OptType.Function:
                            rule.Functions = new Functions { FunctionId = optParam.ID };
                            rule.OptType = (int)OptType.Function;
                            rule.OptFullCode = optParam.OptFullCode;
                            break;
                        case OptType.Group:
                            rule.FnGroup = new FnGroup { Id = optParam.ID };
                            rule.OptType = (int)OptType.Group;
                            rule.OptFullCode = optParam.OptFullCode;
                            break;
                        case OptType.Module:
                            // Module rules get no reference object and are identified only by
                            // OptFullCode.
                            rule.OptType = (int)OptType.Module;
                            rule.OptFullCode = optParam.OptFullCode;
                            break;
                        default:
                            switch ((OptType)optParam.OpType)
                            {
                                case OptType.FnTemplate:
                                    rule.Template = new Template { TemplateId = optParam.ID };
                                    rule.OptType = (int)OptType.FnTemplate;
                                    rule.OptFullCode = optParam.OptFullCode;
                                    break;
                                default:
                                    rule.Functions = new Functions { FunctionId = optParam.ID };
                                    rule.OptFullCode = optParam.OptFullCode;
                                    rule.OptType = (int)OptType.Function;
                                    break;
                            }
                            
                            break;
                    }

                    //3、构建返回值
                    rule.IsAll = isAll;
                    rule.Suspend = false;
                    rule.DefaultRes = isDefRes;
                    rule.ObjectId = oguID;
                    rule.ObjectType = oguType;
                    rule.Inherit = IsInherit;
                    rule.Status = -1;
                    rule.RuleId = 0;

                    // Only the four known org types get a reference object; any other type still
                    // keeps ObjectId and ObjectType.
                    switch (oguType)
                    {
                        case (int)OguType.Dept:
                            rule.Dept = new Dept { DeptId = oguID };
                            break;
                        case (int)OguType.User:
                            rule.User = new User { UserId = oguID };
                            break;
                        case (int)OguType.Role:
                            rule.Role = new Role { RoleId = oguID };
                            break;
                        case (int)OguType.RoleGroup:
                            rule.RoleGroup = new RoleGroup { RoleGroupId = oguID };
                            break;
                    }
                    // The hooks of this org kind and of this operation kind get each rule before it is stored.
                    foreach (var hook in OguProcesser.Where(p => (int)p.OguType == oguType)) hook.ProcessOp(rule);
                    foreach (var hook in OpProcesser.Where(p => (int)p.OpType == rule.OptType)) hook.ProcessOp(rule);
                    ruleList.Add(rule);
                }
            }
            // Nothing is stored here; RegRules persists the list.
            return ruleList;
        }

        /// <summary>
        /// 处理添加与更新列表
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private OptUpIst ProcessList(IEnumerable<OptRule> list)
        {
            // Splits built rules into two lists: those with no stored match, returned as they are
            // for insert, and the stored rules that do match, returned for update. Two rules match
            // when ObjectId, ObjectType, OptFullCode and OptType are all equal.
            OptUpIst result = new OptUpIst();
            result.Insert = new List<OptRule>();
            result.Update = new List<OptRule>();

            // One equality filter per built rule, all ORed together, so a single query fetches
            // every candidate match.
            Filter[] filters = list.Select(item => Filter.Equal("ObjectId", item.ObjectId) & Filter.Equal("ObjectType", item.ObjectType) & Filter.Equal("OptFullCode", item.OptFullCode) & Filter.Equal("OptType", item.OptType)).ToArray();
            Filter ruleFilter = Filter.Group(GroupFilterType.Or, filters);
            IQueryEntityService minQueryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleMinQuery") as IQueryEntityService;
            if (minQueryService == null)
            {
                // Without the minimal query service, or without a list result, both lists come
                // back empty and RegRules inserts nothing.
                return result;
            }
            var querylist = minQueryService.GetEntityList(new Criteria().SetFilter(ruleFilter)) as List<OptRuleMinQuery>;
            if (querylist == null)
            {
                return result;
            }
            // Re-checks the fetched rows in memory against the four key fields before loading them
            // in full.
            var existing = querylist.Where(item => list.Any(q => q.ObjectId == item.ObjectId && q.ObjectType == item.ObjectType && q.OptFullCode == item.OptFullCode && q.OptType == item.OptType));
            List<OptRule> updlist = new List<OptRule>();
            if (existing.Count() > 0)
            {
                // Update holds the full stored entities loaded by RuleId, not the built rules, so
                // the caller's new flags are not copied onto them here.
                updlist.AddRange(this.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", existing.Select(item => item.RuleId).ToArray()))));
            }
            // A built rule is inserted only if no stored row shares its four key fields. Two
            // identical built rules are not merged with each other.
            var newRules = list.Where(item => !querylist.Any(q => q.ObjectId == item.ObjectId && q.ObjectType == item.ObjectType && q.OptFullCode == item.OptFullCode && q.OptType == item.OptType));
            result.Update.AddRange(updlist);
            result.Insert.AddRange(newRules);
            return result;
        }
        /// <summary>
        /// 为Poco设置OptName,ObjName,ObjType属性
        /// </summary>
        /// <param name="result"></param>
        private static void BuildObjType(List<OptRuleQuery> result)
        {
            // The org type comes from the first positive ID, checked in the order department,
            // user, role; a row with none of these is labelled a role group. OptName is set only
            // for function, group and module rules, so template rules keep whatever OptName they
            // had.
            result.ForEach(item =>
                               {
                                   if (item.Dept_DeptId > 0)
                                   {
                                       item.ObjectType = (int)OguType.Dept;
                                       item.ObjName = item.Dept_Name;
                                   }
                                   else if (item.UserRel_OrgUser_UserId > 0)
                                   {
                                       item.ObjectType = (int)OguType.User;
                                       item.ObjName = item.UserRel_OrgUser_Name;
                                   }
                                   else if (item.Role_RoleId > 0)
                                   {
                                       item.ObjectType = (int)OguType.Role;
                                       item.ObjName = item.Role_Name;
                                   }
                                   else
                                   {
                                       item.ObjectType = (int)OguType.RoleGroup;
                                       item.ObjName = item.RoleGroup_Name;
                                   }
                                   if (item.OptType == (int)OptType.Function)
                                       item.OptName = item.FuncDisplayName;
                                   else if (item.OptType == (int)OptType.Group)
                                       item.OptName = item.FnGroup_Name;
                                   else if (item.OptType == (int)OptType.Module)
                                       item.OptName = item.ModuleTree_Name;
                               });
        }

        /// <summary>
        /// 得到分声明信息
        /// </summary>
        /// <returns></returns>
        private Filter GetDispenseFilter()
        {
            // Starts from always-true and ANDs on one OR group for the org range and one for the
            // operation range. Each group is added only when the current dispense range for it is
            // not unrestricted.
            Filter result = Filter.AlwaysTrue();
            List<Filter> OrgFilter = new List<Filter>();
            List<Filter> OptFilter = new List<Filter>();
            IDispenseRuleService service = ServiceFactory.GetService<IDispenseRuleService>();
            DispenseRange range = service.GetCurrentDispense();
            if (!range.DisObjectAll)
            {
                // 1.1行政单位
                range.OrgRangeList.Where(item => item.ObjType == (int)OguType.Dept).ToList().ForEach(item =>
                                                                                         {
                                                                                             OrgFilter.Add(
                                                                                                 Filter.Like(
                                                                                                     "Dept_FullDeptId",
                                                                                                     item.FullId) |
                                                                                                 Filter.Like(
                                                                                                     "FullDeptId",
                                                                                                     item.FullId));
                                                                                         });
                // 1.2用户
                range.OrgRangeList.Where(item => item.ObjType == (int)OguType.User).ToList().ForEach(item =>
                                                                                         {
                                                                                             OrgFilter.Add(
                                                                                                 Filter.Equal(
                                                                                                     "UserRel_OrgUser_UserId",
                                                                                                     item.Id));
                                                                                         });
                // 1.3角色
                range.OrgRangeList.Where(item => item.ObjType == (int)OguType.Role).ToList().ForEach(item =>
                                                                                         {
                                                                                             OrgFilter.Add(
                                                                                                 Filter.Equal(
                                                                                                     "Role_RoleId",
                                                                                                     item.Id));
                                                                                         });
                // 1.4角色组
                range.OrgRangeList.Where(item => item.ObjType == (int)OguType.RoleGroup).ToList().ForEach(item =>
                                                                                         {
                                                                                             OrgFilter.Add(
                                                                                                 Filter.Like(
                                                                                                     "RoleGroup_FullRoleGroupId",
                                                                                                     item.FullId) |
                                                                                                 Filter.Like(
                                                                                                     "FullRoleGroupId",
                                                                                                     item.FullId));
                                                                                         });
                result &= Filter.Group(GroupFilterType.Or, OrgFilter.ToArray());
            }
            if (!range.DisOptAll)
            {
                // 2.1菜单
                range.OptRangeList.ToList().ForEach(item =>
                                                        {
                                                            OptFilter.Add(
                                                                Filter.Like("FunctionsFullCode", item.FullCode));
                                                        });
                // 2.2菜单组
                range.OptRangeList.ToList().ForEach(item =>
                                                        {
                                                            OptFilter.Add(Filter.Like("FnGroup_Code", item.FullCode));
                                                        });
                // 2.3模块
                range.OptRangeList.ToList().ForEach(item =>
                                                        {
                                                            OptFilter.Add(Filter.Like("OptFullCode", item.FullCode));
                                                        });
                result &= Filter.Group(GroupFilterType.Or, OptFilter.ToArray());
            }
            return result;
        }

        /// <summary>
        /// 写入操作日志
        /// </summary>
        /// <param name="rules"></param>
        /// <param name="logType"></param>
        /// <returns></returns>
        private long[] WriteOptLog(IEnumerable<OptRule> rules, OptLogType logType)
        {
            // Returns the IDs from WriteLog, though every caller in this class ignores them.
            return ServiceFactory.GetService<IOptLogService>().WriteLog(rules.ToArray(), logType);
        }

        /// <summary>
        /// 为没有模板的权限规则设置默认的资源模板
        /// </summary>
        /// <param name="RuleId"></param>
        private void SetDefaultTemplate(IEnumerable<long> RuleId)
        {
            // ReSharper disable once SuggestVarOrType_SimpleTypes
            IList<OptRule> list = this.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", RuleId.ToArray())));
            // ReSharper disable once SuggestVarOrType_Elsewhere
            IEnumerable<OptRule> withFnTemplate = list.Where(item => item.Functions != null && item.Functions.Template != null);
            // Rules whose function carries a template take that template. Each update object holds
            // only RuleId and Template, so SaveChanges receives just those two fields.
            List<OptRule> updList = withFnTemplate.Select(item => new OptRule { RuleId = item.RuleId, Template = new Template { TemplateId = item.Functions.Template.TemplateId } }).ToList();
            // ReSharper disable once SuggestVarOrType_Elsewhere
            IEnumerable<OptRule> withoutFnTemplate = list.Where(item => !updList.Any(finder => finder.RuleId == item.RuleId));
            // ReSharper disable once SuggestVarOrType_Elsewhere
            var defaultTemplates = GetDefaultResourceTemplate(withoutFnTemplate);
            // The remaining rules look for a default template of their resource: the function's
            // resource when the function has one, otherwise the group's. The first match wins, and
            // a rule with no match is left without an assignment.
            withoutFnTemplate.ToList().ForEach(item =>
                                               {
                                                   var matches = defaultTemplates.Where(finder => { long i = finder.Resource.ResourceId; return item.Functions != null && item.Functions.Resource != null ? i == item.Functions.Resource.ResourceId : item.FnGroup != null && item.FnGroup.Resource != null && i == item.FnGroup.Resource.ResourceId; });
                                                   if (matches.Count() > 0)
                                                   {
                                                       OptRule rule = new OptRule { RuleId = item.RuleId, Template = new Template { TemplateId = matches.First().TemplateId } };
                                                       updList.Add(rule);
                                                   }
                                               });
            // All template assignments are saved in one call through the shared facade.
            target.SaveChanges(updList.ToArray());
        }

        /// <summary>
        /// Collects one resource ID per rule, preferring the group's resource over the function's
        /// and dropping rules that have neither. It then loads the templates flagged IsDefault for
        /// those resources; empty input returns an empty list without a query.
        /// </summary>
        private IEnumerable<Template> GetDefaultResourceTemplate(IEnumerable<OptRule> rules)
        {
            // ReSharper disable once SuggestVarOrType_SimpleTypes
            IEnumerable<long> resourceIds = rules.Select(item => item.FnGroup != null && item.FnGroup.Resource != null ? item.FnGroup.Resource.ResourceId : item.Functions != null && item.Functions.Resource != null ? item.Functions.Resource.ResourceId : -1).Where(item => item > 0);
            List<Template> templateList = new List<Template>();
            if (resourceIds.Count() > 0)
            {
                Filter filter = Filter.In("Resource", resourceIds.ToArray()) & Filter.Equal("IsDefault", true);
                IList<Template> li = ServiceFactory.GetService<ITemplateService>().GetEntityList(new Criteria().SetFilter(filter));
                templateList.AddRange(li);
            }
            return templateList;
        }


        /// <summary>
        /// 批量注册权限规则
        /// </summary>
        /// <returns>返回已创建权限规则的ID列表</returns>
        private IEnumerable<long> RegRules(IEnumerable<OptRule> list, bool isAll, bool isDefRes, bool IsInherit)
        {
            // Called once per batch of at most ten rules by the protected RegRules.
            OptUpIst upList = ProcessList(list);
            var insertList = upList.Insert;
            var updateList = upList.Update;
            DateTime time = DateTime.Now;
            // All inserts in a batch share one timestamp and start with Status -1. They are marked
            // audited only when NeedAccredit returns false.
            insertList.ForEach(item =>
                               {
                                   item.LastModifyTime = time;
                                   item.Status = -1;
                                   item.IsAudited = !AuthServiceUtil.NeedAccredit();
                               });
            target.InsertEntityList(insertList.ToArray());
            // Inserts are logged as Add and stored matches as Replace. These are the entries that
            // GetPageListByPoco reads for its Status -1 filter.
            WriteOptLog(insertList, OptLogType.Add);
            //临时解决批量授权不予审核的BUG
            if (updateList.Count > 0)
            {
                WriteOptLog(updateList, OptLogType.Replace);
            }
            // Update IDs come first, then the insert IDs as they stand after InsertEntityList;
            // every one of them then goes through template assignment.
            var retVal = updateList.Select(item => item.RuleId).Concat(insertList.Select(item => item.RuleId)).ToArray();
            SetDefaultTemplate(retVal);
            return retVal;
        }

        /// <summary>
        /// 生成XML格式的规则信息
        /// </summary>
        /// <param name="rule"></param>
        /// <param name="Details"></param>
        /// <param name="VisibleMeta"></param>
        /// <param name="KeyName"></param>
        /// <returns></returns>
        [Obsolete]
        public static string ProcessXML(string rule, OptRuleDetail[] Details, string VisibleMeta, string KeyName)
        {
            // Appends to the first child of the parsed rule XML a scope node, only when there are
            // details, and always a visible-metadata node. It then returns the whole document as a
            // string.
            XmlDocument doc = new XmlDocument();
            // With no resolver set, external references in the input are not fetched while
            // loading.
            doc.XmlResolver = null;
            doc.LoadXml(rule);
            XmlElement detailNode;
            if (Details.Length > 0)
            {
                detailNode = doc.CreateElement("node");
                ProcessDetailNode(doc, detailNode, Details, KeyName);
                doc.FirstChild.AppendChild(detailNode);
            }
            XmlElement visibleMetaNode = doc.CreateElement("node");
            ProcessVisibleMetaNode(doc, visibleMetaNode, VisibleMeta);
            doc.FirstChild.AppendChild(visibleMetaNode);
            return doc.InnerXml;
        }

        /// <summary>
        /// 生成可视元数据节点
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="element"></param>
        /// <param name="VisibleMeta"></param>
        private static void ProcessVisibleMetaNode(XmlDocument doc, XmlElement element, string VisibleMeta)
        {
            // Produces a node with type "visiblemeta" holding a leaf, which holds a value element
            // with the metadata text.
            element.SetAttribute("type", "visiblemeta");
            XmlElement leaf = doc.CreateElement("leaf");
            element.AppendChild(leaf);
            XmlElement value = doc.CreateElement("value");
            value.InnerText = VisibleMeta;
            leaf.AppendChild(value);
        }

        /// <summary>
        /// 生成访问范围节点
        /// </summary>
        /// <param name="doc"></param>
        /// <param name="element"></param>
        /// <param name="Details"></param>
        /// <param name="KeyName"></param>
        private static void ProcessDetailNode(XmlDocument doc, XmlElement element, OptRuleDetail[] Details, string KeyName)
        {
            // Produces a node with type "id" holding a leaf that contains attr, op with the text
            // "in", and value, where value is the comma-joined ObjIDs.
            element.SetAttribute("type", "id");
            XmlElement leaf = doc.CreateElement("leaf");
            element.AppendChild(leaf);
            XmlElement attr = doc.CreateElement("attr");
            XmlElement op = doc.CreateElement("op");
            XmlElement value = doc.CreateElement("value");
            op.InnerText = "in";
            leaf.AppendChild(attr);
            leaf.AppendChild(op);
            leaf.AppendChild(value);
            StringBuilder ids = new StringBuilder();
            for (int i = 0; i < Details.Length; i++)
            {
                // ObjIDs 3 and 8 give "3,8,"; the replace below removes the last comma and leaves
                // "3,8".
                ids.AppendFormat("{0},", Details[i].ObjID);
            }
            if (Details.Length > 0)
            {
                // Runs only for non-empty input, where the last character is always the trailing
                // comma. attr gets KeyName as its type only in this case.
                ids.Replace(",", string.Empty, ids.Length - 1, 1);
                attr.SetAttribute("type", KeyName);
            }
            value.InnerText = ids.ToString();
        }

        /// <summary>
        /// 获取事件所需的规则信息
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private static List<OptRuleEventQuery> ReComplement(IEnumerable<OptRule> list)
        {
            // Loads event-shaped rows for the given rule IDs. The result is cast with as, so a
            // list of a different type gives null.
            IQueryEntityService service = ServiceFactory.GetQueryService("VALRELIO.Auth.Biz.Fn.Per.OptRuleEventQuery");
            return service.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", list.Select(item => item.RuleId).ToArray()))) as List<OptRuleEventQuery>;
        }

        /// <summary>
        /// 触发注册授权事件
        /// </summary>
        /// <param name="list"></param>
        private void FireRegAccreditEvent(IEnumerable<OptRule> list)
        {
            // Empty input publishes nothing. Otherwise the rows from ReComplement go out under the
            // key "rules" as an asynchronous RegAccreditEvent.
            if (list.Count() > 0)
            {
                List<OptRuleEventQuery> rules = ReComplement(list);
                IDictionary<string, object> args = new Dictionary<string, object>();
                args.Add("rules", rules);
                EventEngine.Publish(this, "RegAccreditEvent", "RegRules", this.GetMetadataName(), EventType.Async, args);
            }
        }

        /// <summary>
        /// 触发删除授权事件
        /// </summary>
        /// <param name="list"></param>
        private void FireDeleteAccreditEvent(IEnumerable<OptRule> list)
        {
            // Works like the registration event but publishes DeleteAccreditEvent. BatchDelRule
            // calls it before deleting, while ReComplement can still find the rows by RuleId.
            if (list.Count() > 0)
            {
                List<OptRuleEventQuery> rules = ReComplement(list);
                IDictionary<string, object> args = new Dictionary<string, object>();
                args.Add("rules", rules);
                EventEngine.Publish(this, "DeleteAccreditEvent", "BatchDelRule", this.GetMetadataName(), EventType.Async, args);
            }
        }

        /// <summary>
        /// 批量注册权限规则
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected override RegRuleRetVal RegRules(RegParam param)
        {
            RegRuleRetVal retVal = new RegRuleRetVal();
            // Reads the newest log ID before any log is written. GetPageListByPoco, given this
            // value as LastLogID with Status -1, selects only the rules logged after it. With no
            // log yet, the value is 1.
            OptLog lastLog = ServiceFactory.GetService<IOptLogService>().GetLastEntity("VALRELIO.Auth.Biz.Fn.Per.OptLog", new Criteria().AddSort("ID", false));
            retVal.LastLogID = lastLog == null ? 1 : lastLog.ID;
            OguParams[] ogus = param.Ogus.ToArray();
            IList<IOguProcesser> oguProcessers = param.OguProcesser;
            OptParam[] funcs = param.funcs.ToArray();
            IList<IOpProcesser> opProcessers = param.OpProcesser;
            bool isAll = param.isAll;
            bool isDefRes = param.isDefRes;
            bool isInherit = param.IsInherit;
            IEnumerable<OptRule> rules = BuildRule(ogus, oguProcessers, funcs, opProcessers, isAll, isDefRes, isInherit);
            int batchSize = 10;
            // Ceiling division: 25 rules give 25 % 10 = 5, so 25 / 10 + 1 = 3 batches of 10, 10
            // and 5, while 20 rules give exactly 2.
            int batchCount = rules.Count() % batchSize == 0 ? rules.Count() / batchSize : rules.Count() / batchSize + 1;
            List<long> ruleIds = new List<long>();
            for (int i = 0; i < batchCount; i++)
            {
                // Each batch goes through matching, insert, logging and template assignment before
                // the next batch starts.
                IEnumerable<OptRule> batch = rules.Skip(i * batchSize).Take(batchSize);
                ruleIds.AddRange(RegRules(batch, isAll, isDefRes, isInherit));
            }
            IQueryEntityService queryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryEntityService;
            if (queryService != null && ruleIds.Count > 0)
            {
                List<Filter> filters = new List<Filter>();
                filters.Add(Filter.In("RuleId", ruleIds.ToArray()));
                // Among the new rule IDs, those whose group resource or own resource uses
                // #BoolAdapter, or that are module rules, get Status 1 and a recomputed audit
                // flag.
                filters.Add(Filter.Equal("GrpResAdapterType", "#BoolAdapter") | Filter.Equal("Resource_AdapterType", "#BoolAdapter") | Filter.Equal("OptType", (int)OptType.Module));
                var groupFilter = Filter.Group(GroupFilterType.And, filters.ToArray());
                List<OptRuleQuery> boolRules = queryService.GetEntityList(new Criteria().SetFilter(groupFilter)) as List<OptRuleQuery>;
                if (boolRules != null && boolRules.Count > 0)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("Status", 1);
                    dic.Add("IsAudited", !AuthServiceUtil.NeedAccredit());
                    EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, dic, Condition.In("RuleId", boolRules.Select(item => item.RuleId).ToArray()));
                }
            }
            // The rules are reloaded after the status update, and ReComplement queries them again
            // by ID for the event.
            FireRegAccreditEvent(this.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", ruleIds.ToArray()))));
            // Returns IDs in batch order, with each batch listing its updated rules before its
            // inserted ones.
            ruleIds.ForEach(item => retVal.RuleIDs.Add(item));
            return retVal;
        }

        /// <summary>
        /// 以poco方式获取详细信息
        /// </summary>
        /// <param name="c"></param>
        /// <param name="con"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="needCount"></param>
        /// <returns></returns>
        protected override IPagedList GetPageListByPoco(Criteria c, FuncPerCondition con, int pageSize, int pageIndex, bool needCount)
        {
            // With no condition, the criteria's own filter is used unchanged. With a condition,
            // null strings become empty so that the emptiness checks below skip those parts.
            if (con != null)
            {
                con.Filter = con.Filter ?? string.Empty;
                con.FuncModuleFullCode = con.FuncModuleFullCode ?? string.Empty;
                con.OrgFullCode = con.OrgFullCode ?? string.Empty;
                con.ResModuleFullCode = con.ResModuleFullCode ?? string.Empty;
                List<Filter> filters = new List<Filter>();
                List<Filter> targets = new List<Filter>();
                // The text filter matches anywhere in any of six name columns. These alternatives
                // are ORed together and then ANDed with all other filters.
                targets.Add(Filter.Like("FuncDisplayName", con.Filter, null, MatchMode.Anywhere));
                targets.Add(Filter.Like("Role_Name", con.Filter, null, MatchMode.Anywhere));
                targets.Add(Filter.Like("RoleGroup_Name", con.Filter, null, MatchMode.Anywhere));
                targets.Add(Filter.Like("TemplateName", con.Filter, null, MatchMode.Anywhere));
                targets.Add(Filter.Like("Dept_Name", con.Filter, null, MatchMode.Anywhere));
                targets.Add(Filter.Like("UserRel_OrgUser_Name", con.Filter, null, MatchMode.Anywhere));

                // 零、资源和操作过滤
                if (!string.IsNullOrEmpty(con.ResModuleFullCode))
                {
                    filters.Add(BuildResFilter(con));
                }
                if (!string.IsNullOrEmpty(con.FuncModuleFullCode))
                {
                    filters.Add(BuildFuncFilter(con));
                }

                // The org filter is always added; for an OrgType that is not listed it only
                // requires a RuleId.
                filters.Add(BuildOrgFilter(con));
                // IsSuspend -1 means no filter, 1 selects suspended rules, and any other value
                // selects unsuspended rules.
                if (con.IsSuspend > -1)
                    filters.Add(Filter.Equal("Suspend", (con.IsSuspend == 1)));
                // A Status below -1 means no status filter, 0 matches Status 0 or lower, and other
                // values match exactly. The value -1 is not a status: it selects the rules logged
                // as Add or Replace by the current user after LastLogID.
                if (con.Status > -2)
                {
                    if (con.Status == 0)
                        filters.Add(Filter.LessEqual("Status", 0));
                    else if (con.Status == -1)
                    {
                        // Starts as always-false, so with no LastLogID or no later logs the page
                        // is empty.
                        Filter ruleIdFilter = Filter.AlwaysFalse();
                        if (con.LastLogID > 0)
                        {
                            var LastLogId = con.LastLogID;
                            var logList =
                                ServiceFactory.GetService<IOptLogService>().GetEntityList(
                                    new Criteria().SetFilter(Filter.GreatThan("ID", LastLogId) &
                                                             Filter.Equal("LogUserID",
                                                                          SessionContext.Current.UserID) &
                                                             (Filter.Equal("LogType", OptLogType.Add) |
                                                              Filter.Equal("LogType", OptLogType.Replace))));
                            if (logList.Count() > 0)
                            {
                                // The same rule may appear in several logs, so IDs are made
                                // distinct before the In filter.
                                ruleIdFilter = Filter.In("RuleId", logList.Select(item => item.OptRuleID).Distinct().ToArray());

                            }
                        }
                        filters.Add(ruleIdFilter);
                    }
                    else
                    {
                        filters.Add(Filter.Equal("Status", con.Status));
                    }
                }

                var TargetFilter = Filter.Group(GroupFilterType.Or, targets.ToArray());
                TargetFilter &= Filter.Group(GroupFilterType.And, filters.ToArray());
                //过滤用户分声明
                if (SessionContext.Current.UserID != "0")
                {
                    TargetFilter &= GetDispenseFilter();
                }
                c.SetFilter(TargetFilter);
            }
            var entityInfo = MetadataHelper.Instance.GetEntityInfo(typeof(OptRuleQuery));
            // The final filter becomes a condition string for OptRuleQuery and is used twice: once
            // for the total count and once for the page of rows.
            string filterText = c.Filter.ToCondition().ToGSQLString(entityInfo);
            var count = FnPerNamedSqlUtils.GetPagedListCount(filterText,"default");
            DataTable dt=FnPerNamedSqlUtils.GetPagedList(pageIndex, pageSize, filterText, "default");
            List<long> targetIDs=new List<long>();
            foreach (DataRow item in dt.Rows)
            {
                // Only the rule IDs are taken from the page; the full rows are loaded again
                // through the query service below.
                targetIDs.Add(item["F_RULE_ID"].ToLong(0));
            }
            IQueryEntityService queryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryEntityService;
            if (queryService == null)
            {
                throw new AuthBizException(new NullReferenceException(), AuthBizException.NULL_SERVICE, new string[] { "VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery" });
            }
            var rules = new List<OptRuleQuery>();
            // An empty page skips the query and returns an empty list, with the count still set.
            if (targetIDs != null && targetIDs.Count > 0)
                rules.AddRange(queryService.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId",targetIDs.ToArray()))) as List<OptRuleQuery>);
            var pagedList = new PagedList<OptRuleQuery>(rules, count, pageSize, pageIndex);
            if (pagedList == null)
            {
                throw new AuthBizException(new NullReferenceException(), AuthBizException.NULL_SERVICE, new[] { "VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery" });
            }
            // Fills ObjectType, ObjName and OptName on every row before it is returned.
            BuildObjType(pagedList.Entities);
            return pagedList;
        }

        /// <summary>
        /// 批量删除权限数据
        /// </summary>
        /// <param name="IDs">规则ID</param>
        /// <returns>删除的记录数</returns>
        protected override int BatchDelRule(long[] IDs)
        {
            // Rules are loaded before deletion so that the event and the Delete log can still read
            // them by RuleId.
            IList<OptRule> list = this.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", IDs)));
            //触发事件
            FireDeleteAccreditEvent(list.ToList());
            WriteOptLog(list, OptLogType.Delete);
            // Returns the row count from DeleteEntity; the rules' details are not deleted by this
            // method.
            return EntityServiceUtils.DeleteEntity(DataSourceName, METADATA_NAME, Condition.In("RuleId", IDs));
        }

        /// <summary>
        /// 批量禁用或启用权限规则
        /// </summary>
        /// <returns></returns>
        protected override int BatchSuspendRule(long[] IDs, bool isSuspend)
        {
            try
            {
                // Suspending also turns Inherit off, while resuming leaves Inherit as it is.
                // LastModifyTime is set in both cases.
                var targetDic = new Dictionary<string, object> { {"Suspend", isSuspend}, { "LastModifyTime", DateTime.Now } };
                if (isSuspend)
                {
                    targetDic.Add("Inherit", false);
                }
                EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, targetDic, Condition.In("RuleId", IDs));
                // ReSharper disable once SuggestVarOrType_SimpleTypes
                IList<OptRule> list = this.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", IDs)));
                WriteOptLog(list, OptLogType.Modify);
                // 0 means success. Any exception, from the update or from logging, gives -1 and is
                // not rethrown, so the update may have been applied even when -1 is returned.
                return 0;
            }
            catch { return -1; }
        }

        /// <summary>
        /// 批量授权或取消授权（限于对象类型为行政单位）
        /// </summary>
        /// <returns></returns>
        protected override bool BatchAccredit(AccreditInfo info, OptRuleDetail[] details)
        {
            // Splits a multi-rule request into one AccreditInfo per rule ID, each copying every
            // setting but holding a single ID. InnerSingleAccredit then runs on each copy with its
            // own cloned details.
            var accreditInfoList = new List<AccreditInfo>();
            info.IDs.ToList().ForEach(item =>
                                          {
                                              var tmp = new AccreditInfo
                                                            {
                                                                Adapter = info.Adapter,
                                                                IsAll = info.IsAll,
                                                                IsDefRes = info.IsDefRes,
                                                                IsInherit = info.IsInherit,
                                                                IsSetResRange = info.IsSetResRange,
                                                                KeyName = info.KeyName,
																LabelID = info.LabelID,
                                                                RuleData = info.RuleData,
                                                                TemplateID = info.TemplateID,
                                                                TypeName = info.TypeName,
                                                                VisibleMeta = info.VisibleMeta,
                                                                FnImage = info.FnImage,
                                                                FnImageType = info.FnImageType,
                                                                ResourceID = info.ResourceID
                                                            };
                                              tmp.IDs.Add(item);
                                              accreditInfoList.Add(tmp);
                                          });
            // Per-rule results are discarded, and the method returns true if nothing throws. Each
            // call deletes and rewrites that rule's details before the next rule is handled.
            accreditInfoList.ForEach(item => this.InnerSingleAccredit(item, BuildDetails(item, details)));
            var ruleIds = accreditInfoList.Select(item => item.IDs.First());
            IList<OptRule> list = this.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", ruleIds.ToArray())));
            // Logged as Modify after all updates, from the rules as reloaded.
            WriteOptLog(list, OptLogType.Modify);
            return true;
        }

        /// <summary>
        /// 单独授权，用于更新规则
        /// </summary>
        /// <param name="info"></param>
        /// <param name="Detail"></param>
        /// <returns></returns>
        protected override bool SingleAccredit(AccreditInfo info, OptRuleDetail[] Detail)
        {
            // A null array is treated as no details, which clears the rule's stored details.
            if (Detail == null)
            {
                Detail = new List<OptRuleDetail>().ToArray();
            }
            var accreditInfoList = new List<AccreditInfo>();
            // Builds per-ID copies as BatchAccredit does, though only the first copy is used
            // below.
            info.IDs.ToList().ForEach(item =>
                                          {
                                              var tmp = new AccreditInfo
                                                            {
                                                                Adapter = info.Adapter,
                                                                IsAll = info.IsAll,
                                                                IsDefRes = info.IsDefRes,
                                                                IsInherit = info.IsInherit,
                                                                IsSetResRange = info.IsSetResRange,
                                                                KeyName = info.KeyName,
																LabelID = info.LabelID,
                                                                RuleData = info.RuleData,
                                                                TemplateID = info.TemplateID,
                                                                TypeName = info.TypeName,
                                                                VisibleMeta = info.VisibleMeta,
                                                                FnImage = info.FnImage,
                                                                FnImageType = info.FnImageType,
                                                                ResourceID = info.ResourceID
                                                            };
                                              tmp.IDs.Add(item);
                                              accreditInfoList.Add(tmp);
                                          });
            // Only the first ID is used. Its log is written from the rule as it stood before
            // InnerSingleAccredit rewrites it, and the detail objects are passed on without
            // cloning.
            IList<OptRule> list = this.GetEntityList(new Criteria().SetFilter(Filter.Equal("RuleId", accreditInfoList.First().IDs.First())));
            WriteOptLog(list, OptLogType.Modify);
            return this.InnerSingleAccredit(accreditInfoList.First(), Detail.ToList());
        }

        /// <summary>
        /// 批量授权值（日期与数值）
        /// </summary>
        /// <returns></returns>
        protected override bool BatchValueAccredit(long[] IDs, string RuleData, string RuleXml, bool IsAll, bool IsDefRes,
                                                   bool IsSetResRange, bool IsInherit, int ValType)
        {
            try
            {
                // ReSharper disable once SuggestVarOrType_SimpleTypes
                var targetDic = new Dictionary<string, object>();
                string authorizedStr = string.Empty;
                // ValType 1 reads RuleData as a date range and 2 as a long range; any other value
                // writes an empty OptRuleXml. A bound is passed as text only when it is enabled,
                // otherwise as an empty string. For example, EnableBegin true with BeginVal 5 and
                // EnableEnd false gives "5" and "".
                if (ValType == 1)
                {
                    DateRange target = new DateRange();
                    var dateRange = VALRELIO.Auth.Serialization.JsonSerializer.ToObject(target, RuleData);
                    authorizedStr = AuthorizeInfo.GetAuthorizeInfoJsonString(dateRange.EnableBegin ? dateRange.BeginDate.ToString() : string.Empty,
                                                        dateRange.EnableEnd ? dateRange.EndDate.ToString() : string.Empty, Entity.AuthConstantType.Date);
                }
                else if (ValType == 2)
                {
                    LongRange target = new LongRange();
                    var longRange = VALRELIO.Auth.Serialization.JsonSerializer.ToObject(target, RuleData);
                    authorizedStr = AuthorizeInfo.GetAuthorizeInfoJsonString(longRange.EnableBegin ? longRange.BeginVal.ToString() : string.Empty,
                                                        longRange.EnableEnd ? longRange.EndVal.ToString() : string.Empty, Entity.AuthConstantType.Long);
                }
                // Only these fields are written; Status, VisibleMetadata, Template and the details
                // of the rules stay as stored.
                targetDic.Add("OptRuleXml", authorizedStr);
                targetDic.Add("RuleData", RuleData);
                targetDic.Add("IsAll", IsAll);
                targetDic.Add("DefaultRes", IsDefRes);
                targetDic.Add("Inherit", IsInherit);
                targetDic.Add("IsAudited",!AuthServiceUtil.NeedAccredit());
                targetDic.Add("LastModifyTime", DateTime.Now);
                EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, targetDic, Condition.In("RuleId", IDs));
                IList<OptRule> list = this.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", IDs)));
                WriteOptLog(list, OptLogType.Modify);
                // Any exception during parsing, update or logging returns false instead of
                // propagating.
                return true;
            }
            catch { return false; }
        }

        /// <summary>
        /// 获取权限详构信息
        /// </summary>
        /// <returns></returns>
        protected override OptRule GetDetail(long ID)
        {
            OptRule result = GetEntity(ID);
            // The large text columns are loaded explicitly. Template, group and function
            // references are then replaced by their full detail objects, each fetched by the ID
            // the rule held.
            EntityServiceUtils.ExpandLobProperties(DataSourceName, result, "OptRuleXml", "RuleData", "VisibleMetadata");
            if (result.Template != null)
            {
                result.Template = ServiceFactory.GetService<ITemplateService>().GetDetail(result.Template.TemplateId);
            }
            if (result.FnGroup != null)
            {
                result.FnGroup = ServiceFactory.GetService<IFnGroupService>().GetDetail(result.FnGroup.Id);
            }
            if (result.Functions != null)
            {
                result.Functions = ServiceFactory.GetService<IFunctionsService>().GetDetail(result.Functions.FunctionId);
            }
            return result;
        }

        /// <summary>
        /// 清除前台检测
        /// </summary>
        protected override void ClearByOgu()
        {
            // Deletes every rule listed by the DelByOguQuery service, queried with no criteria.
            // Nothing happens when that service is missing or returns no rows, and details are not
            // touched here.
            IQueryService service = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.DelByOguQuery") as IQueryService;
            if (service != null)
            {
                // ReSharper disable once SuggestVarOrType_SimpleTypes
                List<DelByOguQuery> list = service.GetEntityList(null) as List<DelByOguQuery>;
                if (list != null && list.Count > 0)
                {
                    // ReSharper disable once SuggestVarOrType_SimpleTypes
                    EntityServiceUtils.DeleteEntity(DataSourceName, METADATA_NAME, Condition.In("RuleId", list.Select(item => item.RuleId).ToArray()));

                }
            }
        }
        /// <summary>
        /// 批量注册/授权权限规则
        /// </summary>
        /// <param name="RegParam"></param>
        /// <returns></returns>
        protected override long[] RegAndAccredit(RegParam RegParam)
        {
            // Registration happens first, and zero created IDs is an error.
            RegRuleRetVal regResult = this.RegRules(RegParam);
            if (regResult == null || regResult.RuleIDs.Count <= 0)
            {
                throw new AuthBizException(AuthBizException.REG_OPT_RULE_FAIL, null);
            }
            DataResource[] resources = GetResourceByRuleIDS(regResult.RuleIDs.ToArray());
            // All registered rules must resolve to exactly one distinct resource, because its
            // description and adapter type become the adapter for the whole accreditation. Rules
            // on resources 4 and 9 give two entries and throw.
            if (resources == null || resources.Length != 1)
            {
                throw new AuthBizException(AuthBizException.IDENTICALLY_RESOURCE_REQUIRE, null);
            }
            AccreditInfo info = new AccreditInfo();
            regResult.RuleIDs.ToList().ForEach(item => info.IDs.Add(item));
            info.IsAll = RegParam.isAll;
            info.IsDefRes = RegParam.isDefRes;
            info.IsInherit = RegParam.IsInherit;
            info.Adapter = new AdapterPoco { Descript = resources.First().Descript, Type = resources.First().AdapterType };
            // A single ID goes through SingleAccredit and several go through BatchAccredit; both
            // receive the same detail array.
            var accredited = info.IDs.Count == 1 ? this.SingleAccredit(info, RegParam.Details.ToArray()) :
                this.BatchAccredit(info, RegParam.Details.ToArray());
            if (!accredited)
            {
                throw new AuthBizException(AuthBizException.OPT_RULE_ACCREDIT_FAIL, null);
            }
            return regResult.RuleIDs.ToArray();
        }

        /// <summary>
        /// 获取接口“直接返回”的resource表
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        protected override DataResource[] GetResourceByRuleIDS(long[] ids)
        {
            IQueryEntityService queryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryEntityService;
            // Returns null when the query service or its result list is missing.
            if (queryService == null)
            {
                return null;
            }
            // ReSharper disable once SuggestVarOrType_SimpleTypes
            List<OptRuleQuery> rules = queryService.GetEntityList(new Criteria().SetFilter(Filter.In("RuleId", ids))) as List<OptRuleQuery>;
            if (rules == null)
            {
                return null;
            }
            // ReSharper disable once SuggestVarOrType_SimpleTypes
            List<long> resourceIds = rules.Where(item => item.GroupResourceId > 0).Select(item => item.GroupResourceId).ToList();
            resourceIds.AddRange(rules.Where(item => item.ResourceId > 0).Select(item => item.ResourceId));
            // ReSharper disable once SuggestVarOrType_SimpleTypes
            IEnumerable<long> distinctIds = resourceIds.Distinct();
            var resources = ServiceFactory.GetService<IDataResourceService>().GetEntityList(new Criteria().SetFilter(Filter.In("ResourceId", distinctIds.ToArray())));
            return resources.ToArray();
        }

        /// <summary>
        /// 根据ID获取规则下所有关联的Detal
        /// </summary>
        /// <param name="FnFullCode"></param>
        /// <param name="Details"></param>
        /// <returns></returns>
        protected override Org.Entities.OrgUnit[] GetOguByDetailID(string FnFullCode, RuleDetails Details)
        {
            // ObjID and FullType must be set. Results are cached under a key built from the
            // function code and both detail fields.
            if (Details == null || string.IsNullOrEmpty(Details.FullType) || string.IsNullOrEmpty(Details.ObjID))
            {
                throw new AuthBizException(AuthBizException.INVALID_PARAMS, null);
            }
            // For example, function code "M.F", FullType "T" and ObjID "5" give the key
            // "M.F=>T=>5".
            string key = string.Format("{0}=>{1}=>{2}", FnFullCode, Details.FullType, Details.ObjID);
            if (MemoryCache.Default.Contains(key))
            {
                // A cached array is returned as it is while the entry lives, so rule changes made
                // in that time are not seen here.
                return MemoryCache.Default.Get(key) as Org.Entities.OrgUnit[];
            }
            List<Org.Entities.OrgUnit> results = new List<Org.Entities.OrgUnit>();
            List<Filter> detailFilters = new List<Filter>();
            detailFilters.Add(Filter.Equal("ObjID", Details.ObjID));
            detailFilters.Add(Filter.Equal("FullType", Details.FullType));
            var detailFilter = Filter.Group(GroupFilterType.And, detailFilters.ToArray());
            IList<OptRuleDetail> ruleDetails = ServiceFactory.GetService<IOptRuleDetailService>().GetEntityList(new Criteria().SetFilter(detailFilter));
            IQueryService queryService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery") as IQueryService;
            if (queryService == null)
            {
                throw new AuthBizException(AuthBizException.NULL_SERVICE, new string[] { "VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery" });
            }
            var ruleFilters = new List<Filter>();
            // Rules must own a matching detail and belong to the function or group whose code
            // equals FnFullCode.
            ruleFilters.Add(Filter.In("RuleId", ruleDetails.Select(item => item.OptRule.RuleId).ToArray()));
            ruleFilters.Add(Filter.Equal("FunctionsFullCode", FnFullCode) | Filter.Equal("FnGroup_Code", FnFullCode));
            List<OptRuleQuery> rules = queryService.GetEntityList(new Criteria().SetFilter(Filter.Group(GroupFilterType.And, ruleFilters.ToArray()))) as List<OptRuleQuery>;
            if (rules == null)
            {
                throw new AuthBizException(AuthBizException.NULL_SERVICE, new string[] { "VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery" });
            }
            // Each rule contributes one unit per positive org ID it carries, in the order
            // departments, roles, role groups, users.
            results.AddRange(rules.Where(item => item.Dept_DeptId > 0).Select(item => new Org.Entities.OrgUnit { Id = item.Dept_DeptId, Name = item.Dept_Name }));
            results.AddRange(rules.Where(item => item.Role_RoleId > 0).Select(item => new Org.Entities.OrgUnit { Id = item.Role_RoleId, Name = item.Role_Name }));
            results.AddRange(rules.Where(item => item.RoleGroup_RoleGroupId > 0).Select(item => new Org.Entities.OrgUnit { Id = item.RoleGroup_RoleGroupId, Name = item.RoleGroup_Name }));
            results.AddRange(rules.Where(item => item.UserRel_OrgUser_UserId > 0).Select(item => new Org.Entities.OrgUnit { Id = item.UserRel_OrgUser_UserId, Name = item.UserRel_OrgUser_Name }));
            var ret = results.Distinct().ToArray();
            var policy = new CacheItemPolicy();
            // Sliding expiry: the entry is dropped after five minutes without a read.
            policy.SlidingExpiration = new TimeSpan(0, 5, 0);
            MemoryCache.Default.Add(key, ret, policy);
            return ret;
        }

        /// <summary>
        /// Marks the given rules as audited, which sets the IsAudited flag that stays false while
        /// NeedAccredit holds. The caller must hold the audit permission, checked before the input;
        /// a null or empty array then throws INVALID_PARAMS. Returns the input unchanged.
        /// </summary>
        protected override long[] AuditPermit(long[] ID)
        {
            string UserID = DataContextManager.SessionContext.UserID;
            var srv = new AuthOptService(this.DataSourceName);
            var hasPermission = srv.GetUserOptPermission(UserID, auditPer);
            if (!hasPermission)
            {
                throw new AuthBizException(AuthBizException.PERMISSION_DENIED, new[] { "AuditPermit" });
            }
            if (ID == null || ID.Count() <= 0)
            {
                throw new AuthBizException(AuthBizException.INVALID_PARAMS, null);
            }
            Filter filter = Filter.In("RuleId", ID);

            Dictionary<string, object> updateValues = new Dictionary<string, object> { { "IsAudited", true } };
            // Only IsAudited is written, for every given ID, whatever the rule's current status or
            // suspend state.
            EntityServiceUtils.UpdateEntity(this.DataSourceName, METADATA_NAME, updateValues, filter.ToCondition());
            return ID;
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        protected OptRuleService() : base("VALRELIO.Auth.Biz.Fn.Per.OptRule")
        {
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityName"></param>
        protected OptRuleService(string entityName)
            : base(entityName)
        {

        }
        #endregion
    }
}
