/*
 * Tests the permission checks and queries of IAuthAPIService on a fresh organisation with the
 * "Sales.Order" resource and its Approve and View functions. Rules are written with AccreditFn, or
 * a range call after it, and read back through CheckFnPermission, GetPermittedFunctions, range and
 * holder queries. The later tests pin down inheritance. Grants on a department or role group reach
 * members below it, but not sideways to other roles, other users or upward. Units added after a
 * check take part in later checks, and an id whose digits contain another unit's id gives no
 * relation to that unit.
 */
using System;
using System.Linq;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Res.Per.Services;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Utils;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Metadata.Engine;
using VALRELIO.Runtime.Metadata.Model.BizForm;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>J1, J3, J4 and J5 (checks and queries through IAuthAPIService), then the inheritance rules they rest on.</summary>
    public class PermissionCheckTests : TestBase
    {
        /// <summary>
        /// Initialized before the constructor body runs, so the constructor can already register
        /// through it.
        /// </summary>
        readonly IAuthAPIService api = Svc<IAuthAPIService>();
        readonly Org o;

        public PermissionCheckTests()
        {
            LoginAdmin();
            o = CreateOrg();
            Assert.True(api.RegDataResource(NewResource("Sales.Order")));
            foreach (var code in new[] { "Sales.Order.Approve", "Sales.Order.View" })
                Assert.True(api.RegFunction(NewFunction(code), "Sales.Order"));
        }

        /// <summary>
        /// Grants one function, Approve unless a code is given, to a holder of the given kind and
        /// id.
        /// </summary>
        bool Grant(OguType type, long id, string code = "Sales.Order.Approve")
        {
            return api.AccreditFn(Ogu(type, id), code);
        }

        /// <summary>
        /// Passes a new User with only the id, so the result depends on the stored placements and
        /// rules, not on other fields of the passed entity.
        /// </summary>
        bool Check(User user, string code = "Sales.Order.Approve") { return api.CheckFnPermission(new User { UserId = user.UserId }, code); }

        [Fact]
        public void J1_ChecksTheGrantedUserOnly_AlsoForTheSessionUser()
        {
            // Ann gets a second place (UserRel 3) before Carl (UserRel 4) joins her department.
            Svc<IUserRelService>().InsertEntity(new UserRel { UserId = o.Ann.UserId, DeptId = o.Head.DeptId });
            var carl = new User { Name = "Carl" };
            Svc<IUserService>().InsertEntity(carl);
            var carlRel = new UserRel { UserId = carl.UserId, DeptId = o.Sales.DeptId };
            Svc<IUserRelService>().InsertEntity(carlRel);

            Assert.True(Grant(OguType.User, carl.UserId));
            Assert.True(Check(carl));
            Assert.False(Check(o.Ann)); // a user's grant reaches no one else of the department

            // HasPermission checks the session user and needs form metadata registered under
            // "Sales.Order". A code whose form has no metadata throws AuthBizException.
            MetadataEngineFactory.Register("Sales.Order", new BizFormInfo { Name = "Sales.Order", MasterEntityName = "Sales.Order" });
            // After logging in as Carl's placement the check passes; as Bob it fails, because no
            // grant reaches him.
            Assert.True(AuthContext.Login(carlRel.UserRelId));
            Assert.True(api.HasPermission("Sales.Order.Approve"));
            Assert.True(AuthContext.Login(o.BobRel.UserRelId));
            Assert.False(api.HasPermission("Sales.Order.Approve"));
            Assert.Throws<AuthBizException>(() => api.HasPermission("No.Form.Approve"));
        }

        [Fact]
        public void J3_ListsTheUsersFunctions()
        {
            Assert.True(Grant(OguType.User, o.Ann.UserId, "Sales.Order.View"));
            Assert.True(Grant(OguType.User, o.Bob.UserId, "Sales.Order.Approve"));
            // Only Ann's own grant is listed. Bob's Approve grant does not leak into her result.
            Assert.Equal(new[] { "Sales.Order.View" }, api.GetPermittedFunctions(new User { UserId = o.Ann.UserId }).Select(f => f.FullCode));
        }

        [Fact]
        public void J4_ReadsTheIdRangeOfTheUsersRules()
        {
            // An org-type function restricted to departments, granted to Ann and then given the
            // Sales department as its range.
            Assert.True(api.RegFunctionOfOrgType(NewFunction("Sales.Order.ForDepts"), OguType.Dept));
            var ann = Ogu(OguType.User, o.Ann.UserId);
            Assert.True(api.AccreditFn(ann, "Sales.Order.ForDepts"));
            Assert.True(api.AccreditWithRangeOfOrgType(ann, "Sales.Order.ForDepts",
                new[] { new OptRuleDetail { ObjID = o.Sales.DeptId.ToString(), FullType = "Org.Dept" } }));

            var user = new User { UserId = o.Ann.UserId };
            // Both range readers return the department ids as text. Bob has no rule for the
            // function, so his range is empty.
            Assert.Equal(new[] { o.Sales.DeptId.ToString() }, api.GetPermissionRangeOfOrgType(user, "Sales.Order.ForDepts"));
            Assert.Equal(new[] { o.Sales.DeptId.ToString() }, api.GetPermissionRange(user, "Sales.Order.ForDepts"));
            Assert.Empty(api.GetPermissionRange(new User { UserId = o.Bob.UserId }, "Sales.Order.ForDepts"));
        }

        [Fact]
        public void J5_FindsTheHoldersOfAFunctionAndOfAResource()
        {
            Assert.True(Grant(OguType.Dept, o.Sales.DeptId));
            Assert.True(Grant(OguType.User, o.Bob.UserId));
            // GetFnPermittedOrgUnits lists holders of every kind by name. The department entry's
            // FullId is its FullDeptId path.
            var units = api.GetFnPermittedOrgUnits("Sales.Order.Approve");
            Assert.Equal(new[] { "Bob", "Sales" }, units.Select(u => u.Name).OrderBy(n => n));
            Assert.Equal(o.Sales.FullDeptId, units.Single(u => u.Name == "Sales").FullId);
            // Only users granted directly are listed. The Sales department's grant adds none of
            // its members.
            Assert.Equal(new[] { o.Bob.UserId }, api.GetFnPermittedUsers("Sales.Order.Approve").Select(u => u.Id));

            long resId = Svc<IDataResourceService>().GetEntityList(new Criteria().SetFilter(Filter.Equal("FullCode", "Sales.Order"))).Single().ResourceId;
            // Resource rules are written separately through IResourceRuleService. The user holder
            // is given here by Ann's UserRel id, yet the resource queries report Ann and her user
            // id.
            Svc<IResourceRuleService>().RegRules(
                new[] { Ogu(OguType.RoleGroup, o.Managers.RoleGroupId), Ogu(OguType.User, o.AnnRel.UserRelId) }, null,
                new[] { new ResParams { ID = (int)resId, ResType = (int)ResNodeType.Resource, ResFullCode = "Sales.Order" } }, null, false, 0, false, false);
            Assert.Equal(new[] { "Ann", "Managers" }, api.GetPermittedOrgUnitsByResource_UnStable("Sales.Order").Select(u => u.Name).OrderBy(n => n));
            Assert.Equal(new[] { o.Ann.UserId }, api.GetPermittedUsersByResource_UnStable("Sales.Order").Select(u => u.Id));
        }

        [Fact]
        public void Inheritance_GoesUpThroughParentDepartments()
        {
            // Eleven root depts: the last one's id holds the first one's digits (e.g. 8 and 18), yet it does not lie below it.
            var depts = Svc<IDeptService>();
            Dept d3 = null, d13 = null;
            // Inserts D3 to D13 as root departments, keeping the first in d3 and the last in d13.
            // Carl is placed in the last one.
            for (int i = 3; i <= 13; i++) { var d = new Dept { Name = "D" + i }; depts.InsertEntity(d); if (i == 3) d3 = d; d13 = d; }
            var carl = new User { Name = "Carl" };
            Svc<IUserService>().InsertEntity(carl);
            Svc<IUserRelService>().InsertEntity(new UserRel { UserId = carl.UserId, DeptId = d13.DeptId });

            // Sales lies below Head office, so a Head office grant reaches Ann.
            Assert.True(Grant(OguType.Dept, o.Head.DeptId));
            Assert.True(Check(o.Ann)); // Sales lies below Head office
            // Bob is not reached by a grant on the department below his, as the check after it
            // shows.
            Assert.True(Grant(OguType.Dept, o.Sales.DeptId, "Sales.Order.View"));
            Assert.False(Check(o.Bob, "Sales.Order.View")); // not down
            // The grant on D3 does not reach Carl in D13, even though the two are separate roots
            // whose ids may share digits.
            Assert.True(Grant(OguType.Dept, d3.DeptId, "Sales.Order.View"));
            Assert.False(Check(carl, "Sales.Order.View"));
        }

        [Fact]
        public void MembersAddedAfterTheFirstCheck_GetTheirOwnGrants()
        {
            // This first check runs before the new units exist. The later checks show they are
            // still taken into account.
            Assert.False(Check(o.Ann));
            var paint = new Dept { Name = "Paint", ParentDeptId = o.Head.DeptId };
            Svc<IDeptService>().InsertEntity(paint);
            var inspector = new Role { Name = "Inspector", RoleGroupId = o.Managers.RoleGroupId };
            Svc<IRoleService>().InsertEntity(inspector);
            var gus = new User { Name = "Gus" };
            var hal = new User { Name = "Hal" };
            Svc<IUserService>().InsertEntity(gus);
            Svc<IUserService>().InsertEntity(hal);
            Svc<IUserRelService>().InsertEntity(new UserRel { UserId = gus.UserId, DeptId = o.Sales.DeptId });
            Svc<IUserRelService>().InsertEntity(new UserRel { UserId = hal.UserId, DeptId = paint.DeptId });
            // RoleCacheUser is what links Gus to the new Inspector role, and through it to the
            // role's View grant.
            Svc<IRoleCacheUserService>().InsertEntity(new RoleCacheUser { UserId = gus.UserId, RoleId = inspector.RoleId });

            Assert.True(Grant(OguType.User, gus.UserId));
            Assert.True(Grant(OguType.Role, inspector.RoleId, "Sales.Order.View"));
            Assert.True(Grant(OguType.Dept, paint.DeptId));
            Assert.True(Check(gus) && Check(gus, "Sales.Order.View") && Check(hal));
            // Gus gets Approve from his own grant and View through Inspector, so both codes are
            // listed.
            Assert.Equal(new[] { "Sales.Order.Approve", "Sales.Order.View" }, api.GetPermittedFunctions(new User { UserId = gus.UserId }).Select(f => f.FullCode).OrderBy(c => c));
        }

        [Fact]
        public void AnIdHoldingAnothersDigits_NamesAnotherOrgUnit()
        {
            // Clerk is placed in the All role group, outside Managers.
            var clerk = new Role { Name = "Clerk", RoleGroupId = o.All.RoleGroupId }; Svc<IRoleService>().InsertEntity(clerk);
            // J4: a root role group whose id holds the digits of another root group's id does not inherit its range.
            var groups = Svc<IRoleGroupService>();
            var first = new RoleGroup { Name = "First" }; groups.InsertEntity(first);
            var last = first;
            // Keeps inserting root role groups until one has an id that contains the first group's
            // id as text, for example 5 and 15. That last group then holds the role given to Bob.
            while (!last.RoleGroupId.ToString().Contains(first.RoleGroupId.ToString()) || last == first) { last = new RoleGroup { Name = "G" }; groups.InsertEntity(last); }
            var role = new Role { Name = "R", RoleGroupId = last.RoleGroupId }; Svc<IRoleService>().InsertEntity(role);
            Svc<IRoleCacheUserService>().InsertEntity(new RoleCacheUser { UserId = o.Bob.UserId, RoleId = role.RoleId });
            Assert.True(api.RegFunctionOfOrgType(NewFunction("Sales.Order.ForDepts"), OguType.Dept));
            var grp = Ogu(OguType.RoleGroup, first.RoleGroupId);
            Assert.True(api.AccreditFn(grp, "Sales.Order.ForDepts"));
            Assert.True(api.AccreditWithRangeOfOrgType(grp, "Sales.Order.ForDepts", new[] { new OptRuleDetail { ObjID = o.Sales.DeptId.ToString(), FullType = "Org.Dept" } }));
            // The first group's range does not reach Bob through the group whose id only shares
            // its digits.
            Assert.Empty(api.GetPermissionRangeOfOrgType(new User { UserId = o.Bob.UserId }, "Sales.Order.ForDepts"));

            // J22: a role in All is outside a sub-admin range of role group Managers, whatever their ids.
            MakeSubAdmin(o.Ann, InRange(o.Managers));
            Assert.True(AuthContext.Login(o.AnnRel.UserRelId));
            Assert.Equal(new[] { "Boss" }, Svc<IDispenseRuleService>().GetCurrentDispenseOrgUnits(new[] { o.Boss, clerk }.Select(r => new OrgUnit { Id = r.RoleId, ObjType = (int)OrgTypes.Role }).ToArray()).Select(u => u.Name));
        }

        [Fact]
        public void Inheritance_GoesUpThroughRoleGroups_NotAcrossRoles()
        {
            var clerk = new Role { Name = "Clerk", RoleGroupId = o.Managers.RoleGroupId };
            Svc<IRoleService>().InsertEntity(clerk);
            Svc<IRoleCacheUserService>().InsertEntity(new RoleCacheUser { UserId = o.Bob.UserId, RoleId = clerk.RoleId });

            // Boss is in Managers, which lies below All, so a grant on All reaches Ann, who holds
            // Boss.
            Assert.True(Grant(OguType.RoleGroup, o.All.RoleGroupId));
            Assert.True(Check(o.Ann)); // role Boss is in Managers, below All
            Assert.True(Grant(OguType.Role, clerk.RoleId, "Sales.Order.View"));
            Assert.True(Check(o.Bob, "Sales.Order.View"));
            Assert.False(Check(o.Ann, "Sales.Order.View")); // a role's grant does not reach the other roles of its group
        }

        [Fact]
        public void NeverGrantedOrBannedFunction_IsNotPermitted()
        {
            // Ann holds only Approve, so View fails in the check, in the function list and in the
            // range query.
            Assert.True(Grant(OguType.User, o.Ann.UserId));
            var ann = new User { UserId = o.Ann.UserId };
            Assert.False(api.CheckFnPermission(ann, "Sales.Order.View"));
            Assert.DoesNotContain(api.GetPermittedFunctions(ann), f => f.FullCode == "Sales.Order.View");
            Assert.Empty(api.GetPermissionRange(ann, "Sales.Order.View"));

            // A banned (suspended) grant counts nowhere.
            var bob = Ogu(OguType.User, o.Bob.UserId);
            Assert.True(api.AccreditFn(bob, "Sales.Order.View"));
            // Once banned, Bob's only grant counts in none of the check, list or holder queries.
            api.BanAuthority(bob, "Sales.Order.View");
            Assert.False(Check(o.Bob, "Sales.Order.View"));
            Assert.Empty(api.GetPermittedFunctions(new User { UserId = o.Bob.UserId }));
            Assert.Empty(api.GetFnPermittedUsers("Sales.Order.View"));
        }

        [Fact]
        public void NumberRange_GrantedAndReadBack()
        {
            Assert.True(api.RegFunctionOfNumberType(NewFunction("Sales.MaxDiscount")));
            var ann = Ogu(OguType.User, o.Ann.UserId);
            Assert.True(api.AccreditFn(ann, "Sales.MaxDiscount"));
            Assert.True(api.AccreditWithRangeOfNumberType(ann, "Sales.MaxDiscount",
                new LongRange { BeginVal = 5, EndVal = 20, EnableBegin = true, EnableEnd = true }));

            // The range comes back as a LongRange with both bounds and both enable flags as they
            // were stored.
            LongRange r = api.GetPermissionRangeOfNumberType(new User { UserId = o.Ann.UserId }, "Sales.MaxDiscount");
            Assert.Equal(new object[] { 5L, 20L, true, true }, new object[] { r.BeginVal, r.EndVal, r.EnableBegin, r.EnableEnd });
        }
    }
}
