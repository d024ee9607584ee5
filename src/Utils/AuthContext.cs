/*
 * Login finds the user through the org user query by UserRelId, taking the first match. It then
 * installs an AuthContextAdapter and a SessionContext, both carrying that user's UserId rather
 * than the given ID, and returns true. It returns false if the service or the user is missing. On
 * every call the adapter hands out a new GUID as session key and builds a new context with 2052.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Services.Identification;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Auth.Biz.Utils
{
    class AuthContextAdapter : ISessionContextAdapter
    {
        public string GetSessionKey()
        {
            return Guid.NewGuid().ToString();
        }

        public string UserID { get; set; }
       
        public SessionContext GetSessionContext()
        {
            var result = new SessionContext(UserID, 2052, Guid.NewGuid().ToString());
            return result;
        }
    }
    class AuthContext
    {

        public static  bool Login(long UserID)
        {
            var userService = ServiceFactory.GetService("VALRELIO.Org.UserRelQuery") as IQueryService;
            if (userService != null)
            {
                var fltUser = Filter.Equal("UserRelId", UserID);
                var users = userService.GetEntityList(new Criteria().SetFilter(fltUser)) as List<UserRelQuery>;
                if (users != null && users.Count > 0)
                {
                    var user = users.First();

                    SessionContext newContext = new SessionContext(user.UserId.ToString(), 2052, "TestKey");
                    DataContextManager.SetSessionAdapter(new AuthContextAdapter { UserID = user.UserId.ToString() });
                    DataContextManager.SessionContext = newContext;
                    return true;
                }
            }
            return false;
        }
    }
}
