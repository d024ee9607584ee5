/*
 * Builds row-level permission filters by combining entity metadata with a user's permission
 * filter. GetTempInfo resolves four pieces for a source permission entity and a target queried
 * entity: the source table, the source column holding the target's key, the target's primary key
 * column, and the user filter rendered as GSQL. GetQueryPermissionFilter turns these into an IN
 * subquery, and GetJoinedPermissionFilter turns them into a LEFT OUTER JOIN plus an IS NOT NULL
 * check. Both yield always-true for the session user whose ID is "0" and deny when the target or
 * any piece cannot be resolved. NeedAccredit reads a cached boolean switch from configuration.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Runtime.Biz.Query;
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.Metadata.Model;
    using VALRELIO.Runtime.Metadata.Model.Entity;
    using VALRELIO.Runtime.Metadata.Model.Query;
    using VALRELIO.Runtime.Metadata.Model.Table;
    using VALRELIO.Services.Identification;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Configuration;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// Result of GetJoinedPermissionFilter: the JOIN text to add to the query, the filter to apply,
    /// and Statu, which tells admin, forbidden and normal apart.
    /// </summary>
    internal class AuthQueryResult
    {
        public string JoinStatement { get; set; }
        public ResultStatu Statu { get; set; }
        public Filter SubQuery { get; set; }
    }

    /// <summary>
    /// Intermediate values from GetTempInfo. For Admin and Forbid only Statu is set, so the string
    /// and entity fields stay null.
    /// </summary>
    internal class QueryTemp
    {
        public IQueryEntityInfo QueryEntityInfo { get; set; }
        public ResultStatu Statu { get; set; }
        public string SubQueryColumnName { get; set; }
        public string SubQueryTableName { get; set; }
        public string TargetPermieKeyColumnName { get; set; }
        public string UserFilterGQL { get; set; }
    }

    public class AuthServiceUtil
    {
        /// <summary>
        /// Cached raw text of the NeedAccredit setting; null or empty means no value has been found
        /// yet.
        /// </summary>
        private static string _needAccredit = string.Empty;
        internal const string TargetEntityPath = "TargetEntityPath";

        public AuthServiceUtil()
        {
        }

        /// <summary>
        /// Follows the entity's TargetEntityPath extension data to another entity and returns that
        /// entity's key property name. Any missing link, including a target with no key, yields an
        /// empty string.
        /// </summary>
        internal static string GetDataPermissionTargetMeta(string EntityFullName)
        {
            if (string.IsNullOrEmpty(EntityFullName))
            {
                return string.Empty;
            }
            IEntityInfo info = MetadataHelper.Instance.GetEntityInfo(EntityFullName);
            if (info == null)
            {
                return string.Empty;
            }
            string value = info.ExtData.GetValue("TargetEntityPath");
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            IEntityInfo targetInfo = MetadataHelper.Instance.GetEntityInfo(value);
            if (targetInfo == null)
            {
                return string.Empty;
            }
            if (targetInfo.EntityKey == null)
            {
                return string.Empty;
            }
            return targetInfo.EntityKey.KeyProperty.Name;
        }

        /// <summary>
        /// Takes the first primary key column, so a composite key returns only its leading column.
        /// An unresolvable name gives an empty string.
        /// </summary>
        internal static string GetDBPrimeKeyName(string EntityFullName)
        {
            StringBuilder builder = new StringBuilder();
            IPersistentEntityInfo realEntityInfo = GetRealEntityInfo(EntityFullName);
            if (realEntityInfo != null)
            {
                builder.Append(realEntityInfo.Table.PrimaryKey.Columns.First<ISortedColumnInfo>().ColumnName);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Looks the name up directly as a persistent entity, without view resolution. A null or
        /// empty name, or no persistent info, yields an empty string.
        /// </summary>
        internal static string GetDBTableName(string EntityFullName)
        {
            if (string.IsNullOrEmpty(EntityFullName))
            {
                return string.Empty;
            }
            IPersistentEntityInfo info = MetadataHelper.Instance.GetPersistentEntityInfo(EntityFullName);
            if (info == null)
            {
                return string.Empty;
            }
            return info.Table.DbTableName;
        }

        /// <summary>
        /// With table T_PERM, column OBJ_ID, alias a, key ID and user filter USER_ID = 5, the join
        /// reads LEFT OUTER JOIN T_PERM ON T_PERM.OBJ_ID = a.ID AND USER_ID = 5. SubQuery becomes
        /// T_PERM.OBJ_ID IS NOT NULL, which keeps only target rows that have a matching permission
        /// row.
        /// </summary>
        internal static AuthQueryResult GetJoinedPermissionFilter(string SourceEntityName, string SourceSelectedColumName, string TargetEntityName, Filter UserPermissionFilter)
        {
            QueryTemp tempInfo = GetTempInfo(SourceEntityName, SourceSelectedColumName, TargetEntityName, UserPermissionFilter);
            if (tempInfo.Statu == ResultStatu.Admin)
            {
                return new AuthQueryResult { Statu = ResultStatu.Admin, SubQuery = Filter.AlwaysTrue() };
            }
            if (tempInfo.Statu == ResultStatu.Forbid)
            {
                return new AuthQueryResult { Statu = ResultStatu.Forbid, SubQuery = Filter.AlwaysFalse() };
            }
            // Starts as Forbid with no SubQuery. If any needed piece is empty, it is returned as
            // is, so the caller gets a null SubQuery rather than an always-false filter.
            AuthQueryResult result = new AuthQueryResult {
                Statu = ResultStatu.Forbid
            };
            // A null user filter gives an empty UserFilterGQL and therefore falls into the
            // forbidden result, yielding no rows rather than all rows.
            if (((!string.IsNullOrEmpty(tempInfo.TargetPermieKeyColumnName) && !string.IsNullOrEmpty(tempInfo.SubQueryTableName)) && (!string.IsNullOrEmpty(tempInfo.SubQueryColumnName) && !string.IsNullOrEmpty(tempInfo.UserFilterGQL))) && ((tempInfo.QueryEntityInfo != null) && !string.IsNullOrEmpty(tempInfo.QueryEntityInfo.EntityAlias)))
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("\r\n    LEFT OUTER JOIN {0}\r\n    ON {0}.{1} = {2}.{3} AND {4}", new object[] { tempInfo.SubQueryTableName, tempInfo.SubQueryColumnName, tempInfo.QueryEntityInfo.EntityAlias, tempInfo.TargetPermieKeyColumnName, tempInfo.UserFilterGQL });
                result.Statu = ResultStatu.Normal;
                result.JoinStatement = builder.ToString();
                result.SubQuery = Filter.Raw(string.Format("{0}.{1} IS NOT NULL", tempInfo.SubQueryTableName, tempInfo.SubQueryColumnName), true);
            }
            return result;
        }

        /// <summary>
        /// Matches the property by exact, case-sensitive name among all properties of the real
        /// entity. No match, or a match that is not persistent, gives an empty string.
        /// </summary>
        internal static string MapEntityNameToDBColumnName(string EntityFullName, string PropertyName)
        {
            StringBuilder builder = new StringBuilder();
            IPersistentEntityInfo realEntityInfo = GetRealEntityInfo(EntityFullName);
            if ((realEntityInfo != null) && (realEntityInfo.Properties != null))
            {
                IPropertyInfo[] allProperties = realEntityInfo.GetAllProperties();
                IEnumerable<IPropertyInfo> source = from item in allProperties
                    where item.Name == PropertyName
                    select item;
                if (source.Count<IPropertyInfo>() > 0)
                {
                    IPersistentPropertyInfo info = source.First<IPropertyInfo>() as IPersistentPropertyInfo;
                    if (info != null)
                    {
                        builder.Append(info.ColumnName);
                    }
                }
            }
            return builder.ToString();
        }

        public static bool NeedAccredit()
        {
            if (string.IsNullOrEmpty(_needAccredit))
            {
                // A missing key leaves this null, so config is read on every call until a value is
                // found.
                // The host's appSettings win; otherwise the value shipped with the component (src/App.config, built as
                // VALRELIO.Auth.Biz.dll.config and copied next to the host with the component) is read.
                _needAccredit = ConfigurationManager.AppSettings["NeedAccredit"]
                    ?? ConfigurationManager.OpenExeConfiguration(typeof(AuthServiceUtil).Assembly.Location).AppSettings.Settings["NeedAccredit"]?.Value;
            }
            bool result = false;
            // bool.TryParse accepts true or false in any letter case. Any other text leaves result
            // false, and because that text is non-empty it stays cached, so config is not read
            // again.
            bool.TryParse(_needAccredit, out result);
            return result;
        }

        /// <summary>
        /// For the example names above, returns the raw filter a.ID IN (SELECT OBJ_ID FROM T_PERM
        /// WHERE USER_ID = 5). Admin gives always-true, and a failed lookup or empty piece gives
        /// always-false.
        /// </summary>
        internal static Filter GetQueryPermissionFilter(string SourceEntityName, string SourceSelectedColumName, string TargetEntityName, Filter UserPermissionFilter)
        {
            QueryTemp tempInfo = GetTempInfo(SourceEntityName, SourceSelectedColumName, TargetEntityName, UserPermissionFilter);
            Filter filter = Filter.AlwaysFalse();
            if (tempInfo.Statu == ResultStatu.Admin)
            {
                return Filter.AlwaysTrue();
            }
            if (tempInfo.Statu == ResultStatu.Forbid)
            {
                return filter;
            }
            if (((!string.IsNullOrEmpty(tempInfo.TargetPermieKeyColumnName) && !string.IsNullOrEmpty(tempInfo.SubQueryTableName)) && (!string.IsNullOrEmpty(tempInfo.SubQueryColumnName) && !string.IsNullOrEmpty(tempInfo.UserFilterGQL))) && ((tempInfo.QueryEntityInfo != null) && !string.IsNullOrEmpty(tempInfo.QueryEntityInfo.EntityAlias)))
            {
                StringBuilder builder = new StringBuilder();
                builder.AppendFormat("{4}.{0} IN (SELECT {1} FROM {2} WHERE {3}) ", new object[] { tempInfo.TargetPermieKeyColumnName, tempInfo.SubQueryColumnName, tempInfo.SubQueryTableName, tempInfo.UserFilterGQL, tempInfo.QueryEntityInfo.EntityAlias });
                filter = Filter.Raw(builder.ToString(), true);
            }
            return filter;
        }

        /// <summary>
        /// Maps a view to the persistent entity behind its query entity, and an entity to its own
        /// persistent info. Any other object type, or an unknown name, gives null.
        /// </summary>
        private static IPersistentEntityInfo GetRealEntityInfo(string EntityFullName)
        {
            IEntityInfo info = MetadataHelper.Instance.GetEntityInfo(EntityFullName);
            IPersistentEntityInfo persistentInfo = null;
            if (info != null)
            {
                if (info.ObjectType == RootObjectType.View)
                {
                    IQueryEntityInfo queryInfo = MetadataHelper.Instance.GetQueryEntityInfo(info.FullName);
                    persistentInfo = MetadataHelper.Instance.GetPersistentEntityInfo(queryInfo.Entity.FullName);
                    return persistentInfo;
                }
                if (info.ObjectType == RootObjectType.Entity)
                {
                    persistentInfo = MetadataHelper.Instance.GetPersistentEntityInfo(info.FullName);
                }
            }
            return persistentInfo;
        }

        private static QueryTemp GetTempInfo(string SourceEntityName, string SourceSelectedColumName, string TargetEntityName, Filter UserPermissionFilter)
        {
            // This check runs first, so the user whose ID is "0" gets Admin without any metadata
            // lookups.
            if (SessionContext.Current.UserID == "0")
            {
                return new QueryTemp { Statu = ResultStatu.Admin };
            }
            IPersistentEntityInfo persistentEntityInfo = MetadataHelper.Instance.GetPersistentEntityInfo(SourceEntityName);
            IQueryEntityInfo queryEntityInfo = MetadataHelper.Instance.GetQueryEntityInfo(TargetEntityName);
            // Only the target is checked here; a source that cannot be resolved shows up later as
            // empty table or column names.
            if (queryEntityInfo == null)
            {
                return new QueryTemp { Statu = ResultStatu.Forbid };
            }
            string dBPrimeKeyName = GetDBPrimeKeyName(TargetEntityName);
            string dBTableName = GetDBTableName(SourceEntityName);
            string dBColumnName = MapEntityNameToDBColumnName(SourceEntityName, SourceSelectedColumName);
            Filter condition = UserPermissionFilter;
            // The user filter is rendered against the source entity's metadata, so its properties
            // resolve to columns of the permission table.
            string userFilterGQL = ((condition == null) || (condition.ToCondition() == null)) ? string.Empty : condition.ToCondition().ToGSQLString(persistentEntityInfo);
            return new QueryTemp { QueryEntityInfo = queryEntityInfo, Statu = ResultStatu.Normal, SubQueryColumnName = dBColumnName, SubQueryTableName = dBTableName, TargetPermieKeyColumnName = dBPrimeKeyName, UserFilterGQL = userFilterGQL };
        }
    }
}
