/*
 * Keys entries by the user's ID as a string. User must be set before GetKey is called.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Org.Entities;

    internal sealed class UserCacheKey : IAuthCacheKey
    {
        public User User { get; set; }
        public string GetKey()
        {
            return this.User.UserId.ToString();
        }
    }
}
