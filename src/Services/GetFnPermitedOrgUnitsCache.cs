/*
 * Caches org-unit arrays per function code in the GetFnPermitedOrgUnits cache. The key holds no
 * user, so all users share the entries.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Org.Entities;
    using VALRELIO.Runtime.Common.Cache;

    internal sealed class GetFnPermitedOrgUnitsCache : AuthCacheBase<FnCodeKey, OrgUnit[]>
    {
        protected override ICache Cache
        {
            get
            {
                return CacheFactory.GetInstance("GetFnPermitedOrgUnits");
            }
        }
    }
}
