/*
 * Caches the Functions array per user in the GetPermitedFunctions cache, keyed by the user ID
 * string alone.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Auth.Biz.Fn.Entities;
    using VALRELIO.Runtime.Common.Cache;

    internal sealed class GetPermitedFunctionsCache : AuthCacheBase<UserCacheKey, Functions[]>
    {
        protected override ICache Cache
        {
            get
            {
                return CacheFactory.GetInstance("GetPermitedFunctions");
            }
        }
    }
}
