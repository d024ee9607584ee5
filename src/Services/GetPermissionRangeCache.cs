/*
 * Caches string arrays per user and function code in the GetPermissionRange cache through
 * AuthCacheBase's typed calls.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Runtime.Common.Cache;

    internal sealed class GetPermissionRangeCache : AuthCacheBase<UserAndFnCodeCacheKey, string[]>
    {
        protected override ICache Cache
        {
            get
            {
                return CacheFactory.GetInstance("GetPermissionRange");
            }
        }
    }
}
