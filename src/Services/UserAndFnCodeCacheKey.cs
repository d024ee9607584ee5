/*
 * Builds the key as user ID, a dollar sign, then the function code, so user 42 with code A01 gives
 * 42$A01. User must be set first.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Org.Entities;

    internal sealed class UserAndFnCodeCacheKey : IAuthCacheKey
    {
        public User User { get; set; }
        public string FnFullCode { get; set; }
        public string GetKey()
        {
            return string.Format("{0}${1}", this.User.UserId, this.FnFullCode);
        }
    }
}
