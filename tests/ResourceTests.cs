/*
 * Tests the data resource service, the metadata service's adapters and script functions, and the
 * logger. The constructor logs in as admin; xUnit builds a new instance for each test, so every
 * test runs logged in. FnDesc and DeptDesc are JSON descriptions naming the entity type an adapter
 * works over: FnDesc goes with "EntityAdapter" and Functions, and DeptDesc with "OrgAdapter" and
 * departments. ResourceWithFunctions stores a resource with functions attached to it, which the J9
 * and J25 tests then browse, delete or change. The J29 test swaps Console.Error to capture log
 * output and restores it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Services;
using VALRELIO.Auth.Biz.Fn.Services;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Res.Per.Services;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Utils;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Auth.Core;
using VALRELIO.Auth.Core.Adapter;
using VALRELIO.Auth.ViewFormatter;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Services.Common.Entities;
using VALRELIO.Services.Common.Services;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>J9 (data resources), J25 (adapters and the metadata service), J27 (script functions), J29 (logs).</summary>
    public class ResourceTests : TestBase
    {
        const string FnDesc = "{\"TypeName\":\"VALRELIO.Auth.Biz.Fn.Functions\"}";
        const string DeptDesc = "{\"TypeName\":\"Org.Dept\"}";

        /// <summary>
        /// Resolved on every access rather than held in a field.
        /// </summary>
        static IMateDataServiceService Meta { get { return Svc<IMateDataServiceService>(); } }

        public ResourceTests()
        {
            LoginAdmin();
        }

        /// <summary>A stored resource over Functions with the given functions on it.</summary>
        static DataResource ResourceWithFunctions(string code, params string[] fns)
        {
            // Each function's Resource is set to the stored resource, so deleting or changing the
            // resource reaches these functions. FnByCode looks them up later by FullCode.
            DataResource res = NewResource(code);
            Svc<IDataResourceService>().InsertEntity(res);
            foreach (string fn in fns)
            {
                Functions f = NewFunction(fn);
                f.Resource = res;
                Svc<IFunctionsService>().InsertEntity(f);
            }
            return res;
        }

        [Fact]
        public void J9_InsertsListsDetailsAndUpdatesResources()
        {
            var svc = Svc<IDataResourceService>();
            // A module tree with code "Sales" is what makes the detail report the module name
            // "Sales module".
            Svc<IModuleTreeService>().InsertEntity(new ModuleTree { Name = "Sales module", Code = "Sales", FullCode = "Sales" });
            DataResource order = NewResource("Sales.Order"), dept = NewResource("Sales.Dept");
            dept.AdapterType = "OrgAdapter"; dept.Descript = DeptDesc;
            Assert.True(svc.InsertEntity(order) > 0);
            svc.InsertEntity(dept);
            // A second resource with an existing FullCode gives -2 instead of an exception. The
            // resource below, whose names are all "x", is refused with AuthBizException.
            Assert.Equal(-2, svc.InsertEntity(NewResource("Sales.Order")));
            Assert.Throws<AuthBizException>(() => svc.InsertEntity(new DataResource { Name = "x", FullCode = "x", AdapterType = "EntityAdapter", AdapterName = "x", Descript = FnDesc }));
            // Links the order's Dept property to the Sales.Dept resource; GetDetail shows this
            // link in Dimensions.
            Svc<IResDimRelationsService>().InsertEntity(new ResDimRelations { PrimaryFullCode = "Sales.Order", PrimaryProperty = "Dept", DimensionFullCode = "Sales.Dept" });

            // Searching "Order" under module "Sales" returns only Sales.Order, not Sales.Dept.
            var page = svc.GetPageList("Order", 10, 1, true, false, "Sales");
            Assert.Equal("Sales.Order", page.Entities.Cast<DataResource>().Single().FullCode);

            DataResource detail = svc.GetDetail(order.ResourceId);
            Assert.Equal("Sales module", detail.ResModuleRels.Single().ModuleName);
            Assert.Equal("Sales.Dept", detail.Dimensions.Single().TargetDimension.FullCode);
            // The entity adapter over Functions reports ConditionSelectable 1. The org-adapter
            // department resource reports -1 for both ConditionSelectable and ColumnsSelectable.
            Assert.Equal(1, detail.ConditionSelectable);
            DataResource deptDetail = svc.GetDetail(dept.ResourceId);
            Assert.Equal(-1, deptDetail.ConditionSelectable);
            Assert.Equal(-1, deptDetail.ColumnsSelectable);

            detail.Name = "Orders";
            // UpdateEntity replaces the module links: after clearing them and adding "Stock", the
            // resource has one link row, Stock.
            detail.ResModuleRels.Clear();
            detail.ResModuleRels.Add(new ResModuleRel { ModuleCode = "Stock" });
            svc.UpdateEntity(detail);
            Assert.Equal("Orders", svc.GetEntity(order.ResourceId).Name);
            Assert.Equal("Stock", Svc<IResModuleRelService>().GetEntityList(new Criteria().SetFilter(Filter.Equal("DataResource", order.ResourceId))).Single().ModuleCode);
        }

        [Fact]
        public void J9_BatchDeleteRemovesWhatHangsOnTheResource()
        {
            DataResource res = ResourceWithFunctions("Sales.Order", "Sales.Order.View"), other = ResourceWithFunctions("Sales.Stock", "Sales.Stock.View");
            // One operation rule on each resource's function, so the delete can be checked to
            // reach op rules and no further.
            Svc<IOptRuleService>().InsertEntity(new OptRule { Functions = new Functions { FunctionId = FnByCode("Sales.Order.View").FunctionId } });
            Svc<IOptRuleService>().InsertEntity(new OptRule { Functions = new Functions { FunctionId = FnByCode("Sales.Stock.View").FunctionId } });

            // Deleting one resource returns 1 and takes its function, that function's op rule and
            // its module link with it. The other resource's function, op rule and module link
            // remain.
            Assert.Equal(1, Svc<IDataResourceService>().BatchDelete(new[] { res.ResourceId }));

            Assert.Null(Svc<IDataResourceService>().GetEntity(res.ResourceId));
            Assert.Equal("Sales.Stock.View", Svc<IFunctionsService>().GetEntityList(null).Single().FullCode);
            Assert.Single(Svc<IOptRuleService>().GetEntityList(null));
            Assert.Equal(other.ResourceId, Svc<IResModuleRelService>().GetEntityList(null).Single().DataResource.ResourceId);
        }

        [Fact]
        public void J9_ChangedDescriptionDropsTheRulesBuiltOnIt()
        {
            var svc = Svc<IDataResourceService>();
            DataResource res = ResourceWithFunctions("Sales.Order", "Sales.Order.View");
            Svc<IOptRuleService>().InsertEntity(new OptRule { Functions = new Functions { FunctionId = FnByCode("Sales.Order.View").FunctionId } });
            Svc<IResourceRuleService>().InsertEntity(new ResourceRule { Resource = new DataResource { ResourceId = res.ResourceId } });

            // Saving with only the name changed keeps the op rule and the resource rule.
            DataResource same = svc.GetDetail(res.ResourceId);
            same.Name = "Orders";
            svc.SaveChanges(same);
            Assert.Single(Svc<IOptRuleService>().GetEntityList(null));
            Assert.Single(Svc<IResourceRuleService>().GetEntityList(null));

            // Changing Descript removes every op rule and resource rule on the resource. The name
            // change and the function itself are kept.
            DataResource changed = svc.GetDetail(res.ResourceId);
            changed.Descript = "{\"TypeName\":\"VALRELIO.Org.Dept\"}";
            svc.SaveChanges(changed);
            Assert.Empty(Svc<IOptRuleService>().GetEntityList(null));
            Assert.Empty(Svc<IResourceRuleService>().GetEntityList(null));
            Assert.Equal("Orders", svc.GetEntity(res.ResourceId).Name);
            Assert.Single(Svc<IFunctionsService>().GetEntityList(null));
        }

        [Fact]
        public void J25_BrowsesAnEntityAdapter()
        {
            ResourceWithFunctions("Sales.Order", "Sales.Order.View", "Sales.Order.Edit");
            long view = FnByCode("Sales.Order.View").FunctionId;

            // The adapter's EntityName is the TypeName taken from the description JSON.
            Assert.Equal("VALRELIO.Auth.Biz.Fn.Functions", ((IEntityAdapter)Meta.GetAdapter("EntityAdapter", FnDesc)).EntityName);
            Assert.True(Meta.GetCtrl("EntityAdapter", FnDesc).GirdFormatAble);
            Assert.True(Meta.Verify("EntityAdapter", FnDesc));
            // The metadata gives FunctionId as the key property, both through the adapter and
            // looked up by type name.
            var info = (VALRELIOEntityPropertyInfoCollection)Meta.GetMetaDataInfo("EntityAdapter", FnDesc);
            Assert.Equal("FunctionId", info.KeyProperty.Name);
            Assert.NotNull(info["DisplayName"]);
            Assert.Equal("FunctionId", ((VALRELIOEntityPropertyInfoCollection)Meta.GetMetaDataInfoByType("VALRELIO.Auth.Biz.Fn.Functions")).KeyProperty.Name);

            Assert.Equal(2, Meta.GetDataList("EntityAdapter", FnDesc).Cast<Functions>().Count());
            // One root node per function, each a leaf. FullType is the entity type followed by its
            // key property, and a leaf function has no children.
            var roots = Meta.GetRootResource("EntityAdapter", FnDesc);
            Assert.Equal(new[] { "Fn Sales.Order.Edit", "Fn Sales.Order.View" }, roots.Select(n => n.Name).OrderBy(n => n));
            Assert.All(roots, n => Assert.True(n.IsLeaf));
            Assert.Equal("VALRELIO.Auth.Biz.Fn.Functions.FunctionId", roots[0].FullType);
            Assert.Equal(2, Meta.GetRootByType("VALRELIO.Auth.Biz.Fn.Functions").Length);
            Assert.Empty(Meta.GetChildResources("EntityAdapter", FnDesc, view.ToString(), "VALRELIO.Auth.Biz.Fn.Functions"));

            // Each row's ExtName carries the function's FullCode. GetSelectedDataList accepts the
            // id wrapped in commas.
            var page = Meta.GetPagedList("EntityAdapter", FnDesc, 10, 1, "");
            Assert.Equal(2, page.data.Count);
            Assert.Equal("Sales.Order.View", page.data.Single(n => n.ID == view.ToString()).ExtName);
            Assert.Equal("Fn Sales.Order.View", Meta.GetSelectedDataList("EntityAdapter", FnDesc, "," + view + ",").Single().Name);
        }

        [Fact]
        public void J25_BrowsesTheOrganisationTree()
        {
            Org o = CreateOrg();
            Assert.True(Meta.Verify("OrgAdapter", DeptDesc));
            // The metadata Name plus ".DeptId" gives the full type that GetChildResources expects.
            Assert.Equal("VALRELIO.Org.Dept.DeptId", ((VALRELIOEntityPropertyInfoCollection)Meta.GetMetaDataInfo("OrgAdapter", DeptDesc)).Name + ".DeptId");

            // Head office is the only root and not a leaf; Sales is its only child and points back
            // with ParentId.
            var root = Meta.GetRootResource("OrgAdapter", DeptDesc).Single();
            Assert.Equal(o.Head.DeptId.ToString(), root.ID);
            Assert.False(root.IsLeaf);
            var child = Meta.GetChildResources("OrgAdapter", DeptDesc, root.ID, root.FullCode).Single();
            Assert.Equal("Sales", child.Name);
            Assert.Equal(root.ID, child.ParentId);

            // The Org.DeptUser description lists the users under a department: Ann under Sales.
            string deptUser = "{\"TypeName\":\"Org.DeptUser\"}";
            var underSales = Meta.GetChildResources("OrgAdapter", deptUser, o.Sales.DeptId.ToString(), "VALRELIO.Org.Dept.DeptId");
            Assert.Equal("Ann", underSales.Single().Name);
            Assert.Equal("Sales", Meta.GetChildNode("Org.Dept", root.ID, "VALRELIO.Org.Dept.DeptId").Single().Name);
            Assert.Equal("Head office", Meta.GetRootByType("VALRELIO.Org.Dept").Single().Name);
            // Two comma-separated ids return both departments.
            Assert.Equal(new[] { "Head office", "Sales" }, Meta.GetSelectedDataList("OrgAdapter", DeptDesc, o.Head.DeptId + "," + o.Sales.DeptId).Select(e => e.Name).OrderBy(n => n));
        }

        [Fact]
        public void J25_PagesAnEntityAdaptersRows()
        {
            ResourceWithFunctions("Sales.Order", Enumerable.Range(1, 5).Select(i => "Sales.Order.F" + i).ToArray());
            // The arguments are page size 2 and page index 3: five rows over pages of two make 3
            // pages. The last page holds only F5, and the "F4" filter narrows the list to one row.
            var page = Meta.GetPagedList("EntityAdapter", FnDesc, 2, 3, "");
            Assert.Equal(3, page.pageIndex);
            Assert.Equal(3, page.pageCount);
            Assert.Equal(FnByCode("Sales.Order.F5").FunctionId.ToString(), page.data.Single().ID);
            Assert.Equal(2, Meta.GetPageedListByType("VALRELIO.Auth.Biz.Fn.Functions", 2, 1).data.Count);
            Assert.Equal(FnByCode("Sales.Order.F4").FunctionId.ToString(), Meta.GetPagedList("EntityAdapter", FnDesc, 2, 1, "F4").data.Single().ID);
        }

        [Fact]
        public void J25_SelectedDataListMatchesWholeIds()
        {
            // With twelve functions, F12's id is matched as a whole id. Only that function comes
            // back, even when shorter ids appear inside it as text.
            ResourceWithFunctions("Sales.Order", Enumerable.Range(1, 12).Select(i => "Sales.Order.F" + i).ToArray());
            string f12 = FnByCode("Sales.Order.F12").FunctionId.ToString();
            Assert.Equal("Fn Sales.Order.F12", Meta.GetSelectedDataList("EntityAdapter", FnDesc, f12).Single().Name);
        }

        [Fact]
        public void J25_UnknownAdapterTypeGivesNoAdapter()
        {
            // An unknown adapter name or an unknown entity TypeName gives null or false.
            // GetPagedList instead throws a plain Exception, since Assert.Throws requires that
            // exact type.
            Assert.Null(Meta.GetAdapter("NoSuchAdapter", FnDesc));
            Assert.Null(Meta.GetAdapter("EntityAdapter", "{\"TypeName\":\"No.Such.Entity\"}"));
            Assert.Null(Meta.GetCtrl("NoSuchAdapter", FnDesc));
            Assert.False(Meta.Verify("NoSuchAdapter", FnDesc));
            Assert.Null(Meta.GetMetaDataInfo("NoSuchAdapter", FnDesc));
            Assert.Null(Meta.GetRootResource("NoSuchAdapter", FnDesc));
            Assert.Throws<Exception>(() => Meta.GetPagedList("NoSuchAdapter", FnDesc, 10, 1, ""));
        }

        [Fact]
        public void J27_ScriptFunctionsOfOrganisationAndValues()
        {
            CreateOrg();
            // The org-based check is true for the org adapter and for the entity adapter over
            // VALRELIO.Org.User. It is false for Functions.
            Assert.True(Meta.IsFromOrgScriptFn("OrgAdapter", DeptDesc));
            Assert.True(Meta.IsFromOrgScriptFn("EntityAdapter", "{\"TypeName\":\"VALRELIO.Org.User\"}"));
            Assert.False(Meta.IsFromOrgScriptFn("EntityAdapter", FnDesc));

            Assert.True(Meta.ScriptFnSupported("OrgAdapter", DeptDesc));
            // Department script functions are all typed by DeptId, and user and department
            // functions share no IDs.
            var levels = Meta.GetScriptFunctions("OrgAdapter", DeptDesc);
            Assert.NotEmpty(levels);
            Assert.All(levels, f => Assert.Equal("VALRELIO.Org.Dept.DeptId", f.Type));
            var userFns = Meta.GetScriptFunctionsByType("VALRELIO.Org.User");
            Assert.NotEmpty(userFns);
            Assert.Empty(userFns.Select(f => f.ID).Intersect(Meta.GetScriptFunctionsByType("VALRELIO.Org.Dept").Select(f => f.ID)));

            // The entity adapter over "Org.Dept" still yields DeptId-typed functions, while
            // Functions supports none.
            Assert.Equal("VALRELIO.Org.Dept.DeptId", Meta.GetScriptFunctions("EntityAdapter", DeptDesc).Select(f => f.Type).Distinct().Single());
            Assert.False(Meta.ScriptFnSupported("EntityAdapter", FnDesc));
            Assert.Empty(Meta.GetScriptFunctions("EntityAdapter", FnDesc));
        }

        [Fact]
        public void J29_WritesAndClearsLogs()
        {
            // Console.Error is swapped for a StringWriter to capture trace and system log lines.
            // The finally block restores it even if a write throws.
            TextWriter saved = Console.Error;
            var err = new StringWriter();
            Console.SetError(err);
            try
            {
                AuthLogger.Instance.WriteTraceLog("trace-p7");
                AuthLogger.Instance.WriteSystemLog("system-p7");
                Assert.True(Meta.WriteLog("file-p7"));
            }
            finally { Console.SetError(saved); }
            Assert.Contains("trace-p7", err.ToString());
            Assert.Contains("system-p7", err.ToString());
            // WriteLog appends to auth.log in LogDirectory and returns false for an empty message.
            Assert.Contains("file-p7", File.ReadAllText(Path.Combine(AuthLogger.LogDirectory, "auth.log")));
            Assert.False(Meta.WriteLog(""));

            // ClearLog removes every .log file in the log directory.
            Assert.True(Meta.ClearLog());
            Assert.Empty(Directory.GetFiles(AuthLogger.LogDirectory, "*.log"));
        }
    }
}
