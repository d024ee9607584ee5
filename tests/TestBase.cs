/*
 * Base class for the tests. Each test instance points the data layer at its own in-memory SQLite
 * database. The tests also assign a static session context, and the assembly attribute makes the
 * tests run one at a time. Helpers fetch services from ServiceFactory and build a small stored
 * organisation through those services. Other helpers register sub-administrators and build unsaved
 * resource and function entities that share the module code "Sales".
 */
using System;
using System.Linq;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Services;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Utils;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.DataService;
using VALRELIO.Services.Identification;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>Each test runs on a fresh in-memory SQLite database of the stand-in.</summary>
    public abstract class TestBase
    {
        protected TestBase()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each test gets a database
            // name no other test uses. Mode=Memory with Cache=Shared lets connections that open
            // the same name share one in-memory database.
            Database.Use("Data Source=t" + Guid.NewGuid().ToString("N") + ";Mode=Memory;Cache=Shared");
        }

        protected static T Svc<T>() { return ServiceFactory.GetService<T>(); }

        /// <summary>The session of the administrator (user "0").</summary>
        protected static void LoginAdmin() { DataContextManager.SessionContext = new SessionContext("0", 2052, "t"); }

        /// <summary>
        /// OguParams stores the type as an int, so the enum value is cast.
        /// </summary>
        protected static OguParams Ogu(OguType type, long id) { return new OguParams { OguID = id, OguType = (int)type }; }

        /// <summary>The stored function with that full code, or null.</summary>
        protected static Functions FnByCode(string code)
        {
            // SingleOrDefault throws if more than one stored function has the same FullCode.
            return Svc<IFunctionsService>().GetEntityList(new Criteria().SetFilter(Filter.Equal("FullCode", code))).SingleOrDefault();
        }

        /// <summary>A stored organisation: Head office (1) with Sales (2) below it; role group All with Managers below;
        /// role Boss in Managers; users Ann (in Sales, role Boss) and Bob (in Head office).</summary>
        protected class Org
        {
            public Dept Head, Sales; public RoleGroup All, Managers; public Role Boss;
            public User Ann, Bob; public UserRel AnnRel, BobRel;
        }

        protected static Org CreateOrg()
        {
            var o = new Org();
            var depts = Svc<IDeptService>();
            // Each child reads its parent's id after the parent's InsertEntity call, so parents
            // must be inserted first.
            o.Head = new Dept { Name = "Head office" }; depts.InsertEntity(o.Head);
            o.Sales = new Dept { Name = "Sales", ParentDeptId = o.Head.DeptId }; depts.InsertEntity(o.Sales);
            var groups = Svc<IRoleGroupService>();
            o.All = new RoleGroup { Name = "All" }; groups.InsertEntity(o.All);
            o.Managers = new RoleGroup { Name = "Managers", ParentRoleGroupId = o.All.RoleGroupId }; groups.InsertEntity(o.Managers);
            o.Boss = new Role { Name = "Boss", RoleGroupId = o.Managers.RoleGroupId }; Svc<IRoleService>().InsertEntity(o.Boss);
            var users = Svc<IUserService>();
            o.Ann = new User { Name = "Ann", Code = "ann" }; users.InsertEntity(o.Ann);
            o.Bob = new User { Name = "Bob", Code = "bob" }; users.InsertEntity(o.Bob);
            var rels = Svc<IUserRelService>();
            o.AnnRel = new UserRel { UserId = o.Ann.UserId, DeptId = o.Sales.DeptId }; rels.InsertEntity(o.AnnRel);
            o.BobRel = new UserRel { UserId = o.Bob.UserId, DeptId = o.Head.DeptId }; rels.InsertEntity(o.BobRel);
            // Ann gets the role Boss through a direct RoleCacheUser row.
            Svc<IRoleCacheUserService>().InsertEntity(new RoleCacheUser { UserId = o.Ann.UserId, RoleId = o.Boss.RoleId });
            return o;
        }

        /// <summary>Makes the user a sub-administrator over the given org objects (no module range).</summary>
        protected static long MakeSubAdmin(User user, params DispenseObject[] range)
        {
            var svc = Svc<IDispenseRuleService>();
            // The rule carries a User holding only the id. Single() throws unless RegDispense
            // returns exactly one id.
            long id = svc.RegDispense(new[] { new DispenseRule { User = new User { UserId = user.UserId } } }).Single();
            var cmd = new SetDispenseCmdData();
            cmd.ID.Add(id);
            // If no range objects are passed, SetDispenseRange is called with an empty OrgObjects
            // list.
            foreach (var o in range) cmd.OrgObjects.Add(o);
            svc.SetDispenseRange(cmd);
            return id;
        }

        /// <summary>
        /// The full code comes from the entity's current FullDeptId value.
        /// </summary>
        protected static DispenseObject InRange(Dept d) { return new DispenseObject { ObjectId = d.DeptId, ObjectType = (int)OrgTypes.Dept, ObjectFullCode = d.FullDeptId }; }

        protected static DispenseObject InRange(RoleGroup g) { return new DispenseObject { ObjectId = g.RoleGroupId, ObjectType = (int)OrgTypes.RoleGroup, ObjectFullCode = g.FullRoleGroupId }; }

        protected static DataResource NewResource(string code)
        {
            // Descript is JSON naming the Functions type, and AdapterName repeats the code.
            var res = new DataResource { Name = code, FullCode = code, AdapterType = "EntityAdapter", AdapterName = code,
                Descript = "{\"TypeName\":\"VALRELIO.Auth.Biz.Fn.Functions\"}" };
            // The module "Sales" matches the ModuleCode that NewFunction uses.
            res.ResModuleRels.Add(new ResModuleRel { ModuleCode = "Sales", ModuleName = "Sales" });
            return res;
        }

        protected static Functions NewFunction(string code)
        {
            return new Functions { DisplayName = "Fn " + code, FullCode = code, ModuleCode = "Sales" };
        }
    }
}
