/*
 * Exercises the template service and the resource rule service, resolving each through Svc<T>.
 * Every test first stores a data resource with Resource, then builds templates or rules on it and
 * checks what the services give back. The rules are registered with RegRules, passing org units,
 * processers, resources, flags and a label by position. Seen stands in for both processer kinds:
 * it collects the rules it is handed and sets their Label to 7, so J19 can check that changes a
 * processer makes are saved. Several checks read whole tables, such as Rules() or
 * GetEntityList(null), and expect exact counts, so each test counts on starting with no stored
 * rules, templates or details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Interface;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Res.Per.Services;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
using VALRELIO.Runtime.Biz.Query;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>J11 (resource templates), J19 (registering resource rules and their range), J20 (searching,
    /// suspending and deleting them).</summary>
    public class ResourceRuleTests : TestBase
    {
        /// <summary>Records the rules a processer is handed.</summary>
        class Seen : IOguProcesser, IOpProcesser
        {
            public OguType OguType { get; set; }
            public OptType OpType { get; set; }
            public List<ResourceRule> Rules = new List<ResourceRule>();
            /// <summary>
            /// Setting Label to 7 is how J19 checks that RegRules saves each rule after the
            /// processers have seen it: every stored rule must carry 7.
            /// </summary>
            public void ProcessRes(ResourceRule r) { Rules.Add(r); r.Label = 7; }
            /// <summary>
            /// These hooks record nothing. In J19 the op-processer slot is still expected to
            /// collect all three rules, so those rules reach it through ProcessRes.
            /// </summary>
            public void ProcessOp(OptRule r) { }
            public void ProcessResTpl(Template t) { }
            public void ProcessFnTpl(FnTemplate t) { }
        }

        /// <summary>
        /// Registers the resource through the API service and reads it back by FullCode. Single
        /// throws if the lookup finds no row or more than one, so this must not be called twice
        /// with the same code in one test.
        /// </summary>
        static DataResource Resource(string code)
        {
            Svc<IAuthAPIService>().RegDataResource(NewResource(code));
            return Svc<IDataResourceService>().GetEntityList(new Criteria().SetFilter(Filter.Equal("FullCode", code))).Single();
        }

        /// <summary>
        /// Starts from GetEmptyEntityByResourceId so that the resource and module code are already
        /// filled in. J11 shows the blank's ModuleCode equals the resource's full code and its
        /// TemplateId is 0.
        /// </summary>
        static Template NewTemplate(long resourceId, string name)
        {
            var t = Svc<ITemplateService>().GetEmptyEntityByResourceId(resourceId);
            t.TemplateName = name;
            return t;
        }

        /// <summary>
        /// Only ObjID varies, so tests compare detail sets by sorting their ObjIDs.
        /// </summary>
        static TemplateDetails TplDetail(string objId)
        {
            return new TemplateDetails { ObjID = objId, Name = "Ann", Type = 1, FullType = "VALRELIO.Org.User" };
        }

        /// <summary>
        /// ResourceId is cast to int for ResParams.ID, and ResType marks the entry as a resource
        /// rather than a template.
        /// </summary>
        static ResParams Res(DataResource r) { return new ResParams { ID = (int)r.ResourceId, ResType = (int)ResNodeType.Resource, ResFullCode = r.FullCode }; }

        static List<ResourceRule> Rules() { return Svc<IResourceRuleService>().GetEntityList(null).ToList(); }

        [Fact]
        public void J11_InsertsFindsAndForcesTemplates()
        {
            var svc = Svc<ITemplateService>();
            var res = Resource("Sales.Order");
            var blank = svc.GetEmptyEntityByResourceId(res.ResourceId);
            Assert.Equal("Sales.Order", blank.ModuleCode);
            Assert.Equal(0, blank.TemplateId);

            var t = NewTemplate(res.ResourceId, "Mine");
            t.TemplateDetails.Add(TplDetail("1"));
            // The name check is per resource: a second "Mine" on the same resource is refused with
            // AuthBizException.
            long id = svc.UnForceInsertEntity(t);
            Assert.True(id > 0);
            Assert.Throws<AuthBizException>(() => svc.UnForceInsertEntity(NewTemplate(res.ResourceId, "Mine")));

            // TemplateRuleXml was never set by the test, yet it is expected to be non-empty after
            // the insert. The template's FullCode starts with the resource code followed by a dot.
            var detail = svc.GetDetail(id);
            Assert.Equal("Sales.Order", detail.Resource.FullCode);
            Assert.StartsWith("Sales.Order.", detail.FullCode);
            Assert.False(string.IsNullOrEmpty(detail.TemplateRuleXml));
            Assert.Single(detail.TemplateDetails);

            // ForceInsertEntity matches on Code and overwrites the stored row. It returns the same
            // id, sets IsAll and replaces detail "1" with "2" and "3". Without a matching Code
            // ("Nobody"), it throws instead.
            var forced = NewTemplate(res.ResourceId, "Mine");
            forced.Code = detail.Code;
            forced.IsAll = true;
            forced.TemplateDetails.Add(TplDetail("2"));
            forced.TemplateDetails.Add(TplDetail("3"));
            Assert.Equal(id, svc.ForceInsertEntity(forced));
            Assert.True(svc.GetDetail(id).IsAll);
            Assert.Equal(new[] { "2", "3" }, svc.GetDetail(id).TemplateDetails.Select(d => d.ObjID).OrderBy(x => x));
            Assert.Throws<AuthBizException>(() => svc.ForceInsertEntity(NewTemplate(res.ResourceId, "Nobody")));

            // A template on a second resource checks that the search narrows by ResModuleFullCode.
            // "Min" then matches "Mine" by part of the name, leaving one row.
            svc.UnForceInsertEntity(NewTemplate(Resource("Sales.Invoice").ResourceId, "Other"));
            var page = svc.GetPagedListByPoco(new FuncPerCondition { ResModuleFullCode = "Sales.Order", Filter = "Min" }, 1, 10, true);
            var row = Assert.Single(page.Entities.Cast<TemplateQuery>());
            Assert.Equal(id, row.TemplateId);
            Assert.Equal("Sales.Order", row.Resource_Name);
        }

        [Fact]
        public void J11_AccreditsUpdatesAndDeletesTemplates()
        {
            var svc = Svc<ITemplateService>();
            var res = Resource("Sales.Order");
            long a = svc.UnForceInsertEntity(NewTemplate(res.ResourceId, "A"));
            long b = svc.UnForceInsertEntity(NewTemplate(res.ResourceId, "B"));

            // BatchAccredit gives every listed template the same IsAll and the same details. Two
            // templates with two details each make 4 rows in the details table.
            var info = new AccreditInfo { IsAll = true };
            info.IDs.Add(a); info.IDs.Add(b);
            Assert.True(svc.BatchAccredit(info, new[] { TplDetail("1"), TplDetail("2") }));
            foreach (long id in new[] { a, b })
            {
                var t = svc.GetDetail(id);
                Assert.True(t.IsAll);
                Assert.Equal(new[] { "1", "2" }, t.TemplateDetails.Select(d => d.ObjID).OrderBy(x => x));
            }
            Assert.Equal(4, Svc<ITemplateDetailsService>().GetEntityList(null).Count);

            // Only one default template per resource; an update keeps the details.
            var db = svc.GetDetail(b); db.IsDefault = true; svc.UpdateEntity(db);
            // Making a the default clears b's flag, and GetDetail plus UpdateEntity leaves a's two
            // details in place.
            var da = svc.GetDetail(a); da.IsDefault = true; svc.UpdateEntity(da);
            Assert.False(svc.GetEntity(b).IsDefault);
            Assert.True(svc.GetEntity(a).IsDefault);
            Assert.Equal(2, svc.GetDetail(a).TemplateDetails.Count);
            // Saving b unchanged, with IsDefault false, does not take the default away from a.
            svc.UpdateEntity(svc.GetDetail(b));
            Assert.True(svc.GetEntity(a).IsDefault);

            var ta = svc.GetEntity(a); var tb = svc.GetEntity(b);
            ta.TemplateName = "A2";
            svc.BatchUpdateEntity(new[] { ta, tb });
            Assert.Equal("A2", svc.GetEntity(a).TemplateName);
            // Renaming b to a's name "A2" makes the batch update fail. Any exception type is
            // accepted.
            tb.TemplateName = "A2";
            Assert.ThrowsAny<Exception>(() => svc.BatchUpdateEntity(new[] { tb }));

            svc.BatchDeleteEntity(new[] { a, b });
            Assert.Empty(svc.GetEntityList(null));
        }

        [Fact]
        public void TemplateInUseByAFunctionIsNotDeleted()
        {
            var svc = Svc<ITemplateService>();
            var res = Resource("Sales.Order");
            long used = svc.UnForceInsertEntity(NewTemplate(res.ResourceId, "Used"));
            long free = svc.UnForceInsertEntity(NewTemplate(res.ResourceId, "Free"));
            // A function registered with Template set to "Used" puts that template in use. "Free"
            // is only referenced by a resource rule, through a ResParams entry of type Template.
            var fn = NewFunction("Sales.Order.View");
            fn.Template = new Template { TemplateId = used };
            Assert.True(Svc<IAuthAPIService>().RegFunction(fn, "Sales.Order"));
            var o = CreateOrg();
            var rule = Svc<IResourceRuleService>().RegRules(new[] { Ogu(OguType.Dept, o.Sales.DeptId) }, null,
                new[] { new ResParams { ID = (int)free, ResType = (int)ResNodeType.Template, ResFullCode = "T" } }, null, false, 0, false, false).Single();

            // The batch is refused as a whole: the message names "Used" and both templates remain.
            var ex = Assert.Throws<AuthBizException>(() => svc.BatchDeleteEntity(new[] { used, free }));
            Assert.Contains("Used", ex.Message);
            Assert.Equal(2, svc.GetEntityList(null).Count);
            Assert.Throws<AuthBizException>(() => svc.DeleteEntity(used));

            // Deleting "Free" returns 1 and does not remove the rule that pointed at it; the
            // rule's Template becomes null.
            Assert.Equal(1, svc.DeleteEntity(free));
            Assert.Null(Svc<IResourceRuleService>().GetEntity(rule).Template);
        }

        [Fact]
        public void J19_RegistersRulesAndSetsTheirRange()
        {
            var o = CreateOrg();
            var res = Resource("Sales.Order");
            var svc = Svc<IResourceRuleService>();
            var dept = new Seen { OguType = OguType.Dept };
            var role = new Seen { OguType = OguType.Role };
            var op = new Seen();
            // RegRules returns one id per org unit. Each org processer gets only the rules for its
            // own OguType, so the user rule reaches neither of them, while the op processer gets
            // all three.
            long[] ids = svc.RegRules(new[] { Ogu(OguType.Dept, o.Sales.DeptId), Ogu(OguType.Role, o.Boss.RoleId), Ogu(OguType.User, o.AnnRel.UserRelId) },
                new IOguProcesser[] { dept, role }, new[] { Res(res) }, new IOpProcesser[] { op }, true, 0, false, false);
            Assert.Equal(3, ids.Length);
            Assert.Equal(o.Sales.DeptId, Assert.Single(dept.Rules).Dept.DeptId);
            Assert.Equal(o.Boss.RoleId, Assert.Single(role.Rules).Role.RoleId);
            Assert.Equal(3, op.Rules.Count);
            Assert.All(Rules(), r => Assert.Equal(7, r.Label));

            // One detail applied to the first two rules gives one stored detail row linked to
            // each. Its ObjID is written into each rule's ResRule XML as <value>42</value>, and
            // IsAll stays false.
            var info = new AccreditInfo { KeyName = "VALRELIO.Org.User.UserId", IsInherit = true };
            info.IDs.Add(ids[0]); info.IDs.Add(ids[1]);
            var details = new[] { new ResRuleDetails { ObjID = "42", Name = "Ann", Type = 1, FullType = "VALRELIO.Org.User" } };
            Assert.True(svc.BatchAccredit(info, details));
            var stored = Svc<IResRuleDetailsService>().GetEntityList(null);
            Assert.Equal(new[] { ids[0], ids[1] }, stored.Select(d => d.ResRule.ResouceRuleId).OrderBy(x => x));
            var first = svc.GetDetail(ids[0]);
            Assert.Contains("<value>42</value>", first.ResRule);
            Assert.False(first.IsAll);

            // BatchValueAccredit stores the given RuleData and ResRule strings as they are, and
            // the final 3 becomes the rule's Label.
            Assert.True(svc.BatchValueAccredit(new[] { ids[2] }, "{\"a\":1}", "<x/>", true, false, true, 3));
            var third = svc.GetDetail(ids[2]);
            Assert.Equal("{\"a\":1}", third.RuleData);
            Assert.Equal("<x/>", third.ResRule);
            Assert.Equal(3, third.Label);
        }

        [Fact]
        public void RegisteringTheSameRuleTwiceUpdatesIt()
        {
            var o = CreateOrg();
            var res = Resource("Sales.Order");
            var svc = Svc<IResourceRuleService>();
            var ogus = new[] { Ogu(OguType.Dept, o.Sales.DeptId) };
            long[] first = svc.RegRules(ogus, null, new[] { Res(res) }, null, false, 0, false, false);
            // Registering the same org unit and resource again returns the same ids and updates
            // the one stored rule. The later call's true/5/true/true arguments give IsAll,
            // IsDefault and Label 5.
            Assert.Equal(first, svc.RegRules(ogus, null, new[] { Res(res) }, null, true, 5, true, true));
            var rule = Assert.Single(Rules());
            Assert.True(rule.IsAll);
            Assert.True(rule.IsDefault);
            Assert.Equal(5, rule.Label);
        }

        [Fact]
        public void J20_SearchesInspectsSuspendsAndDeletesRules()
        {
            var o = CreateOrg();
            var res = Resource("Sales.Order");
            var svc = Svc<IResourceRuleService>();
            long[] ids = svc.RegRules(new[] { Ogu(OguType.Dept, o.Sales.DeptId), Ogu(OguType.User, o.AnnRel.UserRelId) }, null,
                new[] { Res(res) }, null, false, 0, false, false);

            // With IsSuspend -1, Status -2 and OrgType -1 both rules are returned, so these values
            // do not narrow the search.
            var all = svc.GetPageListByPoco(new FuncPerCondition { IsSuspend = -1, Status = -2, OrgType = -1 }, 10, 1, true);
            Assert.Equal(2, all.Entities.Count);
            // The lowercase "ann" still finds the user rule, whose ObjName is "Ann" and ObjectType
            // 1; the dept rule is left out.
            var ann = svc.GetPageListByPoco(new FuncPerCondition { Filter = "ann", IsSuspend = -1, Status = -2, OrgType = -1 }, 10, 1, true);
            var row = Assert.Single(ann.Entities.Cast<ResRuleQuery>());
            Assert.Equal(1, row.ObjectType);
            Assert.Equal("Ann", row.ObjName);
            Assert.Equal("Sales.Order", row.Resource_Name);

            Assert.Equal("Sales.Order", svc.GetDetail(ids[0]).Resource.FullCode);

            // Head office holds Sales and Ann's post only as descendants.
            Func<bool, int> head = c => svc.GetPageListByPoco(new FuncPerCondition { IsSuspend = -1, Status = -2, OrgType = 0,
                OrgID = o.Head.DeptId, OrgFullCode = o.Head.FullDeptId, ContainChild = c }, 10, 1, true).Entities.Count;
            // ContainChild decides whether rules on descendants of the given department count: 2
            // with it and 0 without.
            Assert.Equal(2, head(true));
            Assert.Equal(0, head(false));

            var info = new AccreditInfo { KeyName = "VALRELIO.Org.User.UserId" };
            info.IDs.Add(ids[0]);
            // A detail is stored first so the delete can be checked to remove it with its rule.
            // BatchDelete returns 1 and leaves the other rule in place.
            svc.BatchAccredit(info, new[] { new ResRuleDetails { ObjID = "1", Name = "Ann", Type = 1, FullType = "VALRELIO.Org.User" } });
            Assert.Equal(1, svc.BatchDelete(new[] { ids[0] }));
            Assert.Equal(ids[1], Assert.Single(Rules()).ResouceRuleId);
            Assert.Empty(Svc<IResRuleDetailsService>().GetEntityList(null));
        }

        [Fact]
        public void SuspendedRuleKeepsItsStatusAndIsFoundAsSuspended()
        {
            var o = CreateOrg();
            var res = Resource("Sales.Order");
            var svc = Svc<IResourceRuleService>();
            long[] ids = svc.RegRules(new[] { Ogu(OguType.Dept, o.Sales.DeptId), Ogu(OguType.Role, o.Boss.RoleId) }, null,
                new[] { Res(res) }, null, false, 0, false, false);
            // Status is read before suspending to show BatchSuspend only changes Suspend.
            int before = svc.GetEntity(ids[0]).Status;
            Assert.True(svc.BatchSuspend(new[] { ids[0] }, true));
            var rule = svc.GetEntity(ids[0]);
            Assert.True(rule.Suspend);
            Assert.Equal(before, rule.Status);

            // IsSuspend 1 finds suspended rules and 0 finds active ones. After the rule is
            // resumed, both rules come back under 0.
            Func<int, IList<ResRuleQuery>> find = s => svc.GetPageListByPoco(new FuncPerCondition { IsSuspend = s, Status = -2, OrgType = -1 }, 10, 1, false)
                .Entities.Cast<ResRuleQuery>().ToList();
            Assert.Equal(ids[0], Assert.Single(find(1)).ResouceRuleId);
            Assert.Equal(ids[1], Assert.Single(find(0)).ResouceRuleId);
            Assert.True(svc.BatchSuspend(new[] { ids[0] }, false));
            Assert.Equal(2, find(0).Count);
        }
    }
}
