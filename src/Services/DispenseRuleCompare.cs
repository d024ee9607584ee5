/*
 * Compares dispense rules by the org units they name, so that rules assigned to the same dept,
 * user, role and role group count as one rule in set operations.
 */
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;
using System.Collections.Generic;

namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// Equality compares the dept, user, role and role-group ids (an unset one as -1). Null never
    /// equals anything.
    /// </summary>
    internal class DispenseRuleCompare : IEqualityComparer<DispenseRule>
    {
        public bool Equals(DispenseRule x, DispenseRule y)
        {
            if (x == null || y == null)
            {
                return false;
            }
            // A missing member is read as id -1, so two rules that both lack it agree on it.
            // Example: two rules that each have only Dept 3 set compare equal; if one of them also
            // has a User, they differ.
            return (x.Dept == null ? -1 : x.Dept.DeptId) == (y.Dept == null ? -1 : y.Dept.DeptId)
                && (x.User == null ? -1 : x.User.UserId) == (y.User == null ? -1 : y.User.UserId)
                && (x.Role == null ? -1 : x.Role.RoleId) == (y.Role == null ? -1 : y.Role.RoleId)
                && (x.RoleGroup == null ? -1 : x.RoleGroup.RoleGroupId) == (y.RoleGroup == null ? -1 : y.RoleGroup.RoleGroupId);
        }

        public int GetHashCode(DispenseRule obj)
        {
            // Each member that is set adds the hash of its OguType XOR its id, and XOR makes the
            // order irrelevant; null, or a rule with no members, hashes to 0.
            int ret = 0;
            if (obj != null)
            {
                if (obj.Dept != null)
                {
                    ret ^= OguType.Dept.GetHashCode() ^ obj.Dept.DeptId.GetHashCode();
                }
                if (obj.User != null)
                {
                    ret ^= OguType.User.GetHashCode() ^ obj.User.UserId.GetHashCode();
                }
                if (obj.Role != null)
                {
                    ret ^= OguType.Role.GetHashCode() ^ obj.Role.RoleId.GetHashCode();
                }
                if (obj.RoleGroup != null)
                {
                    ret ^= OguType.RoleGroup.GetHashCode() ^ obj.RoleGroup.RoleGroupId.GetHashCode();
                }
            }
            return ret;
        }
    }
}
