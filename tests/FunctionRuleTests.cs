/*
 * Tests function permission rules end to end through IAuthAPIService and IOptRuleService:
 * granting, banning and revoking, number, date, org and instance ranges, bulk registration, batch
 * range writes, paging, auditing and the operation log. The constructor builds the organisation,
 * logs in the administrator and registers the "Sales.Order" resource and five functions of
 * different value kinds. Each test therefore starts from those registrations. The helpers RulesOf
 * and Reg read the stored rules of one function code and build registration parameters. Assertions
 * check what the services stored, not only what they returned. Some tests replace
 * DataContextManager.SessionContext to change the acting user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Services;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
using VALRELIO.Auth.Biz.Interface;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Serialization;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Services.Identification;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>J12-J18 and J30: function rules granted, ranged, registered, searched, audited and logged.</summary>
    public class FunctionRuleTests : TestBase
    {
        /// <summary>
        /// Full codes of the functions the constructor registers. View is bound to the
        /// "Sales.Order" resource, Discount holds a number range, Until a date range, Export a
        /// bool, and DeptFn a range of departments.
        /// </summary>
        const string View = "Sales.Order.View", Discount = "Sales.MaxDiscount", Until = "Sales.Until", Export = "Sales.CanExport",
            DeptFn = "Sales.DeptScope";
        readonly Org org;
        readonly IAuthAPIService api;
        readonly IOptRuleService rules;

        /// <summary>
        /// The resource is registered before View, because RegFunction attaches View to it by the
        /// code "Sales.Order". LoginAdmin runs before any registration, so the registrations run
        /// under the administrator session.
        /// </summary>
        public FunctionRuleTests()
        {
            org = CreateOrg();
            LoginAdmin();
            api = Svc<IAuthAPIService>();
            rules = Svc<IOptRuleService>();
            api.RegDataResource(NewResource("Sales.Order"));
            api.RegFunction(NewFunction(View), "Sales.Order");
            api.RegFunctionOfNumberType(NewFunction(Discount));
            api.RegFunctionOfDateType(NewFunction(Until));
            api.RegFunctionOfBoolType(NewFunction(Export));
            api.RegFunctionOfOrgType(NewFunction(DeptFn), OguType.Dept);
        }

        /// <summary>
        /// Each read builds a fresh user holder from the organisation's user id. Ann and Bob never
        /// share one OguParams instance.
        /// </summary>
        OguParams Ann { get { return Ogu(OguType.User, org.Ann.UserId); } }
        OguParams Bob { get { return Ogu(OguType.User, org.Bob.UserId); } }

        /// <summary>
        /// Returns every stored rule whose OptFullCode equals the code, whichever holder it belongs
        /// to. Suspended rules are included, which is why Ann's banned rule is still listed after
        /// Bob's rule is removed in J12.
        /// </summary>
        List<OptRule> RulesOf(string code)
        {
            return rules.GetEntityList(new Criteria().SetFilter(Filter.Equal("OptFullCode", code))).ToList();
        }

        /// <summary>
        /// Builds one request for every holder and code combination. Each code is resolved to its
        /// FunctionId through FnByCode and marked as OptType.Function, so Reg({Ann, Bob}, View,
        /// Export) asks for 2 × 2 = 4 rules, as J14 counts.
        /// </summary>
        RegParam Reg(IEnumerable<OguParams> ogus, params string[] codes)
        {
            var p = new RegParam();
            foreach (var o in ogus) p.Ogus.Add(o);
            foreach (var c in codes) p.funcs.Add(new OptParam { ID = FnByCode(c).FunctionId, OptFullCode = c, OpType = (int)OptType.Function });
            return p;
        }

        /// <summary>
        /// An unsaved instance range entry keyed by ObjID. The assertions compare ObjID only, so
        /// Name and FullType just fill the entry.
        /// </summary>
        static OptRuleDetail Detail(string id) { return new OptRuleDetail { ObjID = id, Name = "n" + id, FullType = "VALRELIO.Auth.Biz.Fn.Functions" }; }

        [Fact]
        public void J12_GrantsBansAndRevokesThroughTheApi()
        {
            // A plain grant stores exactly one rule for Ann with IsAll false. The later steps
            // reuse its RuleId.
            Assert.True(api.AccreditFn(Ann, View));
            var granted = RulesOf(View).Single();
            Assert.Equal(org.Ann.UserId, granted.User.UserId);
            Assert.False(granted.IsAll);

            // Bob has no rule before this call, so AccreditWithMaxRange creates his rule itself
            // with IsAll set.
            Assert.True(api.AccreditWithMaxRange(Bob, View));
            Assert.True(RulesOf(View).Single(r => r.User.UserId == org.Bob.UserId).IsAll);

            // A ban keeps the rule and only sets Suspend on the same RuleId.
            Assert.True(api.BanAuthority(Ann, View));
            Assert.True(rules.GetEntity(granted.RuleId).Suspend);

            // The expression is a JSON list of one condition on the field FullCode.
            const string expr = "[{\"leftBracket\":\"\",\"metaFullType\":\"VALRELIO.Auth.Biz.Fn.Functions\",\"metaValue\":\"FullCode\",\"metaType\":\"field\",\"condition\":\"=\",\"dataInfoValue\":\"A\",\"rightBracket\":\"\",\"combinOp\":\"and\",\"order\":\"0\"}]";
            // The JSON is kept verbatim in RuleData, while OptRuleXml is derived from it and so
            // contains the field name.
            Assert.True(api.AccreditWithRangeOfExpression_UnStable(Bob, View, expr));
            var bob = rules.GetDetail(RulesOf(View).Single(r => r.User.UserId == org.Bob.UserId).RuleId);
            Assert.Equal(expr, bob.RuleData);
            Assert.Contains("FullCode", bob.OptRuleXml);

            // Only Bob's rule is deleted. Ann's suspended rule survives, so the remaining ids are
            // exactly [granted.RuleId].
            Assert.True(api.RemoveFnAuthority(Bob, View));
            Assert.Equal(new[] { granted.RuleId }, RulesOf(View).Select(r => r.RuleId));
        }

        [Fact]
        public void J12_RemoveWithNoMatchingRuleChangesNothing()
        {
            // Only Ann holds View. Removing or banning for Bob therefore finds no rule, returns
            // false and leaves Ann's one rule in place.
            api.AccreditFn(Ann, View);
            Assert.False(api.RemoveFnAuthority(Bob, View));
            Assert.False(api.BanAuthority(Bob, View));
            Assert.Single(RulesOf(View));
        }

        [Fact]
        public void J12_GrantsToDepartmentRoleAndRoleGroup()
        {
            // One holder of each non-user kind: a department, a role and a role group.
            var holders = new[] { Ogu(OguType.Dept, org.Sales.DeptId), Ogu(OguType.Role, org.Boss.RoleId), Ogu(OguType.RoleGroup, org.Managers.RoleGroupId) };
            foreach (var h in holders) Assert.True(api.AccreditFn(h, View));
            // The OptRuleQuery view has one row per rule. The holder id sits in the column of its
            // kind, so selecting the row whose Dept_DeptId is positive picks the department's
            // rule.
            var q = ServiceFactory.GetQueryService("VALRELIO.Auth.Biz.Fn.Per.OptRuleQuery")
                .GetEntityList(new Criteria().SetFilter(Filter.Equal("FunctionsFullCode", View))) as List<OptRuleQuery>;
            Assert.Equal(org.Sales.DeptId, q.Single(r => r.Dept_DeptId > 0).Dept_DeptId);
            Assert.Equal(org.Boss.RoleId, q.Single(r => r.Role_RoleId > 0).Role_RoleId);
            Assert.Equal(org.Managers.RoleGroupId, q.Single(r => r.RoleGroup_RoleGroupId > 0).RoleGroup_RoleGroupId);
            // Three rows and no more, so no user rule was created as a side effect.
            Assert.Equal(3, q.Count);
            // the holder filter of the API finds each of them again
            foreach (var h in holders) Assert.True(api.BanAuthority(h, View));
        }

        [Fact]
        public void J13_NumberAndDateRangesAreStoredAndReadBack()
        {
            // The rules must exist before their ranges are set, because the range calls update an
            // existing rule.
            api.AccreditFn(Ann, Discount);
            api.AccreditFn(Ann, Until);
            Assert.True(api.AccreditWithRangeOfNumberType(Ann, Discount, new LongRange { BeginVal = 5, EndVal = 20, EnableBegin = true, EnableEnd = true }));
            var until = new DateRange { BeginDate = new DateTime(2026, 1, 2), EndDate = new DateTime(2026, 3, 4), EnableBegin = true, EnableEnd = true };
            Assert.True(api.AccreditWithRangeOfDateType(Ann, Until, until));
            // A date range on the number function Discount is refused with false, and the number
            // range stored just before stays in place.
            Assert.False(api.AccreditWithRangeOfDateType(Ann, Discount, until));

            // RuleData holds the range as JSON. It is read back into a fresh LongRange, and the
            // longs compare as 5L and 20L.
            var n = JsonSerializer.ToObject(new LongRange(), rules.GetDetail(RulesOf(Discount).Single().RuleId).RuleData);
            Assert.Equal(new object[] { 5L, 20L, true }, new object[] { n.BeginVal, n.EndVal, n.EnableEnd });
            var d = JsonSerializer.ToObject(new DateRange(), rules.GetDetail(RulesOf(Until).Single().RuleId).RuleData);
            Assert.Equal(until.EndDate, d.EndDate);
            Assert.Equal(until.BeginDate, d.BeginDate);
        }

        [Fact]
        public void J13_OrgAndInstanceRangesAreWrittenRemovedAndCleared()
        {
            api.AccreditFn(Ann, View);
            api.AccreditFn(Ann, DeptFn);
            var dept = new OptRuleDetail { ObjID = org.Sales.DeptId.ToString(), Name = "Sales", FullType = "VALRELIO.Org.Dept" };
            // An org range stores one OptRuleDetail per department, here a single one carrying the
            // Sales id as text.
            Assert.True(api.AccreditWithRangeOfOrgType(Ann, DeptFn, new[] { dept }));
            Assert.Equal(org.Sales.DeptId.ToString(), RulesOf(DeptFn).Single().OptRuleDetails.Single().ObjID);

            // An instance range stores one detail per entry. Sorting the ObjIDs makes the
            // comparison independent of storage order.
            Assert.True(api.AccreditWithRangeOfInstance(Ann, View, new[] { Detail("7"), Detail("8") }));
            Assert.Equal(new[] { "7", "8" }, RulesOf(View).Single().OptRuleDetails.Select(x => x.ObjID).OrderBy(x => x));
            // Removal matches details by ObjID, so only "7" goes and "8" stays.
            Assert.True(api.RemoveAuthorisedRange(Ann, View, new[] { Detail("7") }));
            Assert.Equal("8", RulesOf(View).Single().OptRuleDetails.Single().ObjID);
            // Clearing drops every detail but keeps the rule itself.
            Assert.True(api.ClearAuthorisedRange(Ann, View));
            Assert.Empty(RulesOf(View).Single().OptRuleDetails);
        }

        [Fact]
        public void J14_RegRulesRegistersOnceAndRegAndAccreditSetsTheRange()
        {
            // A default template for the resource is saved before registration, so that RegRules
            // can attach it to rules of functions bound to that resource.
            var tpl = new Template { TemplateName = "Orders default", IsDefault = true, Resource = Svc<IDataResourceService>().GetEntityList(null).Single(r => r.FullCode == "Sales.Order") };
            Svc<ITemplateService>().InsertEntity(tpl);

            var first = rules.RegRules(Reg(new[] { Ann, Bob }, View, Export));
            // Two holders times two functions give four new rule ids.
            Assert.Equal(4, first.RuleIDs.Count);
            // Export rules come out with Status 1 and View rules with Status -1. Within each
            // function the value is the same for both holders, which Distinct().Single() enforces.
            Assert.Equal(1, RulesOf(Export).Select(r => r.Status).Distinct().Single());
            Assert.Equal(-1, RulesOf(View).Select(r => r.Status).Distinct().Single());
            // Only View is bound to "Sales.Order", so only its rules are checked for the default
            // template.
            Assert.All(RulesOf(View), r => Assert.Equal(tpl.TemplateId, r.Template.TemplateId));
            Assert.All(RulesOf(View), r => Assert.False(r.IsAudited)); // NeedAccredit ships as true

            // Registering Ann for View again returns her existing rule id instead of creating a
            // new one. A new log entry is still written, so LastLogID grows.
            var again = rules.RegRules(Reg(new[] { Ann }, View));
            Assert.Equal(RulesOf(View).Single(r => r.User.UserId == org.Ann.UserId).RuleId, again.RuleIDs.Single());
            Assert.True(again.LastLogID > first.LastLogID);

            // RegAndAccredit registers the Head department's rule and writes p.Details onto it in
            // the same call.
            var p = Reg(new[] { Ogu(OguType.Dept, org.Head.DeptId) }, View);
            p.Details.Add(Detail("9"));
            var ids = rules.RegAndAccredit(p);
            Assert.Equal("9", rules.GetEntity(ids.Single()).OptRuleDetails.Single().ObjID);
            // A request naming View together with the number function Discount is refused with
            // AuthBizException.
            Assert.Throws<AuthBizException>(() => rules.RegAndAccredit(Reg(new[] { Ann }, View, Discount)));
        }

        [Fact]
        public void J15_BatchAccreditGivesEachRuleItsOwnDetails()
        {
            var ids = rules.RegRules(Reg(new[] { Ann, Bob }, View)).RuleIDs.ToArray();
            // The AccreditInfo lists the rule ids to update. The adapter is passed with each
            // accreditation.
            var info = new AccreditInfo { Adapter = new AdapterPoco { Type = "EntityAdapter", Descript = "{}" } };
            foreach (var id in ids) info.IDs.Add(id);
            // Each rule gets its own copy of both details: 2 rules × 2 details = 4 detail rows in
            // total, which the next check counts.
            Assert.True(rules.BatchAccredit(info, new[] { Detail("1"), Detail("2") }));
            Assert.All(ids, id => Assert.Equal(new[] { "1", "2" }, rules.GetEntity(id).OptRuleDetails.Select(x => x.ObjID).OrderBy(x => x)));
            Assert.Equal(4, Svc<IOptRuleDetailService>().GetEntityList(null).Count);

            // SingleAccredit with IsAll set and no details turns rule 0 into a full-range rule and
            // drops its details. Rule 1 still has both of its details.
            var one = new AccreditInfo { Adapter = info.Adapter, IsAll = true };
            one.IDs.Add(ids[0]);
            Assert.True(rules.SingleAccredit(one, null));
            Assert.True(rules.GetEntity(ids[0]).IsAll);
            Assert.Empty(rules.GetEntity(ids[0]).OptRuleDetails);
            Assert.Equal(2, rules.GetEntity(ids[1]).OptRuleDetails.Count);

            // The same JSON value is written onto every listed rule, and OptRuleXml then contains
            // the begin value 3. Text that is not JSON makes the whole call return false.
            Assert.True(rules.BatchValueAccredit(ids, "{\"BeginVal\":3,\"EnableBegin\":true}", "", false, false, false, false, 2));
            Assert.All(ids, id => Assert.Contains("3", rules.GetDetail(id).OptRuleXml));
            Assert.False(rules.BatchValueAccredit(ids, "not json", "", false, false, false, false, 2));
        }

        [Fact]
        public void J16_PagesInspectsSuspendsAndDeletes()
        {
            // Rules for Ann, Bob and the Sales department, in that order in RuleIDs.
            var ids = rules.RegRules(Reg(new[] { Ann, Bob, Ogu(OguType.Dept, org.Sales.DeptId) }, View)).RuleIDs.ToArray();
            // OrgType 1 with OrgID set to Ann's user id narrows the page to her rule. Status -2
            // and IsSuspend -1 are the values the test uses to let her rule through. Page size 10
            // and page 1 hold every match.
            var page = rules.GetPageListByPoco(new Criteria(), new FuncPerCondition { OrgType = 1, OrgID = org.Ann.UserId, Status = -2, IsSuspend = -1 }, 10, 1, true);
            // ObjName carries the holder's display name in the paged rows.
            var row = page.Entities.Cast<OptRuleQuery>().Single();
            Assert.Equal("Ann", row.ObjName);
            Assert.Equal(1, page.TotalCount);

            var detail = rules.GetDetail(row.RuleId);
            Assert.Equal(View, detail.Functions.FullCode);
            // All three rules belong to one function, so their resources collapse to the single
            // "Sales.Order".
            Assert.Equal("Sales.Order", rules.GetResourceByRuleIDS(ids).Single().FullCode);

            // BatchSuspendRule reports 0 here even though the rule is suspended, as the next check
            // shows.
            Assert.Equal(0, rules.BatchSuspendRule(new[] { row.RuleId }, true));
            Assert.True(rules.GetEntity(row.RuleId).Suspend);

            // A detail with ObjID "5" is saved directly onto Bob's rule, ids[1]. GetOguByDetailID
            // then finds the holder of a View rule carrying that ObjID.
            var d = Detail("5");
            d.OptRule = new OptRule { RuleId = ids[1] };
            Svc<IOptRuleDetailService>().InsertEntity(d);
            Assert.Equal("Bob", rules.GetOguByDetailID(View, Detail("5")).Single().Name);

            // BatchDelRule returns the number of rules deleted, here 1.
            Assert.Equal(1, rules.BatchDelRule(new[] { ids[1] }));
            // After the Sales department is disabled, ClearByOgu removes its rule. Only Ann's rule
            // is left.
            org.Sales.State = DeptState.Disabled;
            Svc<IDeptService>().UpdateEntity(org.Sales);
            rules.ClearByOgu();
            Assert.Equal(new[] { row.RuleId }, RulesOf(View).Select(r => r.RuleId));
        }

        /// <summary>
        /// Pages with Status -1 and the given LastLogID and returns the rule ids sorted. The test
        /// below shows the result is exactly the rules of the RegRules call that produced that log
        /// id. Only one page of 10 is read.
        /// </summary>
        long[] ReadAfter(long lastLogId)
        {
            var con = new FuncPerCondition { OrgType = -1, Status = -1, IsSuspend = -1, LastLogID = lastLogId };
            return rules.GetPageListByPoco(new Criteria(), con, 10, 1, true).Entities.Cast<OptRuleQuery>().Select(r => r.RuleId).OrderBy(x => x).ToArray();
        }

        [Fact]
        public void J16_TheLogOfAChangeIsWhatPagingWithStatusMinusOneReads()
        {
            api.AccreditFn(Ann, View);
            var reg = rules.RegRules(Reg(new[] { Bob }, View, Export));
            // Ann's earlier rule from AccreditFn is not part of this registration's log, so only
            // Bob's two rules come back.
            Assert.Equal(reg.RuleIDs.OrderBy(x => x), ReadAfter(reg.LastLogID));
            var again = rules.RegRules(Reg(new[] { Ann }, View));
            // Re-registering Ann's existing rule logs it again, and reading by the new LastLogID
            // returns just that rule.
            Assert.Equal(again.RuleIDs, ReadAfter(again.LastLogID));
        }

        [Fact]
        public void J17_AuditNeedsTheAuditRightAndTheSettingShipsWithTheComponent()
        {
            // NeedAccredit is already on without any setup, so new rules start unaudited and
            // auditing needs the audit right.
            Assert.True(AuthServiceUtil.NeedAccredit());
            // The audit right is itself a bool function with this fixed code. Only Ann is granted
            // it.
            api.RegFunctionOfBoolType(NewFunction("VALRELIO.Auth.Biz.NewFuncPerManage.AuditPermit"));
            api.AccreditFn(Ann, "VALRELIO.Auth.Biz.NewFuncPerManage.AuditPermit");
            api.AccreditFn(Bob, View);
            var rule = RulesOf(View).Single();
            Assert.False(rule.IsAudited);

            // As Bob, who lacks the audit right, AuditPermit throws AuthBizException.
            DataContextManager.SessionContext = new SessionContext(org.Bob.UserId.ToString(), 2052, "t");
            Assert.Throws<AuthBizException>(() => rules.AuditPermit(new[] { rule.RuleId }));
            DataContextManager.SessionContext = new SessionContext(org.Ann.UserId.ToString(), 2052, "t");
            // As Ann, AuditPermit returns the ids it audited and sets IsAudited on each of them.
            Assert.Equal(new[] { rule.RuleId }, rules.AuditPermit(new[] { rule.RuleId }));
            Assert.True(rules.GetEntity(rule.RuleId).IsAudited);
        }

        [Fact]
        public void J18_WriteLogWritesOneEntryPerRuleForANumericSessionUser()
        {
            api.AccreditFn(Ann, View);
            var rule = RulesOf(View).Single();
            var log = Svc<IOptLogService>();
            // WriteLog returns one log id per rule passed in, and each entry copies the rule's id
            // and function code.
            var ids = log.WriteLog(new[] { rule }, OptLogType.Delete);
            var written = log.GetEntity(ids.Single());
            // Under the session left by the constructor the expected LogUserID is 0.
            Assert.Equal(new object[] { OptLogType.Delete, rule.RuleId, View, 0L }, new object[] { written.LogType, written.OptRuleID, written.OptFullCode, written.LogUserID });

            // A session user id that is not numeric makes WriteLog write nothing and return an
            // empty list.
            DataContextManager.SessionContext = new SessionContext("host", 2052, "t");
            Assert.Empty(log.WriteLog(new[] { rule }, OptLogType.Delete));
        }

        [Fact]
        public void J16_ASuspendedRuleNoLongerCountsAmongTheActiveRules()
        {
            api.AccreditFn(Ann, View);
            api.AccreditFn(Bob, View);
            Assert.True(api.BanAuthority(Ann, View));
            // OrgType 0 and Status -2 stay fixed, and only IsSuspend varies. 0 returns the one
            // active rule and 1 the one suspended rule; Single() fails if either returns more.
            Func<int, OptRuleQuery> only = suspend => rules.GetPageListByPoco(new Criteria(),
                new FuncPerCondition { OrgType = 0, Status = -2, IsSuspend = suspend }, 10, 1, true).Entities.Cast<OptRuleQuery>().Single();
            Assert.Equal(org.Bob.UserId, only(0).UserRel_OrgUser_UserId);
            Assert.Equal(org.Ann.UserId, only(1).UserRel_OrgUser_UserId);
        }

        /// <summary>
        /// Test processer that records every rule handed to ProcessOp and sets Inherit on it, so
        /// its effect shows up on the stored rules. OguType and OpType decide which rules it is
        /// given; the resource and template hooks do nothing.
        /// </summary>
        class Mark : IOguProcesser, IOpProcesser
        {
            public OguType OguType { get; set; }
            public OptType OpType { get; set; }
            public List<OptRule> Seen = new List<OptRule>();
            public void ProcessOp(OptRule r) { Seen.Add(r); r.Inherit = true; }
            public void ProcessRes(ResourceRule r) { }
            public void ProcessResTpl(Template t) { }
            public void ProcessFnTpl(FnTemplate t) { }
        }

        [Fact]
        public void J30_ProcessersOfTheRuleKindReachEachRuleBuilt()
        {
            var users = new Mark { OguType = OguType.User };
            var depts = new Mark { OguType = OguType.Dept };
            var fns = new Mark { OpType = OptType.Function };
            var p = Reg(new[] { Ann, Bob }, View);
            p.OguProcesser.Add(users);
            p.OguProcesser.Add(depts);
            p.OpProcesser.Add(fns);
            rules.RegRules(p);
            // The user-kind processer sees both user rules and the department-kind one sees none.
            // The function processer sees both rules as well.
            Assert.Equal(2, users.Seen.Count);
            Assert.Empty(depts.Seen);
            Assert.Equal(2, fns.Seen.Count);
            // Inherit is stored as true on every View rule, so the processers run before the rules
            // are saved.
            Assert.All(RulesOf(View), r => Assert.True(r.Inherit));
        }
    }
}
