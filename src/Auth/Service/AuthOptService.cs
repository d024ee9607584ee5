// Auth product (own code): the function-permission check that other business components call.
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Auth.Service
{
    /// <summary>
    /// Answers whether a user may use a function, by the stored function rules. It asks the
    /// component's own IAuthAPIService.CheckFnPermission, so both give the same answer.
    /// </summary>
    public class AuthOptService
    {
        /// <summary>dataSource: data source of the calling business component; the rules live in the component's own store.</summary>
        public AuthOptService(string dataSource)
        {
        }

        /// <summary>False for a null/non-numeric user id or an empty code.</summary>
        public bool GetUserOptPermission(string userId, string fnFullCode)
        {
            long id;
            if (string.IsNullOrEmpty(fnFullCode) || !long.TryParse(userId, out id)) return false;
            IAuthAPIService api = ServiceFactory.GetService<IAuthAPIService>();
            return api != null && api.CheckFnPermission(new User { UserId = id }, fnFullCode);
        }
    }
}
