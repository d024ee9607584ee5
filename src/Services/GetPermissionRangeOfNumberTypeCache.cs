/*
 * Caches a LongRange per user and function code in the GetPermissionRangeOfNumberType cache. Keys
 * read as user ID, a dollar sign, then the code.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Auth.Biz.Entities;
    using VALRELIO.Runtime.Common.Cache;

    internal sealed class GetPermissionRangeOfNumberTypeCache : AuthCacheBase<UserAndFnCodeCacheKey, LongRange>
    {
        protected override ICache Cache
        {
            get
            {
                return CacheFactory.GetInstance("GetPermissionRangeOfNumberType");
            }
        }
    }
}
