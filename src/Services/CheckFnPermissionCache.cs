/*
 * Caches boolean function-permission results in the CheckFnPermission cache, keyed by user ID and
 * function code.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Runtime.Common.Cache;

    internal sealed class CheckFnPermissionCache : AuthCacheBase<UserAndFnCodeCacheKey, bool>
    {
        protected override ICache Cache
        {
            get
            {
                return CacheFactory.GetInstance("CheckFnPermission");
            }
        }
    }
}
