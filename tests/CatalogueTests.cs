/*
 * Tests registering data resources and functions through IAuthAPIService, and administering
 * functions and their groups through IFunctionsService and IFnGroupService. Each test registers
 * its own catalogue, mostly resource "Sales.Order" with functions "Sales.Order.<name>". It then
 * reads the catalogue back through FnByCode or the services' list and detail calls, to check how
 * functions, resources, groups and labels are linked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Services;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Biz.Query;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>J7 (registration through IAuthAPIService) and J8 (administering functions and groups).</summary>
    public class CatalogueTests : TestBase
    {
        [Fact]
        public void J7_RegistersAndRemovesResourcesAndFunctions()
        {
            var api = Svc<IAuthAPIService>();
            Assert.True(api.RegDataResource(NewResource("Sales.Order")));
            // A function binds only to a resource already registered under the given full code, so
            // the next call, which names an unknown code, returns false.
            Assert.True(api.RegFunction(NewFunction("Sales.Order.View"), "Sales.Order"));
            Assert.False(api.RegFunction(NewFunction("Sales.Order.Edit"), "No.Such.Resource"));
            Assert.True(api.RegResourceAndFunction(NewResource("Sales.Invoice"), NewFunction("Sales.Invoice.View")));
            // Each typed registration binds the function to a resource whose AdapterType names a
            // boolean, number or date adapter; the checks below confirm this.
            Assert.True(api.RegFunctionOfBoolType(NewFunction("Sales.CanExport")));
            Assert.True(api.RegFunctionOfNumberType(NewFunction("Sales.MaxDiscount")));
            Assert.True(api.RegFunctionOfDateType(NewFunction("Sales.Until")));

            // GetDetail loads the function's Resource, so its FullCode can be compared.
            var view = Svc<IFunctionsService>().GetDetail(FnByCode("Sales.Order.View").FunctionId);
            Assert.Equal("Sales.Order", view.Resource.FullCode);
            Assert.Equal("#BoolAdapter", FnByCode("Sales.CanExport").Resource.AdapterType);
            Assert.Equal("#NumAdapter", FnByCode("Sales.MaxDiscount").Resource.AdapterType);
            Assert.Equal("#DateTimeAdapter", FnByCode("Sales.Until").Resource.AdapterType);

            // Removal goes by full code: afterwards the lookup returns null, and removing the
            // resource leaves no row with that FullCode.
            Assert.True(api.RemoveFunction("Sales.Order.View"));
            Assert.Null(FnByCode("Sales.Order.View"));
            Assert.True(api.RemoveDataResource("Sales.Invoice"));
            Assert.Empty(Svc<IDataResourceService>().GetEntityList(new Criteria().SetFilter(Filter.Equal("FullCode", "Sales.Invoice"))));
        }

        [Fact]
        public void J7_BatchRegFunctionUpsertsResourceAndGroup()
        {
            var label = new Label { LabelName = "Sales" };
            Svc<ILabelService>().InsertEntity(label);
            // Each function carries a new Resource and a new FnGroup with the same codes, so the
            // batch must match them to rows it has already stored rather than insert duplicates.
            Functions Fn(string code) => new Functions
            {
                DisplayName = code, FullCode = code, ModuleCode = "Sales", Label = new Label { LabelId = label.LabelId },
                Resource = NewResource("Sales.Order"), FnGroup = new FnGroup { Code = "orders", Name = "Orders" }
            };
            Svc<IFunctionsService>().BatchRegFunction(new[] { Fn("Sales.Order.A"), Fn("Sales.Order.B") });

            Functions a = FnByCode("Sales.Order.A"), b = FnByCode("Sales.Order.B");
            // Functions registered through the batch are flagged as built in.
            Assert.True(a.IsBuildIn);
            // Both functions share one resource and one group, and only a single group exists, so
            // the second function reused what the first created.
            Assert.Equal(a.Resource.ResourceId, b.Resource.ResourceId);
            Assert.Equal(a.FnGroup.Id, b.FnGroup.Id);
            Assert.Single(Svc<IFnGroupService>().GetEntityList(null));
        }

        [Fact]
        public void J7_RefusesDuplicateAndIncompleteFunctions()
        {
            var api = Svc<IAuthAPIService>();
            api.RegDataResource(NewResource("Sales.Order"));
            Assert.True(api.RegFunction(NewFunction("Sales.Order.View"), "Sales.Order"));
            // Registering the same full code a second time is refused.
            Assert.False(api.RegFunction(NewFunction("Sales.Order.View"), "Sales.Order"));

            var res = Svc<IDataResourceService>().GetEntityList(null).First(r => r.FullCode == "Sales.Order");
            // Each broken function lacks one of DisplayName, FullCode, ModuleCode or Resource, and
            // the insert must throw for every one of them.
            foreach (var broken in new[]
            {
                new Functions { FullCode = "X.1", ModuleCode = "M", Resource = res },
                new Functions { DisplayName = "x", ModuleCode = "M", Resource = res },
                new Functions { DisplayName = "x", FullCode = "X.3", Resource = res },
                new Functions { DisplayName = "x", FullCode = "X.4", ModuleCode = "M" },
            })
                Assert.ThrowsAny<Exception>(() => Svc<IFunctionsService>().InsertEntity(broken));
        }

        [Fact]
        public void J8_AdministersFunctionsAndGroups()
        {
            var api = Svc<IAuthAPIService>();
            api.RegDataResource(NewResource("Sales.Order"));
            api.RegFunction(NewFunction("Sales.Order.View"), "Sales.Order");
            api.RegFunction(NewFunction("Sales.Order.Edit"), "Sales.Order");
            // "Hr.Pay" is bound to the same resource. It falls outside the "Sales." prefix
            // searched below, and it is the one function left after the batch delete.
            api.RegFunction(NewFunction("Hr.Pay"), "Sales.Order");
            var fns = Svc<IFunctionsService>();
            long view = FnByCode("Sales.Order.View").FunctionId, edit = FnByCode("Sales.Order.Edit").FunctionId;

            // The first argument filters by full-code prefix and the second by display-name text;
            // with (int)OptType.Function the page lists functions, here View and Edit.
            var page = fns.GetPageList("Sales.", null, 10, 1, true, null, (int)OptType.Function);
            Assert.Equal(2, page.Entities.Count);
            Assert.Single(fns.GetPageList(null, "Edit", 10, 1, true, null, (int)OptType.Function).Entities);

            var groups = Svc<IFnGroupService>();
            // The group takes the resource of Hr.Pay, which is "Sales.Order", as the detail check
            // below confirms.
            var grp = new FnGroup { Code = "orders", Name = "Orders", Resource = FnByCode("Hr.Pay").Resource };
            long grpId = groups.InsertEntity(grp);
            fns.BatchUpdateGroupName(new[] { view, edit }, grpId);
            // With (int)OptType.Group and the group id as text, the page lists the group's
            // members: View and Edit.
            Assert.Equal(2, fns.GetPageList(null, null, 10, 1, true, grpId.ToString(), (int)OptType.Group).Entities.Count);
            Assert.Equal("Orders", fns.GetDetail(view).FnGroup.Name);
            Assert.Equal("Sales.Order", groups.GetDetail(grpId).Resource.FullCode);

            // Only Edit leaves the group; View stays in it.
            fns.BatchRemoveGroup(new[] { edit });
            Assert.Null(fns.GetEntity(edit).FnGroup);

            var f = fns.GetEntity(view); f.DisplayName = "See orders"; fns.UpdateEntity(f);
            Assert.Equal("See orders", fns.GetEntity(view).DisplayName);

            // Deleting the group clears the link of the function still in it, and the function
            // itself remains.
            groups.DeleteEntity(grpId);
            Assert.Null(fns.GetEntity(view).FnGroup);
            // BatchDelete returns the count removed, 2, which leaves Hr.Pay as the single
            // function.
            Assert.Equal(2, fns.BatchDelete(new[] { view, edit }));
            Assert.Single(fns.GetEntityList(null));
        }

        [Fact]
        public void J7_J8_J12_DuplicateResourceUnknownFunctionAndGroupingAFunctionRegisteredWithoutOne()
        {
            var api = Svc<IAuthAPIService>();
            Assert.True(api.RegDataResource(NewResource("Sales.Order")));
            // A resource whose FullCode already exists is refused, and the function passed with it
            // is not stored either.
            Assert.False(api.RegResourceAndFunction(NewResource("Sales.Order"), NewFunction("Sales.Order.Dup")));
            Assert.Null(FnByCode("Sales.Order.Dup"));
            // Granting a function code that was never registered returns false.
            Assert.False(api.AccreditFn(Ogu(OguType.User, 1), "No.Such.Function"));

            Assert.True(api.RegFunction(NewFunction("Sales.Order.View"), "Sales.Order"));
            Assert.True(api.RegFunction(NewFunction("Sales.Order.Edit"), "Sales.Order"));
            var fns = Svc<IFunctionsService>();
            var groups = Svc<IFnGroupService>();
            var view = fns.GetEntity(FnByCode("Sales.Order.View").FunctionId);
            // The group reference carries only the new group's id, yet after UpdateEntity the
            // lookup shows the stored group's code "pay".
            view.FnGroup = new FnGroup { Id = groups.InsertEntity(new FnGroup { Code = "pay", Name = "Payments", Resource = view.Resource }) };
            fns.UpdateEntity(view);
            Assert.Equal("pay", FnByCode("Sales.Order.View").FnGroup.Code);

            var label = new Label { LabelName = "Sales" };
            Svc<ILabelService>().InsertEntity(label);
            // Edit was registered without a group. Batch-registering it again attaches a new group
            // "payaudit" to the existing function, though the name "Payments" is already used by
            // group "pay".
            fns.BatchRegFunction(new[] { new Functions { DisplayName = "Edit", FullCode = "Sales.Order.Edit", ModuleCode = "Sales",
                Label = new Label { LabelId = label.LabelId }, Resource = NewResource("Sales.Order"), FnGroup = new FnGroup { Code = "payaudit", Name = "Payments" } } });
            Assert.Equal("payaudit", FnByCode("Sales.Order.Edit").FnGroup.Code);
        }

        [Fact]
        public void J8_GroupWithoutResourceFallsBackToBoolResource()
        {
            // A group inserted without a resource is given one with the boolean adapter.
            long id = Svc<IFnGroupService>().InsertEntity(new FnGroup { Code = "g", Name = "G" });
            Assert.Equal("#BoolAdapter", Svc<IFnGroupService>().GetDetail(id).Resource.AdapterType);
        }
    }
}
