/*
 * Tests that demanding an auth item of "Sales.Order" against a row passes only when the item is
 * declared in metadata, its function "Sales.Order.<item>" is granted to the logged-in user, and,
 * unless the item's label exempts it, the row lies in the granted range. Each test declares the
 * item, builds the organisation, grants as the administrator, then logs in as Ann or Bob before
 * demanding, because the demand answers for the current login.
 */
using System.Linq;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Utils;
using VALRELIO.Auth.Permission;
using VALRELIO.Runtime.Metadata.Engine;
using VALRELIO.Runtime.Metadata.Model.BizComponent;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>J2: auth items of business components demanded against data (IAuthAPIService.AuthItemDemand*).</summary>
    public class AuthItemTests : TestBase
    {
        /// <summary>Registers the function "Sales.Order.&lt;item&gt;" on an entity resource and grants it to Ann (as the
        /// administrator): limited to the given rows, or with the whole range when none are given.</summary>
        static void Grant(Org org, string item, params long[] rows)
        {
            // Registering and granting run as the administrator, so callers must log in as the
            // user under test afterwards.
            LoginAdmin();
            var api = Svc<IAuthAPIService>();
            api.RegDataResource(NewResource("Sales.Order"));
            api.RegFunction(NewFunction("Sales.Order." + item), "Sales.Order");
            var ann = Ogu(OguType.User, org.Ann.UserId);
            // With no rows, Ann gets the maximum range, so any row id passes later, such as row
            // 123 in the Close test.
            if (rows.Length == 0) { Assert.True(api.AccreditWithMaxRange(ann, "Sales.Order." + item)); return; }
            Assert.True(api.AccreditFn(ann, "Sales.Order." + item));
            // Each row id becomes an OptRuleDetail with the id as text: row 7 gives ObjID "7" and
            // Name "row 7".
            Assert.True(api.AccreditWithRangeOfInstance(ann, "Sales.Order." + item, rows.Select(r => new OptRuleDetail { ObjID = r.ToString(), Name = "row " + r }).ToArray()));
        }

        /// <summary>The host declares the item in the platform metadata.</summary>
        static void Declare(string item, AuthItemLabel label)
        {
            // The key is the same full code that Grant registers as the function.
            MetadataEngineFactory.Register("Sales.Order." + item, new BizAuthItem { BizComponentName = "Sales.Order", AuthItemName = item, Label = label });
        }

        [Fact]
        public void J2_ItemPassesInsideTheGrantedRangeOnly()
        {
            Declare("Approve", AuthItemLabel.Normal);
            var org = CreateOrg();
            Grant(org, "Approve", 7);
            var api = Svc<IAuthAPIService>();
            AuthContext.Login(org.AnnRel.UserRelId);
            Assert.True(api.AuthItemDemandById("Sales.Order", "Approve", 7L));
            // The entity form takes the row id from FunctionId, so a Functions object with
            // FunctionId 7 stands for row 7.
            Assert.True(api.AuthItemDemandByEntity("Sales.Order", "Approve", new Functions { FunctionId = 7 }));
            // Row 8 lies outside the single granted row 7.
            Assert.False(api.AuthItemDemandById("Sales.Order", "Approve", 8L));
            Assert.False(api.AuthItemDemandByEntity("Sales.Order", "Approve", new Functions { FunctionId = 8 }));

            AuthContext.Login(org.BobRel.UserRelId);
            Assert.False(api.AuthItemDemandById("Sales.Order", "Approve", 7L));
        }

        [Fact]
        public void UndeclaredItemFailsEvenWhenItsFunctionIsHeld()
        {
            Declare("Close", AuthItemLabel.Normal);
            var org = CreateOrg();
            Grant(org, "Close");
            // Both functions get the whole range, but only Close is declared, so Reopen fails only
            // for lack of a declaration.
            Grant(org, "Reopen");
            var api = Svc<IAuthAPIService>();
            AuthContext.Login(org.AnnRel.UserRelId);
            Assert.True(api.AuthItemDemandById("Sales.Order", "Close", 123L));
            Assert.False(api.AuthItemDemandById("Sales.Order", "Reopen", 123L));
        }

        [Fact]
        public void SpecialUseItemSkipsTheDataCheckButNotTheFunction()
        {
            Declare("Export", AuthItemLabel.特殊应用);
            var org = CreateOrg();
            Grant(org, "Export", 7);
            var api = Svc<IAuthAPIService>();
            AuthContext.Login(org.AnnRel.UserRelId);
            // Ann's range holds only row 7, yet row 999 passes because this label skips the range
            // check.
            Assert.True(api.AuthItemDemandById("Sales.Order", "Export", 999L));
            AuthContext.Login(org.BobRel.UserRelId);
            // Bob lacks the function, so the label does not let him through even on row 7.
            Assert.False(api.AuthItemDemandById("Sales.Order", "Export", 7L));
        }
    }
}
