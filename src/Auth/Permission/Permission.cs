// Auth product (own code): auth items of business components and the checks made against them.
using System;
using System.Threading;
using VALRELIO.Auth.Core.Adapter;
using VALRELIO.Auth.Permission.Impl;
using VALRELIO.Auth.Service;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Metadata.Model.BizComponent;
using VALRELIO.Services.Identification;

namespace VALRELIO.Auth.Permission
{
    /// <summary>Names one auth item; FullName is the function code that the item grants.</summary>
    public abstract class AuthKey
    {
        public abstract string FullName { get; }

        public override string ToString()
        {
            return FullName;
        }
    }

    /// <summary>An auth item of a business component: function code "&lt;BizComponentName&gt;.&lt;AuthItemName&gt;".</summary>
    public class BizCompAuthKey : AuthKey
    {
        public string BizComponentName { get; set; }
        public string AuthItemName { get; set; }

        public override string FullName
        {
            get { return string.Format("{0}.{1}", BizComponentName, AuthItemName); }
        }
    }

    /// <summary>
    /// An auth item as the host declares it in the platform metadata (registered in the metadata
    /// engine under its function code). Holding the item = holding the function
    /// <see cref="FunctionCode"/> (a Functions row of that FullCode, granted by OptRule); its data
    /// range = the range of those rules. Label 特殊应用 (special use) skips the data check.
    /// </summary>
    public class BizAuthItem
    {
        public string BizComponentName { get; set; }
        public string AuthItemName { get; set; }
        public AuthItemLabel Label { get; set; }

        public string FunctionCode
        {
            get { return string.Format("{0}.{1}", BizComponentName, AuthItemName); }
        }
    }

    /// <summary>An entity's key, offered to the data check.</summary>
    public class PropertysCheckInfo
    {
        public string Key { get; private set; }

        public PropertysCheckInfo(VALRELIOEntity entity)
        {
            if (entity == null) throw new ArgumentNullException("entity");
            Key = EntityAdapter.KeyOf(entity).ToString();
        }
    }

    /// <summary>
    /// Ambient scope of one auth check (nested scopes restore the outer one on Dispose). With
    /// ignoreDataRange every data check inside passes; otherwise LoadPermissionData reads the
    /// session user's rules for the item's function and CheckDataOperationPermission tests values.
    /// </summary>
    public sealed class AuthCodeScope : IDisposable
    {
        private static readonly AsyncLocal<AuthCodeScope> current = new AsyncLocal<AuthCodeScope>();
        private readonly AuthCodeScope outer;
        private bool disposed;

        public static AuthCodeScope Current
        {
            get { return current.Value; }
        }

        public BizAuthItem Item { get; private set; }
        public bool IgnoreDataRange { get; private set; }
        public PropertysCheckInfo CheckInfo { get; private set; }
        internal PermissionData Data { get; private set; }

        public AuthCodeScope(BizAuthItem item, bool ignoreDataRange, PropertysCheckInfo checkInfo)
        {
            Item = item;
            IgnoreDataRange = ignoreDataRange;
            CheckInfo = checkInfo;
            outer = current.Value;
            current.Value = this;
        }

        public void LoadPermissionData()
        {
            SessionContext session = SessionContext.Current;
            Data = PermissionData.Load(session == null ? null : session.UserID, Item == null ? null : Item.FunctionCode);
        }

        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            if (current.Value == this) current.Value = outer;
        }
    }

    public static class PermissionUtils
    {
        /// <summary>The session user holds the item's function (same answer as CheckFnPermission).</summary>
        public static bool PermissionAssert(BizAuthItem item)
        {
            SessionContext session = SessionContext.Current;
            if (item == null || session == null) return false;
            return new AuthOptService("default").GetUserOptPermission(session.UserID, item.FunctionCode);
        }

        /// <summary>
        /// The value (an entity, or an id / number / date) is inside the data range of the current
        /// scope: a rule with IsAll, an OptRuleDetail ObjID equal to the id (an entity's key), or a
        /// Long/Date range containing the value. False outside any scope.
        /// </summary>
        public static bool CheckDataOperationPermission(object value)
        {
            AuthCodeScope scope = AuthCodeScope.Current;
            if (scope == null) return false;
            if (scope.IgnoreDataRange) return true;
            if (scope.Data == null) scope.LoadPermissionData();
            if (value == null) return true;
            string id = value is VALRELIOEntity
                ? (scope.CheckInfo != null ? scope.CheckInfo.Key : EntityAdapter.KeyOf((VALRELIOEntity)value).ToString())
                : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
            return scope.Data.Allows(id, value is VALRELIOEntity ? null : value);
        }
    }
}
