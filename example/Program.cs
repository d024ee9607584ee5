// The host's part, as the VALRELIO platform would do it: a fresh database, a small organisation through the Org
// stand-in, then the authorization component used only through ServiceFactory and its interfaces.
using System;
using System.IO;
using System.Linq;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Services;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Org.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.DataService;
using VALRELIO.Services.Identification;

// The database file sits in the temp folder and is deleted first, so every run starts from an
// empty database; File.Delete does nothing when the file does not exist yet.
string file = Path.Combine(Path.GetTempPath(), "valrelio-example.db");
File.Delete(file);
Database.Use("Data Source=" + file);

// The code reads sales.DeptId, ann.UserId and bob.UserId right after InsertEntity, so it relies on
// the insert to fill in each key; the UserRel rows must therefore come after these inserts.
var sales = new Dept { Name = "Sales" };
ServiceFactory.GetService<IDeptService>().InsertEntity(sales);
var ann = new User { Name = "Ann", Code = "ann" };
var bob = new User { Name = "Bob", Code = "bob" };
ServiceFactory.GetService<IUserService>().InsertEntity(ann);
ServiceFactory.GetService<IUserService>().InsertEntity(bob);
ServiceFactory.GetService<IUserRelService>().InsertEntity(new UserRel { UserId = ann.UserId, DeptId = sales.DeptId });
ServiceFactory.GetService<IUserRelService>().InsertEntity(new UserRel { UserId = bob.UserId, DeptId = sales.DeptId });

// The host signs its administrator in (user id "0") before it administers the component.
DataContextManager.SessionContext = new SessionContext("0", 2052, "example");
var api = ServiceFactory.GetService<IAuthAPIService>();
var orders = new DataResource
{
    Name = "Orders", FullCode = "Sales.Order", AdapterType = "EntityAdapter", AdapterName = "Orders",
    Descript = "{\"TypeName\":\"VALRELIO.Auth.Biz.Fn.Functions\"}"
};
orders.ResModuleRels.Add(new ResModuleRel { ModuleCode = "Sales", ModuleName = "Sales" });
bool regRes = api.RegDataResource(orders);
// The second argument is the FullCode of the resource registered just above, which ties the new
// function to that resource.
bool regFn = api.RegFunction(new Functions { DisplayName = "Approve orders", FullCode = "Sales.Order.Approve", ModuleCode = "Sales" }, "Sales.Order");
Console.WriteLine($"RegDataResource: {regRes}, RegFunction: {regFn}");

// Single throws unless exactly one function has this FullCode; the fresh database keeps the query
// from finding a row left by an earlier run.
var fn = ServiceFactory.GetService<IFunctionsService>()
    .GetEntityList(new Criteria().SetFilter(Filter.Equal("FullCode", "Sales.Order.Approve"))).Single();
// The function is read again through GetDetail by its id, and the next line reads its Resource
// from this result.
fn = ServiceFactory.GetService<IFunctionsService>().GetDetail(fn.FunctionId);
Console.WriteLine($"Function {fn.FunctionId}: {fn.FullCode} \"{fn.DisplayName}\" on resource {fn.Resource.FullCode} ({fn.Resource.AdapterType})");

// Only Ann receives a grant, as a User-type organisation unit. Bob is in the same department but
// gets no grant of his own, so the two checks below differ only in that grant.
bool granted = api.AccreditFn(new OguParams { OguID = ann.UserId, OguType = (int)OguType.User }, "Sales.Order.Approve");
Console.WriteLine($"AccreditFn to Ann: {granted}");
// Each check passes a new User that carries only UserId.
Console.WriteLine($"CheckFnPermission Ann: {api.CheckFnPermission(new User { UserId = ann.UserId }, "Sales.Order.Approve")}");
Console.WriteLine($"CheckFnPermission Bob: {api.CheckFnPermission(new User { UserId = bob.UserId }, "Sales.Order.Approve")}");
