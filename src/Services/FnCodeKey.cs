/*
 * Uses the function full code alone, unchanged, as the cache key string.
 */
namespace VALRELIO.Auth.Biz.Services
{
    internal sealed class FnCodeKey : IAuthCacheKey
    {
        public string FnFullCode { get; set; }
        public string GetKey()
        {
            return this.FnFullCode;
        }
    }
}
