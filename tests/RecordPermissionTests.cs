/*
 * Defines a test component's records: the Doc entity over table "Doc" and the read-only DocQuery
 * over a view of it. It also defines per-record and tree permission entities with their services,
 * built on the BizObjPermission and BizTreePermission bases. The constructor inserts four docs,
 * creates the view with raw SQL and sets TargetEntityPath on both permission entities so that they
 * point at Doc. The tests then register grants, with Reg replacing a target's holders, Append
 * adding to them and Clear removing them. They check what a logged-in user may see through checks,
 * id and code lists, query filters and a join filter spliced into raw SQL.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Data.Sqlite;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Utils;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.EntityService;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>A business component's own records (table "Doc", view "DocQuery") ...</summary>
    public class Doc : BaseEntity
    {
        public const string METADATA_NAME = "VALRELIO.Tests.Doc";
        public Doc() : base(METADATA_NAME) { }
        public long DocId { get { return this.GetLong("DocId"); } set { this.SetLong("DocId", value); } }
        public string Code { get { return this.GetString("Code"); } set { this.SetString("Code", value); } }
        /// <summary>
        /// Key of the record: DocId under the entity's type name.
        /// </summary>
        public LongKey EntityKey { get { return new LongKey(GetTypeName()) { Value = DocId }; } }
    }

    public class DocQuery : SimpleEntity
    {
        public const string METADATA_NAME = "VALRELIO.Tests.DocQuery";
        public DocQuery() : base(METADATA_NAME) { }
        public long DocId { get { return this.GetLong("DocId"); } set { this.SetLong("DocId", value); } }
        public string Code { get { return this.GetString("Code"); } set { this.SetString("Code", value); } }
    }

    /// <summary>... and the permission entities and services it derives from the component's bases (tables by class).</summary>
    public class DocPermission : BizObjPermission
    {
        /// <summary>
        /// Hides the base class constant so that this entity is constructed under its own metadata
        /// name.
        /// </summary>
        public new const string METADATA_NAME = "VALRELIO.Tests.DocPermission";
        public DocPermission() : base(METADATA_NAME) { }
        public long Id { get { return this.GetLong("Id"); } set { this.SetLong("Id", value); } }
        public LongKey EntityKey { get { return new LongKey(GetTypeName()) { Value = Id }; } }
    }

    public class DocTreePermission : BizTreePermission
    {
        public new const string METADATA_NAME = "VALRELIO.Tests.DocTreePermission";
        public DocTreePermission() : base(METADATA_NAME) { }
        public long Id { get { return this.GetLong("Id"); } set { this.SetLong("Id", value); } }
        public LongKey EntityKey { get { return new LongKey(GetTypeName()) { Value = Id }; } }
    }

    /// <summary>
    /// The service is bound to the permission entity's metadata name. The tests resolve it by that
    /// name through ServiceFactory.
    /// </summary>
    [Business(DocPermission.METADATA_NAME)]
    public class DocPermissionService : BizObjPermissionService<long, DocPermission>
    {
        public DocPermissionService() : base(DocPermission.METADATA_NAME) { }
    }

    [Business(DocTreePermission.METADATA_NAME)]
    public class DocTreePermissionService : BizTreePermissionService<long, DocTreePermission>
    {
        public DocTreePermissionService() : base(DocTreePermission.METADATA_NAME) { }
    }

    /// <summary>J23 (grant and revoke records) and J24 (check, list and filter queries by those grants).</summary>
    public class RecordPermissionTests : TestBase
    {
        Org org;
        long[] docs;

        /// <summary>Organisation, four docs with their view, and the TargetEntityPath of both permission entities.</summary>
        public RecordPermissionTests()
        {
            org = CreateOrg();
            var list = Enumerable.Range(1, 4).Select(i => new Doc { Code = "D" + i }).ToArray();
            // The insert assigns a DocId to each entity, and those ids are read back on the next
            // line.
            new FrameworkFacadeService().InsertEntityList(list);
            docs = list.Select(d => d.DocId).ToArray();
            // The view gives the records a second queryable shape. This DDL returns no rows, so
            // the helper's list is empty.
            Sql("CREATE VIEW \"DocQuery\" AS SELECT \"DocId\", \"Code\" FROM \"Doc\"");
            // TargetEntityPath ties both permission entities to Doc. The filters and join filters
            // in the tests are built against that target.
            MetadataHelper.Instance.SetExtData(DocPermission.METADATA_NAME, "TargetEntityPath", Doc.METADATA_NAME);
            MetadataHelper.Instance.SetExtData(DocTreePermission.METADATA_NAME, "TargetEntityPath", Doc.METADATA_NAME);
        }

        /// <summary>
        /// Opens its own connection to the test database for each call and returns column 0 of
        /// every row as a long. Statements that return no rows give an empty list.
        /// </summary>
        static List<long> Sql(string sql)
        {
            using (var c = new SqliteConnection(Database.ConnectionString))
            {
                c.Open();
                using (var cmd = new SqliteCommand(sql, c)) using (var r = cmd.ExecuteReader())
                {
                    var ids = new List<long>();
                    while (r.Read()) ids.Add(r.GetInt64(0));
                    return ids;
                }
            }
        }

        static DocPermission Obj(long unit, OrgTypes type, long doc)
        {
            // A per-record grant of one doc to one org unit. OrgUnitCode is only a filler derived
            // from the unit id.
            return new DocPermission { OrgUnitID = unit, OrgUnitType = (int)type, OrgUnitCode = "u" + unit, TargetID = doc };
        }

        static DocTreePermission Tree(long unit, OrgTypes type, long doc)
        {
            // Same as Obj for the tree entity, adding TargetCode "D." plus the doc id. The code
            // lists and GetCurrentAuthItems work on that code.
            return new DocTreePermission { OrgUnitID = unit, OrgUnitType = (int)type, OrgUnitCode = "u" + unit, TargetID = doc, TargetCode = "D." + doc };
        }

        /// <summary>Ids of the view's rows that the filter lets through.</summary>
        static long[] Visible(Filter f)
        {
            // Runs the filter against the DocQuery view service and returns the ids of the rows it
            // lets through.
            var rows = ServiceFactory.GetService(DocQuery.METADATA_NAME) as IQueryService;
            return rows.GetEntityList(new Criteria { Filter = f }).Cast<DocQuery>().Select(d => d.DocId).ToArray();
        }

        static string[] Holders(IBizObjPermissionService svc, long doc)
        {
            // Names of the units granted on one doc, sorted so that comparisons do not depend on
            // storage order.
            return svc.GetPermittedOrgUnitList(doc.ToString()).Select(u => u.Name).OrderBy(n => n).ToArray();
        }

        [Fact]
        public void J23_GrantsAreAppendedReplacedAndCleared()
        {
            var svc = ServiceFactory.GetService(DocPermission.METADATA_NAME) as IBizObjPermissionService;
            Assert.True(svc.RegPermissions(new BizObjPermission[] { Obj(org.Sales.DeptId, OrgTypes.Dept, docs[0]), Obj(org.Bob.UserId, OrgTypes.User, docs[1]) }));
            // Append adds Boss to doc 0 next to Sales instead of replacing it.
            Assert.True(svc.AppendPermissions(new BizObjPermission[] { Obj(org.Boss.RoleId, OrgTypes.Role, docs[0]) }));
            Assert.Equal(new[] { "Boss", "Sales" }, Holders(svc, docs[0]));

            // Reg replaces only the holders of the targets it names. Doc 1 keeps Bob.
            Assert.True(svc.RegPermissions(new BizObjPermission[] { Obj(org.Head.DeptId, OrgTypes.Dept, docs[0]) }));
            Assert.Equal(new[] { "Head office" }, Holders(svc, docs[0]));
            Assert.Equal(new[] { "Bob" }, Holders(svc, docs[1]));

            // Clear removes every grant of the listed doc ids and leaves the others.
            Assert.True(svc.ClearPermissions(new[] { docs[0].ToString() }));
            Assert.Empty(Holders(svc, docs[0]));
            Assert.Equal(new[] { "Bob" }, Holders(svc, docs[1]));
            // A grant with unit id 0 is refused, and Append returns false.
            Assert.False(svc.AppendPermissions(new BizObjPermission[] { Obj(0, OrgTypes.Dept, docs[2]) }));
        }

        [Fact]
        public void J24_UserSeesRecordsOfTheirDepartmentOnly()
        {
            var svc = Svc<IBizObjPermissionService<long, DocPermission>>();
            // The grants are registered as administrator before switching to Bob.
            LoginAdmin();
            svc.RegPermissions(new[] { Obj(org.Sales.DeptId, OrgTypes.Dept, docs[0]), Obj(org.Head.DeptId, OrgTypes.Dept, docs[1]) });

            // Bob's department is reached by the Head office grant on doc 1 but not by the Sales
            // grant on doc 0.
            AuthContext.Login(org.BobRel.UserRelId);
            Assert.False(svc.CheckPermission(docs[0].ToString()));
            Assert.True(svc.CheckPermission(docs[1].ToString()));
            Assert.Equal(new[] { docs[1] }, svc.GetPermittedBizObjIdList());

            // The same grants yield a filter for the Doc entity and another for the DocQuery view,
            // and both let only doc 1 through.
            var byEntity = svc.GetPermissionFilter(Doc.METADATA_NAME);
            var docService = ServiceFactory.GetService(Doc.METADATA_NAME) as IQueryService;
            Assert.Equal(new[] { docs[1] }, docService.GetEntityList(new Criteria { Filter = byEntity }).Cast<Doc>().Select(d => d.DocId));
            Assert.Equal(new[] { docs[1] }, Visible(svc.GetPermissionFilter(DocQuery.METADATA_NAME)));

            // With status Normal the join filter supplies a JOIN clause and a WHERE condition that
            // are pasted around a raw SELECT on the view.
            var join = svc.GetPermissionJoinFilter(DocQuery.METADATA_NAME);
            Assert.Equal(VALRELIO.Auth.Biz.Entities.ResultStatu.Normal, join.Statu);
            Assert.Equal(new List<long> { docs[1] }, Sql("SELECT DocQuery.DocId FROM DocQuery " + join.JoinStatement + " WHERE " + join.SubQuery));
        }

        [Fact]
        public void J24_TreeGrantsReachTheUserThroughRoleGroupAndDeptAboveButNotAnotherUser()
        {
            var svc = Svc<IBizTreePermissionService<long, DocTreePermission>>();
            LoginAdmin();
            // Grants doc 0 to role Boss, doc 1 to role group All, doc 2 to user Bob and doc 3 to
            // Head office.
            svc.RegPermissions(new[] { Tree(org.Boss.RoleId, OrgTypes.Role, docs[0]), Tree(org.All.RoleGroupId, OrgTypes.RoleGroup, docs[1]),
                Tree(org.Bob.UserId, OrgTypes.User, docs[2]), Tree(org.Head.DeptId, OrgTypes.Dept, docs[3]) });

            AuthContext.Login(org.AnnRel.UserRelId);
            // Ann holds Boss, Boss is in Managers below All, and Sales lies below Head office, so
            // she sees docs 0, 1 and 3 but not Bob's doc 2.
            var mine = new[] { docs[0], docs[1], docs[3] };
            Assert.Equal(mine.Select(d => "D." + d), svc.GetPermittedBizObjCodeList().OrderBy(c => c));
            Assert.Equal(mine, svc.GetPermittedBizObjIdList().OrderBy(d => d));
            Assert.False(svc.CheckPermission(docs[2].ToString()));
            // Of the given codes, only those Ann is permitted come back as grants.
            Assert.Equal(new[] { docs[1] }, svc.GetCurrentAuthItems(new[] { "D." + docs[1], "D." + docs[2] }).Select(p => p.TargetID));
            Assert.Equal(mine, Visible(svc.GetPermissionFilter(DocQuery.METADATA_NAME)));
            var docService = ServiceFactory.GetService(Doc.METADATA_NAME) as IQueryService;
            Assert.Equal(mine, docService.GetEntityList(new Criteria { Filter = svc.GetPermissionFilter(Doc.METADATA_NAME) }).Cast<Doc>().Select(d => d.DocId));
            var join = svc.GetPermissionJoinFilter(DocQuery.METADATA_NAME);
            // DISTINCT keeps one row per doc even if the join matches it through more than one
            // grant, and ORDER BY 1 sorts by DocId.
            Assert.Equal(mine.ToList(), Sql("SELECT DISTINCT DocQuery.DocId FROM DocQuery " + join.JoinStatement + " WHERE " + join.SubQuery + " ORDER BY 1"));

            AuthContext.Login(org.BobRel.UserRelId);
            // Bob reaches his own grant and the Head office grant, but not Boss or All.
            Assert.Equal(new[] { docs[2], docs[3] }, svc.GetPermittedBizObjIdList().OrderBy(d => d));
        }

        [Fact]
        public void AdministratorSeesAllRecords()
        {
            var obj = Svc<IBizObjPermissionService<long, DocPermission>>();
            var tree = Svc<IBizTreePermissionService<long, DocTreePermission>>();
            LoginAdmin();
            obj.RegPermissions(new[] { Obj(org.Sales.DeptId, OrgTypes.Dept, docs[0]) });
            tree.RegPermissions(new[] { Tree(org.Sales.DeptId, OrgTypes.Dept, docs[0]), Tree(org.Bob.UserId, OrgTypes.User, docs[1]) });

            // As administrator, both filters let every doc through, whatever grants exist.
            Assert.Equal(docs, Visible(obj.GetPermissionFilter(DocQuery.METADATA_NAME)));
            Assert.Equal(docs, Visible(tree.GetPermissionFilter(DocQuery.METADATA_NAME)));
            var join = obj.GetPermissionJoinFilter(DocQuery.METADATA_NAME);
            // The join filter reports Admin, and its SubQuery used as a filter also lets every doc
            // through.
            Assert.Equal(VALRELIO.Auth.Biz.Entities.ResultStatu.Admin, join.Statu);
            Assert.Equal(docs, Visible(join.SubQuery));
            // The prefix "D." matches both registered tree grants, so two items come back.
            Assert.Equal(2, tree.GetCurrentAuthItems(new[] { "D." }).Length);
        }

        [Fact]
        public void TreeAppendKeepsGrantsAndRegReplacesThem()
        {
            var svc = ServiceFactory.GetService(DocTreePermission.METADATA_NAME) as IBizTreePermissionService;
            // The same replace, append and clear rules as in J23 hold for the tree service.
            Assert.True(svc.RegPermissions(new BizTreePermission[] { Tree(org.Sales.DeptId, OrgTypes.Dept, docs[0]) }));
            Assert.True(svc.AppendPermissions(new BizTreePermission[] { Tree(org.Boss.RoleId, OrgTypes.Role, docs[0]) }));
            Assert.Equal(new[] { "Boss", "Sales" }, svc.GetPermittedOrgUnitList(docs[0].ToString()).Select(u => u.Name).OrderBy(n => n));
            // Reg on doc 0 replaces Sales and Boss with Bob alone.
            Assert.True(svc.RegPermissions(new BizTreePermission[] { Tree(org.Bob.UserId, OrgTypes.User, docs[0]) }));
            Assert.Equal(new[] { "Bob" }, svc.GetPermittedOrgUnitList(docs[0].ToString()).Select(u => u.Name));
            Assert.True(svc.ClearPermissions(new[] { docs[0].ToString() }));
            Assert.Empty(svc.GetPermittedOrgUnitList(docs[0].ToString()));
        }
    }
}
