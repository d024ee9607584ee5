/*
 * Caches string arrays per user and function code in the GetPermissionRangeOfOrgType cache, kept
 * apart from GetPermissionRange.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Runtime.Common.Cache;

    internal sealed class GetPermissionRangeOfOrgTypeCache : AuthCacheBase<UserAndFnCodeCacheKey, string[]>
    {
        protected override ICache Cache
        {
            get
            {
                return CacheFactory.GetInstance("GetPermissionRangeOfOrgType");
            }
        }
    }
}
