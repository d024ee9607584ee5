/*
 * Tests sub-administrator scopes kept by the dispense rule service. Rules are registered per user,
 * role or role group, and each gets organisation objects and module codes as its range, which then
 * shape what the logged-in sub-administrator sees. Each test creates the organisation and sets up
 * scopes as the administrator, often through MakeSubAdmin with InRange. It then logs in as Ann or
 * Bob to check the scope, the org picker, the listed rules or the script functions from their
 * side.
 */
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Utils;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>J21 (sub-administrator scopes), J22 (the current administrator's scope), J26 (org picker in that scope).</summary>
    public class DispenseTests : TestBase
    {
        [Fact]
        public void J21_DefinesListsAndDeletesSubAdminScopes()
        {
            var org = CreateOrg();
            LoginAdmin();
            var svc = Svc<IDispenseRuleService>();
            // MakeSubAdmin returns the id of Ann's rule, limited to the Sales department.
            long ann = MakeSubAdmin(org.Ann, InRange(org.Sales));
            // Bob's rule sets DisOptAll and has no org range; RegDispense returns one id per rule
            // passed.
            long bob = svc.RegDispense(new[] { new DispenseRule { User = new User { UserId = org.Bob.UserId }, DisOptAll = true } }).Single();
            // Registering Ann again returns her existing rule id, not a new one.
            Assert.Equal(new[] { ann }, svc.RegDispense(new[] { new DispenseRule { User = new User { UserId = org.Ann.UserId } } }));

            var rule = svc.GetEntity(ann);
            Assert.Equal("Sales", rule.OrgRangeList.Single().Name);

            // The two calls differ only in their first number and each returns one rule: 2 gives
            // Bob's, without an org range, and 1 gives Ann's, with one.
            var page = svc.GetPageListByPoco(new FuncPerCondition(), 2, 1, true);
            var row = ((List<DispenseQuery>)page.Entities).Single();
            Assert.Equal(bob, row.DispenseRuleId);
            Assert.False(row.HasOrgRange);
            row = ((List<DispenseQuery>)svc.GetPageListByPoco(new FuncPerCondition(), 1, 1, true).Entities).Single();
            Assert.True(row.HasOrgRange);

            // The mini query is looked up by its registered name and cast to its row type; OU_Name
            // holds the name of the rule's user.
            var mini = ServiceFactory.GetQueryService("VALRELIO.Auth.Biz.DispenseMiniQuery")
                .GetEntityList(new Criteria().SetFilter(Filter.Equal("DispenseRuleId", ann))) as List<DispenseMiniQuery>;
            Assert.Equal("Ann", mini.Single().OU_Name);

            // Deleting a rule also removes its dispense objects, which are its stored org range.
            Assert.True(svc.BatchDelete(new[] { ann }));
            Assert.Null(svc.GetEntityList(new Criteria().SetFilter(Filter.Equal("DispenseRuleId", ann))).SingleOrDefault());
            Assert.Empty(Svc<IDispenseObjectService>().GetEntityList(new Criteria().SetFilter(Filter.Equal("DispenseRule", ann))));
            // Role Boss (id 5) and role group Managers (id 4) are two scopes, though type ^ id is 7 for both.
            long boss = svc.RegDispense(new[] { new DispenseRule { Role = new Role { RoleId = org.Boss.RoleId } } }).Single();
            var both = svc.RegDispense(new[] { new DispenseRule { Role = new Role { RoleId = org.Boss.RoleId } },
                new DispenseRule { RoleGroup = new RoleGroup { RoleGroupId = org.Managers.RoleGroupId } } });
            // Boss's existing id comes back last, while the role group gets a new id, which comes
            // first.
            Assert.Equal(boss, both.Last());
            Assert.NotEqual(boss, both.First());

            // Rules 2 and 3 both given users 6 and 7 of Sales: four rows, though rule ^ id meets for (2, 6) and (3, 7).
            var cmd = new SetDispenseCmdData();
            cmd.ID.Add(bob); cmd.ID.Add(boss);
            foreach (var u in new[] { org.Ann, org.Bob })
                cmd.OrgObjects.Add(new DispenseObject { ObjectId = u.UserId, ObjectType = (int)OrgTypes.User, ObjectFullCode = org.Sales.FullDeptId });
            // Each org object is stored for each rule id in the command, so two rules and two
            // users give four rows.
            svc.SetDispenseRange(cmd);
            Assert.Equal(4, Svc<IDispenseObjectService>().GetEntityList(new Criteria().SetFilter(Filter.In("DispenseRule", new[] { bob, boss }))).Count);
        }

        [Fact]
        public void J22_WorksOutTheCurrentAdministratorsScope()
        {
            var org = CreateOrg();
            LoginAdmin();
            var svc = Svc<IDispenseRuleService>();
            MakeSubAdmin(org.Ann, InRange(org.Sales));
            var all = svc.GetCurrentDispense();
            // The administrator's scope covers all objects and all operations, and the
            // administrator counts as a dispense administrator.
            Assert.True(all.DisObjectAll && all.DisOptAll && svc.IsDeipenseAdmin());

            AuthContext.Login(org.AnnRel.UserRelId);
            Assert.True(svc.IsDeipenseAdmin());
            var range = svc.GetCurrentDispense();
            Assert.False(range.DisObjectAll);
            // Ann's range is exactly the Sales department.
            Assert.Equal(org.Sales.DeptId, range.OrgRangeList.Single().Id);

            AuthContext.Login(org.BobRel.UserRelId);
            // Bob has no rule, so he is not a dispense administrator and his range is empty.
            Assert.False(svc.IsDeipenseAdmin());
            range = svc.GetCurrentDispense();
            Assert.False(range.DisObjectAll);
            Assert.Empty(range.OrgRangeList);
        }

        [Fact]
        public void J26_OrgPickerShowsOnlyTheAdministratorsScope()
        {
            var org = CreateOrg();
            var plant = new Dept { Name = "Plant", ParentDeptId = org.Head.DeptId };
            Svc<IDeptService>().InsertEntity(plant);
            LoginAdmin();
            MakeSubAdmin(org.Ann, InRange(org.Sales));
            var picker = Svc<IMateDataServiceService>();
            int type = (int)VicType.Dept;

            var root = picker.GetOguRoot(type).Single();
            // The administrator's root is checkable, and both departments below Head office are
            // listed, including Plant.
            Assert.True(root.checkable);
            Assert.Equal(new[] { "Plant", "Sales" }, picker.GetOguChild(type, org.Head.DeptId, (OguType)root.Type).Select(n => n.Name).OrderBy(n => n));

            AuthContext.Login(org.AnnRel.UserRelId);
            root = picker.GetOguRoot(type).Single();
            // Ann still gets Head office as a root to navigate from, but cannot check it; below it
            // only Sales, her range, is shown and checkable.
            Assert.Equal("Head office", root.Name);
            Assert.False(root.checkable);
            var child = picker.GetOguChild(type, org.Head.DeptId, (OguType)root.Type).Single();
            Assert.Equal("Sales", child.Name);
            Assert.True(child.checkable);
        }

        [Fact]
        public void J26_RestrictedSubAdminPicksTheUsersAndRolesInTheirRange()
        {
            var org = CreateOrg();
            var clerk = new Role { Name = "Clerk", RoleGroupId = org.All.RoleGroupId };
            Svc<IRoleService>().InsertEntity(clerk);
            LoginAdmin();
            MakeSubAdmin(org.Ann, InRange(org.Sales), InRange(org.Managers));

            AuthContext.Login(org.AnnRel.UserRelId);
            var picker = Svc<IMateDataServiceService>();
            Assert.Equal(new[] { "Ann" }, picker.GetOguChild((int)VicType.UserAndDept, org.Sales.DeptId, OguType.Group).Select(n => n.Name));
            // Bob is not among Head office's children for Ann.
            Assert.DoesNotContain(picker.GetOguChild((int)VicType.UserAndDept, org.Head.DeptId, OguType.Group), n => n.Name == "Bob");
            // Managers is in her range, so its role Boss is shown as checkable.
            var role = Assert.Single(picker.GetOguChild((int)VicType.RoleGroupAndRole, org.Managers.RoleGroupId, OguType.RoleGroup));
            Assert.True(role.Name == "Boss" && role.checkable);
            // Within All, only Managers is listed and it cannot be checked; the new role Clerk,
            // outside her range, is hidden.
            var group = Assert.Single(picker.GetOguChild((int)VicType.RoleGroupAndRole, org.All.RoleGroupId, OguType.RoleGroup));
            Assert.True(group.Name == "Managers" && !group.checkable);
        }

        [Fact]
        public void ScriptFunctionsOfOrgTypesAreForFullAdministratorsOnly()
        {
            var org = CreateOrg();
            LoginAdmin();
            MakeSubAdmin(org.Ann, InRange(org.Sales));
            var meta = Svc<IMateDataServiceService>();
            // The descriptor names the entity type VALRELIO.Org.User. Script functions for it are
            // listed for the administrator, but none are listed for Ann.
            string desc = "{\"TypeName\":\"VALRELIO.Org.User\"}";
            Assert.NotEmpty(meta.GetScriptFunctions("EntityAdapter", desc));
            AuthContext.Login(org.AnnRel.UserRelId);
            Assert.Empty(meta.GetScriptFunctions("EntityAdapter", desc));
        }

        [Fact]
        public void SubAdminsOrgUnitsIncludeTheDepartmentsBelowTheGivenOne()
        {
            var org = CreateOrg();
            var team = new Dept { Name = "Team", ParentDeptId = org.Sales.DeptId };
            Svc<IDeptService>().InsertEntity(team);
            LoginAdmin();
            MakeSubAdmin(org.Ann, InRange(org.Sales));
            AuthContext.Login(org.AnnRel.UserRelId);
            OrgUnit Unit(Dept d) { return new OrgUnit { Id = d.DeptId, ObjType = (int)OrgTypes.Dept }; }
            OrgUnit[] Users() { return new[] { org.Ann, org.Bob }.Select(u => new OrgUnit { Id = u.UserId, ObjType = (int)OrgTypes.User }).ToArray(); }
            // From Head office, Sales, Team, Ann and Bob, the call keeps Sales, Team below it and
            // Ann, and drops Head office and Bob.
            var units = Svc<IDispenseRuleService>().GetCurrentDispenseOrgUnits(new[] { Unit(org.Head), Unit(org.Sales), Unit(team) }.Concat(Users()).ToArray());
            Assert.Equal(new[] { "Ann", "Sales", "Team" }, units.Select(u => u.Name).OrderBy(n => n));
        }

        [Fact]
        public void ModuleRangeLimitsTheFunctionRulesListed()
        {
            var org = CreateOrg();
            LoginAdmin();
            var api = Svc<IAuthAPIService>();
            api.RegDataResource(NewResource("Sales.Order"));
            api.RegFunction(NewFunction("Sales.Order.View"), "Sales.Order");
            api.RegDataResource(NewResource("Buy.Order"));
            api.RegFunction(NewFunction("Buy.Order.View"), "Buy.Order");
            var ann = Ogu(OguType.User, org.Ann.UserId);
            api.AccreditFn(ann, "Sales.Order.View");
            api.AccreditFn(ann, "Buy.Order.View");

            var svc = Svc<IDispenseRuleService>();
            // Bob's rule covers all objects, and the command keeps that while limiting his
            // operations to module "Sales" with OptType 8.
            long id = svc.RegDispense(new[] { new DispenseRule { User = new User { UserId = org.Bob.UserId }, DisObjectAll = true } }).Single();
            var cmd = new SetDispenseCmdData { IsDisObjectAll = true };
            cmd.ID.Add(id);
            cmd.Opts.Add(new DispenseOpt { OptId = 1, OptFullCode = "Sales", OptType = 8 });
            svc.SetDispenseRange(cmd);

            var con = new FuncPerCondition { IsSuspend = -1, Status = -2 };
            // The same condition and page are used for both listings, so only the login differs
            // between them.
            System.Func<IEnumerable<string>> listed = () => ((List<OptRuleQuery>)Svc<IOptRuleService>()
                .GetPageListByPoco(new Criteria(), con, 10, 1, true).Entities).Select(r => r.OptFullCode).OrderBy(c => c);
            // The administrator sees the rules for both functions granted to Ann.
            Assert.Equal(new[] { "Buy.Order.View", "Sales.Order.View" }, listed());
            AuthContext.Login(org.BobRel.UserRelId);
            // Bob's module range "Sales" leaves only the rule for Sales.Order.View.
            Assert.Equal(new[] { "Sales.Order.View" }, listed());
        }
    }
}
