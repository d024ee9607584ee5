/*
 * Tests AuthContext.Login with a UserRel id. A known id sets the session's UserID to the user's
 * own id, not the placement id, and CurrentUserInfo then reads that user's name, placements and
 * roles. An unknown id returns false and leaves the previous session user in place.
 */
using System.Linq;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Utils;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Services.Identification;
using Xunit;

namespace VALRELIO.Auth.Biz.Tests
{
    /// <summary>Logging in through the Org stand-in (AuthContext.Login, CurrentUserInfo).</summary>
    public class OrgLoginTests : TestBase
    {
        [Fact]
        public void LoginOfKnownUserRelSetsTheSessionUser()
        {
            var org = CreateOrg();
            Assert.True(AuthContext.Login(org.AnnRel.UserRelId));
            // The session holds the user id as text, not the UserRel id that was passed to Login.
            Assert.Equal(org.Ann.UserId.ToString(), SessionContext.Current.UserID);

            var me = CurrentUserInfo.GetCurrentUserInfo();
            Assert.Equal("Ann", me.User.Name);
            Assert.Equal(org.Sales.DeptId, me.UserRels.Single().DeptId);
            Assert.Equal("Boss", me.Roles.Single().Name);
        }

        [Fact]
        public void LoginOfUnknownUserRelLeavesTheSession()
        {
            var org = CreateOrg();
            AuthContext.Login(org.BobRel.UserRelId);
            // No placement in the fresh organisation has this id, so Login returns false and Bob
            // stays the session user.
            Assert.False(AuthContext.Login(org.BobRel.UserRelId + 100));
            Assert.Equal(org.Bob.UserId.ToString(), DataContextManager.SessionContext.UserID);
        }
    }
}
