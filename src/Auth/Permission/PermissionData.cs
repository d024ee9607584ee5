// Auth product (own code): the data range of a user's rules for one function.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Services;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Entity;
using VALRELIO.Auth.Service;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Auth.Permission.Impl
{
    /// <summary>
    /// Loaded from the rules that the component itself finds for the user and function
    /// (AuthAPIService.GetInheritOp, the rule set behind GetPermissionRange*): IsAll, the
    /// OptRuleDetail ObjIDs, and the value ranges of the rules' OptRuleXml (or, when that is
    /// empty, their #Num/#DateTime RuleData).
    /// </summary>
    internal sealed class PermissionData
    {
        private static readonly MethodInfo inheritOp = typeof(AuthAPIService).GetMethod("GetInheritOp", BindingFlags.NonPublic | BindingFlags.Static);

        public bool IsAll { get; private set; }
        public HashSet<string> ObjIds { get; private set; }
        public List<AuthorizeInfo.Info> Ranges { get; private set; }

        private PermissionData()
        {
            ObjIds = new HashSet<string>();
            Ranges = new List<AuthorizeInfo.Info>();
        }

        public static PermissionData Load(string userId, string fnFullCode)
        {
            PermissionData data = new PermissionData();
            long uid;
            if (string.IsNullOrEmpty(fnFullCode) || !long.TryParse(userId, out uid)) return data;
            List<OptRuleQuery> rules = (List<OptRuleQuery>)inheritOp.Invoke(null, new object[] { new User { UserId = uid }, fnFullCode });
            if (rules.Count == 0) return data;
            data.IsAll = rules.Any(r => r.IsAll);
            IOptRuleDetailService details = ServiceFactory.GetService<IOptRuleDetailService>();
            foreach (OptRuleDetail d in details.GetEntityList(new Criteria { Filter = Filter.In("OptRule", rules.Select(r => r.RuleId).Distinct().ToArray()) }))
            {
                if (!string.IsNullOrEmpty(d.ObjID)) data.ObjIds.Add(d.ObjID);
            }
            foreach (OptRuleQuery r in rules)
            {
                AuthorizeInfo.Info info = AuthorizeInfo.Parse(r.OptRuleXml) ?? AuthorizeInfo.Parse(RangeOf(r));
                if (info != null && info.Kind != AuthorizeInfo.KindXml) data.Ranges.Add(info);
            }
            return data;
        }

        private static string RangeOf(OptRuleQuery r)
        {
            if (string.IsNullOrEmpty(r.RuleData)) return null;
            if (r.Resource_AdapterType == "#NumAdapter")
            {
                LongRange l = Serialization.JsonSerializer.ToObject(new LongRange(), r.RuleData);
                return AuthorizeInfo.GetAuthorizeInfoJsonString(l.EnableBegin ? l.BeginVal.ToString() : null, l.EnableEnd ? l.EndVal.ToString() : null, AuthConstantType.Long);
            }
            if (r.Resource_AdapterType == "#DateTimeAdapter")
            {
                DateRange d = Serialization.JsonSerializer.ToObject(new DateRange(), r.RuleData);
                return AuthorizeInfo.GetAuthorizeInfoJsonString(d.EnableBegin ? d.BeginDate.ToString() : null, d.EnableEnd ? d.EndDate.ToString() : null, AuthConstantType.Date);
            }
            return null;
        }

        /// <summary>id is the entity key or the value's text; value (not for entities) is tested against the ranges.</summary>
        public bool Allows(string id, object value)
        {
            if (IsAll) return true;
            if (!string.IsNullOrEmpty(id) && ObjIds.Contains(id)) return true;
            return value != null && Ranges.Any(r => AuthorizeInfo.InRange(r, value));
        }
    }
}
