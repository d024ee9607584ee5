/*
 * Caches a DateRange per user and function code in the GetPermissionRangeOfDateType cache. Keys
 * read as user ID, a dollar sign, then the code.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Auth.Biz.Entities;
    using VALRELIO.Runtime.Common.Cache;

    internal sealed class GetPermissionRangeOfDateTypeCache : AuthCacheBase<UserAndFnCodeCacheKey, DateRange>
    {
        protected override ICache Cache
        {
            get
            {
                return CacheFactory.GetInstance("GetPermissionRangeOfDateType");
            }
        }
    }
}
