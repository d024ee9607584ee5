/*
 * Tests the catalogue trees, function templates and labels. CreateCatalogue builds a small
 * catalogue; the tree tests start from the roots returned for a null node and pass a returned node
 * back in to get its children. Codes turns a node list into "type:FullCode" pairs in order, so one
 * string assertion checks both the kinds and the order of the nodes. Node picks a node by its
 * display name.
 */
using System.Linq;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Services;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
using VALRELIO.Auth.Biz.Fn.Tpl.Services;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Services.Common.Entities;
using VALRELIO.Services.Common.Services;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>J6 (catalogue trees), J10 (function templates), J28 (labels).</summary>
    public class CatalogueTreeTests : TestBase
    {
        /// <summary>Modules Sales > Sales.Order and Hr; resource Sales.Order bound to module Sales; functions
        /// Sales.Report (module Sales), Sales.Order.View (ungrouped) and Sales.Order.Edit (in group Fns, GroupType 1)
        /// of module Sales.Order; an empty plain group Plain (GroupType 0) and a function template there.</summary>
        class Catalogue { public ModuleTree Sales, Order, Hr; public FnGroup Fns, Plain; public FnTemplate Tpl; public Functions View, Edit, Report; }

        /// <summary>
        /// Each step uses ids assigned by earlier inserts: for example, c.Sales.ID must be set
        /// before c.Order takes it as ParentId.
        /// </summary>
        static Catalogue CreateCatalogue()
        {
            var c = new Catalogue();
            var modules = Svc<IModuleTreeService>();
            c.Sales = new ModuleTree { Name = "Sales", Code = "Sales" }; modules.InsertEntity(c.Sales);
            c.Order = new ModuleTree { Name = "Orders", Code = "Order", ParentId = c.Sales.ID }; modules.InsertEntity(c.Order);
            c.Hr = new ModuleTree { Name = "Hr", Code = "Hr" }; modules.InsertEntity(c.Hr);

            var api = Svc<IAuthAPIService>();
            api.RegDataResource(NewResource("Sales.Order"));
            var fns = Svc<IFunctionsService>();
            Functions Fn(string code, string module)
            {
                // Every function binds to resource "Sales.Order", whatever its module, and is read
                // back through FnByCode so that it carries its FunctionId and Resource.
                var f = NewFunction(code); f.ModuleCode = module; api.RegFunction(f, "Sales.Order");
                return FnByCode(code);
            }
            c.Report = Fn("Sales.Report", "Sales");
            c.View = Fn("Sales.Order.View", "Sales.Order");
            c.Edit = Fn("Sales.Order.Edit", "Sales.Order");

            var groups = Svc<IFnGroupService>();
            // Both groups use the module's code "Sales.Order", so their tree nodes show that code;
            // only Fns has a resource and GroupType 1.
            c.Fns = new FnGroup { Code = "Sales.Order", Name = "Fns", GroupType = 1, IsSelectAble = true, Resource = c.Edit.Resource };
            groups.InsertEntity(c.Fns);
            c.Plain = new FnGroup { Code = "Sales.Order", Name = "Plain", GroupType = 0 };
            groups.InsertEntity(c.Plain);
            // Only Edit joins Fns, so View stays ungrouped and Plain stays empty.
            fns.BatchUpdateGroupName(new[] { c.Edit.FunctionId }, c.Fns.Id);

            // The template's ModuleCode ties it to the Orders module, where the template-aware
            // tree lists it.
            c.Tpl = new FnTemplate { Name = "Clerk", Code = "clerk", ModuleCode = "Sales.Order", FullCode = "Sales.Order.clerk" };
            Svc<IFnTemplateService>().InsertEntity(c.Tpl);
            return c;
        }

        static string Codes(FuncQueryItem[] nodes) { return string.Join(" ", nodes.Select(n => n.type + ":" + n.FullCode)); }
        static string Codes(ResQueryItem[] nodes) { return string.Join(" ", nodes.Select(n => n.type + ":" + n.FullCode)); }

        /// <summary>
        /// Single throws unless exactly one node has that name, so a missing or repeated name fails
        /// the test.
        /// </summary>
        static FuncQueryItem Node(FuncQueryItem[] nodes, string name) { return nodes.Single(n => n.name == name); }

        [Fact]
        public void J6_BrowsesCatalogueThroughTheApiAndServices()
        {
            var c = CreateCatalogue();
            var api = Svc<IAuthAPIService>();

            // Function tree (Module | Function): Hr has no function and is hidden.
            var roots = api.GetFnModuleTree(null);
            // Only Sales shows at the root: Hr holds no function, and Orders appears one level
            // down.
            Assert.Equal("8:Sales", Codes(roots));

            // Resource tree (Module | Resource): every module, and the org resources at the root; a module's resources.
            var resRoots = api.GetResModuleTree(null);
            // Modules come first, followed by the "#Org." resources, which this test never
            // registered.
            Assert.Equal("2:Sales 2:Hr 1:#Org.Dept 1:#Org.DeptUser 1:#Org.OrgUnit", Codes(resRoots));
            // Below Sales, the tree lists the sub-module Orders (code "Sales.Order") and then the
            // resource Sales.Order bound to module Sales.
            Assert.Equal("2:Sales.Order 1:Sales.Order", Codes(api.GetResModuleTree(resRoots[0])));

            // Function tree with templates through the tree service.
            var order = new FuncQueryItem { FullCode = "Sales.Order", type = (int)OptType.Module, id = c.Order.ID };
            int all = (int)(OptType.Module | OptType.Function | OptType.FnTemplate);
            // The order is: template, function group Fns, plain group Plain, then the ungrouped
            // function View; Edit appears only inside Fns.
            Assert.Equal("16:Sales.Order.clerk 3:Sales.Order 2:Sales.Order 1:Sales.Order.View",
                Codes(Svc<IFnTreeServiceService>().GetNodes(order, all)));

            // Resource tree below a resource: its templates and dimensions.
            var res = Svc<IDataResourceService>().GetEntity(c.View.Resource.ResourceId);
            Svc<ITemplateService>().InsertEntity(new Template { TemplateName = "Own", FullCode = "Sales.Order.own", Resource = res });
            // The relation links property Dept of Sales.Order to "#Org.Dept", and the node below
            // the resource is named by that property.
            Svc<IResDimRelationsService>().InsertEntity(new ResDimRelations { PrimaryFullCode = "Sales.Order", PrimaryProperty = "Dept", DimensionFullCode = "#Org.Dept" });
            var resNode = new ResQueryItem { FullCode = "Sales.Order", type = (int)ResNodeType.Resource, id = res.ResourceId };
            var below = Svc<IResourceTreeServiceService>().GetNodes(resNode, (int)(ResNodeType.Template | ResNodeType.Dimension));
            Assert.Equal("4:Own 8:Dept", string.Join(" ", below.Select(n => n.type + ":" + n.name)));
            // A module node lists no templates, even when its id equals a resource id.
            Assert.Empty(Svc<IResourceTreeServiceService>().GetNodes(new ResQueryItem { FullCode = "Hr", type = (int)ResNodeType.Module, id = res.ResourceId }, (int)ResNodeType.Template));

            // Search by full codes (below "Sales.": ungrouped functions, then groups, whose Code is their module's) and by ids.
            Assert.Equal("1:Sales.Report 1:Sales.Order.View 2:Sales.Order 2:Sales.Order",
                Codes(Svc<IFunctionsService>().QueryByFullCodes(new[] { "Sales" })));
            // The results come back Edit before Report, not in the order of the ids passed.
            Assert.Equal("1:Sales.Order.Edit 1:Sales.Report",
                Codes(Svc<IFunctionsService>().GetReleVantFunctions(new[] { c.Report.FunctionId, c.Edit.FunctionId })));
            // An empty id list gives an empty result.
            Assert.Empty(Svc<IFunctionsService>().GetReleVantFunctions(new long[0]));
            // Querying "#Org.Dept" also returns "#Org.DeptUser", which starts with the same text.
            Assert.Equal("1:#Org.Dept 1:#Org.DeptUser", Codes(Svc<IDataResourceService>().QueryByFullCodes(new[] { "#Org.Dept" })));
        }

        [Fact]
        public void J6_TreeNodeChildrenAtEachLevel()
        {
            var c = CreateCatalogue();
            var api = Svc<IAuthAPIService>();
            var sales = api.GetFnModuleTree(null).Single();

            // Module level: sub-modules that hold functions, groups (function group 3, plain group 2), ungrouped functions.
            var salesChildren = api.GetFnModuleTree(sales);
            // Orders is listed as a module node of type 8 before the ungrouped function
            // Sales.Report.
            Assert.Equal("8:Sales.Order 1:Sales.Report", Codes(salesChildren));
            var children = api.GetFnModuleTree(Node(salesChildren, "Orders"));
            Assert.Equal("3:Sales.Order 2:Sales.Order 1:Sales.Order.View", Codes(children));
            var fnsNode = Node(children, "Fns");
            // A group that holds functions is not a leaf, and its node id is the group id, so it
            // can be passed back in to list its members.
            Assert.False(fnsNode.leaf);
            Assert.Equal(c.Fns.Id, fnsNode.id);

            // Group level: a function group lists its functions, a plain group none.
            Assert.Equal("1:Sales.Order.Edit", Codes(api.GetFnModuleTree(fnsNode)));
            Assert.Empty(api.GetFnModuleTree(Node(children, "Plain")));

            // Function level: a leaf without children.
            var view = Node(children, "Fn Sales.Order.View");
            Assert.True(view.leaf);
            Assert.Empty(api.GetFnModuleTree(view));

            // Without functions requested, groups are leaves and modules are not filtered by their functions.
            var noFn = Svc<IFnTreeServiceService>().GetNodes(Node(salesChildren, "Orders"), (int)(OptType.Module | OptType.Group));
            Assert.Equal("3:Sales.Order 2:Sales.Order", Codes(noFn));
            Assert.All(noFn, n => Assert.True(n.leaf));
            // With modules only, Hr shows at the root even though it holds no function.
            Assert.Equal("8:Sales 8:Hr", Codes(Svc<IFnTreeServiceService>().GetNodes(null, (int)OptType.Module)));
        }

        [Fact]
        public void J6_GetFunctionsByModuleCodeMatchesOnlyThatModule()
        {
            var api = Svc<IAuthAPIService>();
            api.RegDataResource(NewResource("Sales.Order"));
            // The other three module codes differ from "Sales.Order" by a leading part, a trailing
            // part or by being shorter, so only an exact match gives the single result A.
            foreach (var (code, module) in new[] { ("A", "Sales.Order"), ("B", "Corp.Sales.Order"), ("C", "Sales.Order.Lines"), ("D", "Sales") })
            {
                var f = NewFunction(code); f.ModuleCode = module; api.RegFunction(f, "Sales.Order");
            }
            Assert.Equal(new[] { "A" }, api.GetFunctionsByModuleCode("Sales.Order").Select(f => f.FullCode));
        }

        [Fact]
        public void J10_FunctionTemplates()
        {
            var svc = Svc<IFnTemplateService>();
            long aId = svc.InsertEntity(new FnTemplate { Name = "A", Code = "a", ModuleCode = "Sales", FullCode = "Sales.a" });
            long bId = svc.InsertEntity(new FnTemplate { Name = "B", Code = "b", ModuleCode = "Sales", FullCode = "Sales.b" });
            long cId = svc.InsertEntity(new FnTemplate { Name = "C", Code = "c", ModuleCode = "Hr", FullCode = "Hr.c" });
            Assert.Equal("Sales.a", svc.GetDetail(aId).FullCode);

            // Deleting both Sales templates leaves the Hr template as the only one.
            svc.BatchDeleteEntity(new[] { aId, bId });
            Assert.Equal(new[] { cId }, svc.GetEntityList(null).Select(t => t.Id));
        }

        [Fact]
        public void J28_ListsTheStoredLabels()
        {
            var labels = Svc<ILabelService>();
            labels.InsertEntity(new Label { LabelName = "Sales" });
            labels.InsertEntity(new Label { LabelName = "Hr" });
            // GetList returns the labels in insertion order.
            Assert.Equal(new[] { "Sales", "Hr" }, labels.GetList().Select(l => l.LabelName));
        }

        [Fact]
        public void J28_LabelStoredAsInnerComesBackNotInner()
        {
            var labels = Svc<ILabelService>();
            var l = new Label { LabelName = "Sys", LabelIsinner = true };
            labels.InsertEntity(l);
            // LabelIsinner, set to true on insert, update and SaveChanges, reads back false after
            // each.
            Assert.False(labels.GetEntity(l.LabelId).LabelIsinner);
            l.LabelIsinner = true; labels.UpdateEntity(l);
            Assert.False(labels.GetEntity(l.LabelId).LabelIsinner);
            l.LabelIsinner = true; labels.SaveChanges(l);
            Assert.False(labels.GetEntity(l.LabelId).LabelIsinner);
        }
    }
}
