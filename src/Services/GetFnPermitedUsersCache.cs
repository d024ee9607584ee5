/*
 * Caches org-unit arrays per function code in the GetFnPermitedUsers cache. The key holds no user,
 * so all users share the entries.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Org.Entities;
    using VALRELIO.Runtime.Common.Cache;

    internal sealed class GetFnPermitedUsersCache : AuthCacheBase<FnCodeKey, OrgUnit[]>
    {
        protected override ICache Cache
        {
            get
            {
                return CacheFactory.GetInstance("GetFnPermitedUsers");
            }
        }
    }
}
