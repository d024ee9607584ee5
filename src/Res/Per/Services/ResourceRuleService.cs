/*
 * Manages resource authorization rules that tie an organization object (department, user, role or
 * role group) to a resource or template. Registration builds one rule for each pairing of org
 * object and resource, lets the passed processers adjust each rule, then splits the rules against
 * stored ones by ObjectId, ObjectType, ResFullCode and ResType. Matched rules get one bulk update,
 * the rest are inserted through the shared facade, and the ids come back with updates first. Paged
 * listing filters the ResRuleQuery view and fills ObjectType and ObjName on each row. The other
 * methods bulk update, delete or expand rules by ResouceRuleId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Interface;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;

namespace VALRELIO.Auth.Biz.Res.Per.Services
{
    /// <summary>
    /// The metadata name in this attribute is the same one the parameterless constructor passes to
    /// the base class.
    /// </summary>
    [Business("VALRELIO.Auth.Biz.Res.Per.ResourceRule", MetadataRuntimeType.Instantiation)]
    public class ResourceRuleService : AbstractResourceRuleService
    {
        /// <summary>
        /// Static, so one facade instance is shared by every instance of this service; it does the
        /// list inserts in RegRule and BatchAccredit.
        /// </summary>
        private static readonly IFrameworkFacadeService target = new FrameworkFacadeService();

        /// <summary>
        /// Binds the service to the ResourceRule metadata name. Being protected, it can only be
        /// reached from derived types or from inside this class.
        /// </summary>
        protected ResourceRuleService()
            : base("VALRELIO.Auth.Biz.Res.Per.ResourceRule")
        {
        }

        /// <summary>
        /// Lets a derived service run the same logic against another metadata name.
        /// </summary>
        protected ResourceRuleService(string entityName)
            : base(entityName)
        {
        }

        #region private static method

        // 根据关联对象设置目标类型与名称
        private static void BuildObjType(List<ResRuleQuery> result)
        {
            // Rows are changed in place and nothing is returned, so callers keep using the list
            // they passed. For example, a row with Dept_DeptId 0, UserRel_UserRelId 7 and
            // Role_RoleId 3 becomes a User row named from UserRel_OrgUser_Name, because the user
            // test runs before the role test.
            result.ForEach(item =>
                           {
                               // The first positive ID wins, checked in the order department,
                               // user, role, role group. Rows with none of the first three are
                               // treated as role groups (type RoleGroup), even if RoleGroup_Name is null.
                               // The OguType values match the cases used in BuildRule.
                               if (item.Dept_DeptId > 0)
                               {
                                   item.ObjectType = (int)OguType.Dept;
                                   item.ObjName = item.Dept_Name;
                               }
                               else if (item.UserRel_UserRelId > 0)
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
                                   // A row whose department, user and role IDs are all 0 or
                                   // negative also lands here.
                                   item.ObjectType = (int)OguType.RoleGroup;
                                   item.ObjName = item.RoleGroup_Name;
                               }
                           });
        }

        // 调用临时视图
        private static IEnumerable<ResRuleQuery> GetList(Criteria c)
        {
            // If the service registered under the ResRuleQuery name is not an IQueryEntityService,
            // the as cast yields null.
            IQueryEntityService service =
                    ServiceFactory.GetService("VALRELIO.Auth.Biz.Res.Per.ResRuleQuery") as
                                IQueryEntityService;

            if (service == null)
            {
                // A missing query service ends the call with an exception rather than an empty
                // sequence.
                throw new System.NullReferenceException();
            }

            System.Collections.IList temp = service.GetEntityList(c);

            // The cast only succeeds for the concrete List<ResRuleQuery> type. Any other IList
            // implementation becomes null and takes the throw below.
            List<ResRuleQuery> result = temp as List<ResRuleQuery>;

            if (result == null)
            {
                throw new System.NullReferenceException();
            }

            // Object kind and display name are filled before the rows leave this method.
            BuildObjType(result);
            return result;
        }

        #endregion

        //返回具体的id数组
        protected override long[] RegRules(OguParams[] ogus, IOguProcesser[] OguProcesser,
                                           ResParams[] resids, IOpProcesser[] OpProcesser,
                                           bool isAll, long labelID, bool IsDefault,
                                           bool IsInherit)
        {
            //构建ResRule
            var logicResRules = BuildRule(ogus, OguProcesser, resids, OpProcesser, isAll, labelID,
                                     IsDefault, IsInherit);
            // RegRule returns the ids of updated rules first and then those of inserted rules, and
            // ToArray keeps that order.
            return RegRule(logicResRules, isAll, labelID, IsDefault, IsInherit).ToArray();
        }

        //具体构建ResRule
        private static IEnumerable<ResourceRule> BuildRule(IEnumerable<OguParams> ogus,
                                                           IEnumerable<IOguProcesser> oguProcesser,
                                                           IEnumerable<ResParams> res,
                                                           IEnumerable<IOpProcesser> opProcesser,
                                                           bool isAll, long labelID,
                                                           bool IsDefault, bool IsInherit)
        {
            // One rule is built for each pair of org object and resource, org-major. For example,
            // 2 ogus and 3 res give 6 rules: the first org with all three resources, then the
            // second. An empty ogus or res yields an empty list.
            List<ResourceRule> logicResRules = new List<ResourceRule>();

            foreach (var oguParams in ogus)
            {
                foreach (var resParams in res)
                {
                    // ResouceRuleId starts at 0 and is replaced by ProcessList for rules that
                    // match a stored row. LastModifyTime is read again for each rule, so rules
                    // built in one call can differ slightly in time.
                    var currRule = new ResourceRule
                                   {
                                       ObjectId = oguParams.OguID,
                                       ObjectType = oguParams.OguType,
                                       ResFullCode = resParams.ResFullCode,
                                       ResType = resParams.ResType,
                                       Inherit = IsInherit,
                                       IsAll = isAll,
                                       IsDefault = IsDefault,
                                       LastModifyTime = System.DateTime.Now,
                                       Label = labelID,
                                       ResouceRuleId = 0,
                                       Suspend = false,
                                       Status = -2
                                   };
                    // Only the navigation property for the rule's org kind is set, to an object
                    // holding just the id. An ObjectType outside the four kinds leaves all four
                    // unset.
                    switch ((int)currRule.ObjectType)
                    {
                        case (int)OguType.Dept:
                            //部門
                            currRule.Dept = new Dept {DeptId = currRule.ObjectId};
                            break;
                        case (int)OguType.User:
                            //人員
                            currRule.UserRel = new UserRel {UserRelId = currRule.ObjectId};
                            break;
                        case (int)OguType.Role:
                            //角色
                            currRule.Role = new Role {RoleId = currRule.ObjectId};
                            break;
                        case (int)OguType.RoleGroup:
                            //角色組
                            currRule.RoleGroup = new RoleGroup {RoleGroupId = currRule.ObjectId};
                            break;

                        default:
                            break;
                    }
                    // ResType is read as a ResNodeType. Only Resource and Template get a stub
                    // carrying resParams.ID; for other types both stay null, while ResFullCode and
                    // ResType are still copied from resParams.
                    switch ((ResNodeType)currRule.ResType)
                    {
                        case ResNodeType.Resource:
                            currRule.Resource = new DataResource {ResourceId = resParams.ID};
                            break;

                        case ResNodeType.Template:
                            currRule.Template = new Template {TemplateId = resParams.ID};
                            break;
                        default:
                            break;
                    }
                    // The org processers of the rule's org kind, then every op processer handed in
                    // (a resource rule has no operation kind), each handle the built rule.
                    foreach (var p in (oguProcesser ?? new IOguProcesser[0]).Where(q => q.OguType == (OguType)oguParams.OguType)) p.ProcessRes(currRule);
                    // A null processer array on either parameter counts as empty, so callers may
                    // pass none.
                    foreach (var p in opProcesser ?? new IOpProcesser[0]) p.ProcessRes(currRule);
                    // Processers run before the rule is added, so their changes reach ProcessList
                    // and the insert.
                    logicResRules.Add(currRule);
                }
            }

            return logicResRules;
        }

        // 過濾掉已存在的配置
        private static UdpInst ProcessList(IEnumerable<ResourceRule> rule)
        {
            // Both lists start empty, so each early return below hands RegRule nothing to update
            // and nothing to insert.
            var result = new UdpInst
                         {
                             Insert = new List<ResourceRule>(),
                             Update = new List<ResourceRule>()
                         };

            // ResourceRule 這個類暫時沒有輕量的實現
            // 現在缺少 QueryResourceRule 対象暫時使用已有精簡版的 ResourceRuleMinQuery
            var instance = ServiceFactory.GetService("VALRELIO.Auth.Biz.Res.Per.ResourceRuleMinQuery") as
                           IQueryEntityService;
            // Without the ResourceRuleMinQuery service no rule is inserted or updated at all.
            if (instance == null) return result;

            // One OR group holds an AND of the four key fields for each candidate, so one query
            // fetches every stored rule matching any candidate. Two rules give (ObjectId1 &
            // ObjectType1 & ResFullCode1 & ResType1) | (ObjectId2 & … & ResType2).
            Filter match =
                    Filter.Group(GroupFilterType.Or,
                                 rule.Select(
                                             r =>
                                             Filter.Equal("ObjectId", r.ObjectId) &
                                             Filter.Equal("ObjectType", r.ObjectType) &
                                             Filter.Equal("ResFullCode", r.ResFullCode) &
                                             Filter.Equal("ResType", r.ResType)).ToArray());

            var templist =
                    instance.GetEntityList(new Criteria().SetFilter(match)) as
                    List<ResourceRuleMinQuery>;
            // A result that is not a List<ResourceRuleMinQuery> also leaves both lists empty.
            if (templist == null) return result;

            // 待修改
            var update =
                    rule.Where(
                               item =>
                               templist.Any(
                                            q =>
                                            q.ObjectId == item.ObjectId &&
                                            q.ObjectType == item.ObjectType &&
                                            q.ResFullCode == item.ResFullCode &&
                                            q.ResType == item.ResType));

            // 待插入
            var insert =
                    rule.Where(
                               item =>
                               !templist.Any(
                                             q =>
                                             q.ObjectId == item.ObjectId &&
                                             q.ObjectType == item.ObjectType &&
                                             q.ResFullCode == item.ResFullCode &&
                                             q.ResType == item.ResType));

            // Insert holds the same objects that came from BuildRule, so ids the insert writes
            // onto them are visible later in RegRule.
            result.Insert.AddRange(insert);
            // An update item takes the id of the stored rule it matched.
            result.Update.AddRange(update.Select(item => { item.ResouceRuleId = templist.First(q => q.ObjectId == item.ObjectId && q.ObjectType == item.ObjectType && q.ResFullCode == item.ResFullCode && q.ResType == item.ResType).ResouceRuleId; return item; }));

            // The rules in Update have already had their ResouceRuleId replaced by the stored
            // row's id.
            return result;
        }

        //拿到ResRuleID最後返回
        private List<long> RegRule(IEnumerable<ResourceRule> rule, bool isAll, long labelID,
                                   bool IsDefault, bool IsInherit)
        {
            //1，处理列表，拿到是要更新的
            var udplist = ProcessList(rule);
            // Update and Insert are lists that have already been filled, so reading them again
            // does not re-run the match query.
            var Update = udplist.Update;

            // Update items carry the ids of the matched stored rows (ProcessList).
            List<long> result = Update.Select(item => item.ResouceRuleId).ToList();

            // Skipped when nothing matched, so no update with an empty id list is issued.
            if (result.Count > 0)
            {
                // Only these five columns change on matched rules. Status, Suspend, the org and
                // resource keys, and any processer changes to other fields stay as stored.
                var properties =
                        new Dictionary<string, object>
                        {
                            {"IsAll", isAll},
                            {"IsDefault", IsDefault},
                            {"Label", labelID},
                            {"Inherit", IsInherit},
                            {"LastModifyTime", DateTime.Now}
                        };
                // A single bulk update covers every matched rule, selected by ResouceRuleId in the
                // collected ids.
                EntityServiceUtils.UpdateEntity(DataSourceName,
                                                METADATA_NAME, properties,
                                                Condition.In("ResouceRuleId",
                                                             result));
            }

            // Every candidate without a stored match goes through one insert call on the shared
            // facade.
            target.InsertEntityList(udplist.Insert.ToArray());

            // The IDs of the updated rules come first, followed by the IDs the insert leaves on
            // the inserted objects.
            result.AddRange(udplist.Insert.Select(item => item.ResouceRuleId));
            // Example: with 3 candidates where 1 matches stored id 40 and 2 are new, the result is
            // 40 followed by the two ids left on the inserted objects.
            return result;
        }

        //返回分页列表
        protected override IPagedList GetPageListByPoco(FuncPerCondition condition, int pageSize,
                                                        int pageIndex, bool needCount)
        {
            // Null text fields become empty strings, so the Like filters and IsNullOrEmpty checks
            // below always get a string.
            condition.Filter = condition.Filter ?? string.Empty;
            condition.FuncModuleFullCode = condition.FuncModuleFullCode ?? string.Empty;
            condition.OrgFullCode = condition.OrgFullCode ?? string.Empty;
            condition.ResModuleFullCode = condition.ResModuleFullCode ?? string.Empty;

            //帶框搜索
            Filter f = Filter.Like("Resource_Name", condition.Filter, null,
                                   MatchMode.BeginsWithAndEndsWith);
            // The search text is ORed across resource, department, role, role group and user
            // names, so a row passes when any one of those names matches it.
            f |= Filter.Like("Dept_Name", condition.Filter, null,
                             MatchMode.BeginsWithAndEndsWith);
            f |= Filter.Like("Role_Name", condition.Filter, null,
                             MatchMode.BeginsWithAndEndsWith);
            f |= Filter.Like("RoleGroup_Name", condition.Filter, null,
                             MatchMode.BeginsWithAndEndsWith);
            f |= Filter.Like("UserRel_OrgUser_Name", condition.Filter, null,
                             MatchMode.BeginsWithAndEndsWith);

            //资源过滤
            if (!string.IsNullOrEmpty(condition.ResModuleFullCode))
            {
                // f &= ANDs the resource filter onto the whole OR group of names, not just the
                // last name term.
                f &= Filter.Like("Resource_FullCode", condition.ResModuleFullCode, null,
                                 MatchMode.End);
            }

            //組織框架過濾
            if (!string.IsNullOrEmpty(condition.OrgFullCode) && condition.OrgID > 0 &&
                condition.OrgType > -1)
            {
                // With ContainChild, "a/b" becomes the pattern "a/b/%", which also covers
                // descendants. Without it the code itself must match exactly.
                var tempFullCode = condition.ContainChild
                                           ? string.Format("{0}/%", condition.OrgFullCode)
                                           : string.Format("{0}", condition.OrgFullCode);
                // The org filter is applied only when OrgFullCode is not empty, OrgID is above 0
                // and OrgType is above -1. The last two are checked even for departments and role
                // groups, which match by code.
                var mode = condition.ContainChild ? MatchMode.Start : MatchMode.Exact;

                // With OrgFullCode "1/4" and ContainChild set, a row passes when Dept_FullDeptId
                // equals "1/4", or when Dept_FullDeptId or FullDeptId is like "1/4/%". The Equal
                // term keeps the department itself, which the "/%" pattern would miss.
                if (condition.OrgType == (int)OguType.Dept)
                {
                    f &= Filter.Equal("Dept_FullDeptId", condition.OrgFullCode, null) |
                         Filter.Like("Dept_FullDeptId", tempFullCode, null, mode) |
                         Filter.Like("FullDeptId", tempFullCode, null, mode);
                }
                // Users and roles are matched by OrgID alone. An OrgType outside the four kinds
                // adds no org filter.
                if (condition.OrgType == (int)OguType.User)
                {
                    f &= Filter.Equal("UserRel_UserRelId", condition.OrgID, null);
                }
                if (condition.OrgType == (int)OguType.Role)
                {
                    f &= Filter.Equal("Role_RoleId", condition.OrgID, null);
                }
                // Role groups use the same pattern as departments: an exact full-code match, or a
                // code-prefix match on either column when children are included.
                if (condition.OrgType == (int)OguType.RoleGroup)
                {
                    f &= Filter.Equal("RoleGroup_FullRoleGroupId", condition.OrgFullCode, null) |
                         Filter.Like("FullRoleGroupId", tempFullCode, null, mode) |
                         Filter.Like("RoleGroup_FullRoleGroupId", tempFullCode, null,
                                     mode);
                }
            }

            //狀態過濾
            if (condition.IsSuspend > -1)
            {
                // IsSuspend -1 applies no filter, 1 keeps suspended rules, and any other value
                // from 0 up keeps rules that are not suspended.
                f &= Filter.Equal("Suspend", condition.IsSuspend == 1, null);
            }

            //策略過濾
            if (condition.Status > -2)
            {
                // Any Status above -2 must match exactly; -2 or lower returns rules of every
                // status.
                f &= Filter.Equal("Status", condition.Status);
            }

            // Row kind and name are filled in by GetIPagedList before the page is returned.
            return GetIPagedList(f, pageSize, pageIndex, needCount);
        }

        //批量暫停或激活
        protected override bool BatchSuspend(long[] ids, bool isSuspend)
        {
            // Any failure becomes false, so the caller gets no exception detail.
            try
            {
                var properties = new Dictionary<string, object>();
                properties.Add("Suspend", isSuspend);
                properties.Add("LastModifyTime", DateTime.Now);
                // The suspend flag and modify time are set on every rule whose ResouceRuleId is in
                // ids, in one update.
                EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, properties,
                                                Condition.In("ResouceRuleId", ids));
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        //批量授權
        protected override bool BatchAccredit(AccreditInfo info, ResRuleDetails[] details)
        {
            try
            {
                // Builds details × IDs rows. For example, 2 details and 3 rule ids give 6 rows,
                // each pointing at one rule through a ResourceRule stub that holds only its id.
                var ruleDetails = new List<ResRuleDetails>();
                foreach (var item in details)
                {
                    foreach (var id in info.IDs)
                    {
                        // Each ID gets its own copy of the detail.
                        var copy = (ResRuleDetails)item.Clone();
                        copy.ResRule = new ResourceRule {ResouceRuleId = id};
                        // Setting ID to 0 makes each copy insert as a new row, not reuse the
                        // source detail's id.
                        copy.ID = 0;
                        ruleDetails.Add(copy);
                    }
                }

                IResRuleDetailsService service =
                        ServiceFactory.GetService<IResRuleDetailsService>();

                // All existing details of the target rules are deleted first, so the new set
                // replaces the old one rather than merging with it. An empty details array leaves
                // the rules with no details.
                EntityServiceUtils.DeleteEntity(service.DataSourceName, "VALRELIO.Auth.Biz.Res.Per.ResRuleDetails",
                                                    Condition.In("ResRule",
                                                                 info.IDs.ToArray()));

                // Skips the insert call when there are no copies.
                if (ruleDetails.Count > 0)
                {
                    target.InsertEntityList(ruleDetails.ToArray());
                }

                // Built from details rather than the per-rule copies, so one expression is made
                // and shared by every rule in info.IDs.
                var optDetial =
                        details.Select(
                                       item =>
                                       new OptRuleDetail
                                       {
                                           FullType = item.FullType,
                                           ObjID = item.ObjID,
                                           Name = item.Name,
                                           Type = item.Type
                                       });
                string xmlRule =
                        LimiteExpressionUtil.TransToXml(info, optDetial.ToArray()).InnerXml;

                //状态
                var status = 1;
                // Status is 0 only when all five hold: empty XML, empty VisibleMeta, IsAll false,
                // IsDefRes false and IsInherit true. For example, IsInherit false alone keeps
                // status 1.
                if (string.IsNullOrEmpty(xmlRule) && string.IsNullOrEmpty(info.VisibleMeta) &&
                    !info.IsAll && !info.IsDefRes && info.IsInherit)
                {
                    status = 0;
                }

                var properties = new Dictionary<string, object>();
                properties.Add("RuleData", info.RuleData);
                // Null text values are stored as empty strings; RuleData is written as given.
                properties.Add("ResRule", xmlRule ?? string.Empty);
                properties.Add("IsAll", info.IsAll);
                properties.Add("IsDefault", info.IsDefRes);
                properties.Add("VisibleMetadata", info.VisibleMeta ?? string.Empty);
                properties.Add("Inherit", info.IsInherit);
                properties.Add("Label", info.LabelID);
                properties.Add("LastModifyTime", DateTime.Now);
                properties.Add("Status", status);
                // Every rule in info.IDs receives the same rule data, expression, flags, label and
                // status.
                EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, properties,
                                                Condition.In("ResouceRuleId", info.IDs.ToArray()));
                return true;
            }
            catch (System.Exception)
            {
                // Rethrown so the transaction does not keep the details deleted above.
                throw;
            }
        }

        //批量值授權
        protected override bool BatchValueAccredit(long[] IDs, string Json, string Xml,
                                                   bool IsDefault, bool IsAll, bool IsInherit,
                                                   long LabelID)
        {
            // Unlike BatchAccredit, this leaves detail rows and Status untouched and turns
            // failures into false.
            try
            {
                var properties = new Dictionary<string, object>();
                properties.Add("RuleData", Json);
                // Json and Xml are stored exactly as passed, with no substitution for null.
                properties.Add("ResRule", Xml);
                properties.Add("IsAll", IsAll);
                properties.Add("IsDefault", IsDefault);
                properties.Add("Inherit", IsInherit);
                properties.Add("LastModifyTime", DateTime.Now);
                properties.Add("Label", LabelID);
                EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, properties,
                                                Condition.In("ResouceRuleId", IDs));
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        //授权信息详情，含详细信息
        protected override ResourceRule GetDetail(long ID)
        {
            // The entity comes from GetEntity; the next call then loads its three large-object
            // text columns, named there, onto the same object.
            ResourceRule result = GetEntity(ID);

            EntityServiceUtils.ExpandLobProperties(DataSourceName, result,
                                                   new string[] {"ResRule", "RuleData", "VisibleMetadata"});

            // The template stub is replaced by the full template detail from the template service,
            // fetched by the stub's TemplateId.
            if (result.Template != null)
            {
                result.Template =
                        ServiceFactory.GetService<ITemplateService>().GetDetail(
                                                                                result.Template.
                                                                                TemplateId);
            }

            // The data resource is loaded the same way from its own service, by ResourceId.
            if (result.Resource != null)
            {
                result.Resource =
                        ServiceFactory.GetService<IDataResourceService>().GetDetail(
                                                                                    result.Resource.
                                                                                    ResourceId);
            }

            return result;
        }

        //批量刪除
        protected override int BatchDelete(long[] ids)
        {
            // Returns DeleteEntity's result for rule rows whose ResouceRuleId is in ids;
            // ResRuleDetails rows are not deleted here.
            return EntityServiceUtils.DeleteEntity(DataSourceName, METADATA_NAME,
                                                   Condition.In("ResouceRuleId", ids));
        }

        //返回分頁對象
        private static IPagedList GetIPagedList(Filter f, int pageSize, int pageIndex,
                                                bool needCount)
        {
            // The filter from GetPageListByPoco is the only criterion; no sort order is set here.
            var c = new Criteria();
            c.SetFilter(f);

            var service =
                    ServiceFactory.GetService("VALRELIO.Auth.Biz.Res.Per.ResRuleQuery") as
                    IQueryEntityService;
            // A missing query service raises an exception instead of returning an empty page.
            if (service == null) throw new NullReferenceException();

            // needCount is passed through to the query service together with the page size and
            // index.
            IPagedList ret = service.GetPagedEntityList(c, pageSize, pageIndex, needCount);
            if (ret == null) throw new NullReferenceException();

            // The page's Entities must be a List<ResRuleQuery> for BuildObjType to fill row kinds
            // and names in place.
            BuildObjType(ret.Entities as List<ResRuleQuery>);
            return ret;
        }
    }
}
