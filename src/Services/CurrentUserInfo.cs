/*
 * Gathers the session user's record, user relations and roles into one object. GetCurrentUserInfo
 * parses the user id from the session and then queries three services in turn.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Org.Entities;
    using VALRELIO.Org.Services;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Common.Context;
    using VALRELIO.Services.Identification;
    using System.Collections.Generic;

    /// <summary>
    /// 当前用户信息
    /// </summary>
    public sealed class CurrentUserInfo
    {
        /// <summary>
        /// 初始一个类型的新实例 <see cref="CurrentUserInfo"/> 。
        /// </summary>
        public CurrentUserInfo()
        {
            // Both lists start empty, so callers can enumerate them even when no user is resolved.
            this.UserRels = new List<QueryUser>();

            this.Roles = new List<Role>();
        }

        /// <summary>
        /// 获取用户集合
        /// </summary>
        public List<QueryUser> UserRels { get; private set; }

        /// <summary>
        /// 获取角色集合
        /// </summary>
        public List<Role> Roles { get; private set; }

        /// <summary>
        /// 获取用户对象
        /// </summary>
        public User User { get; private set; }

        /// <summary>
        /// 获取当前用户信息
        /// </summary>
        /// <returns>当前用户信息</returns>
        internal static CurrentUserInfo GetCurrentUserInfo()
        {
            var service = new CurrentUserInfo();
            SessionContext sessionContext = DataContextManager.SessionContext;
            long userID;
            if (!long.TryParse(sessionContext.UserID, out userID))
            {
                // A non-numeric session UserID returns this instance as it is, with User null and
                // both lists empty.
                return service;
            }

            service.User = ServiceFactory.GetService<IUserService>().GetUserByUserId(userID);

            IUserRelService userRelService = ServiceFactory.GetService<IUserRelService>();
            QueryUser[] userRels = userRelService.GetQueryUserByUserId(userID);

            IRoleCacheUserService roleCacheUserService = ServiceFactory.GetService<IRoleCacheUserService>();
            Role[] roles = roleCacheUserService.GetRolesByUserId(userID);

            // List.AddRange throws on null, so both services must return arrays, which may be
            // empty.
            service.UserRels.AddRange(userRels);
            service.Roles.AddRange(roles);

            return service;
        }
    }
}
