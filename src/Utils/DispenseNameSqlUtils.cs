/*
 * Runs two named SQL statements for a user. Each goes through an executor looked up by data source
 * name (default "default") and statement name, passes UserID as the only parameter, and returns
 * the rows as a DataTable.
 */
using System.Collections.Generic;
using System.Data;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.NamedSql.Ibatis;
using VALRELIO.Runtime.NamedSql;

namespace VALRELIO.Auth.Biz.Utils
{
    [GeneratedAttribute]
    [VersionAttribute("1.0.0.0")]
    internal static class DispenseNameSqlUtils
    {
        [GeneratedAttribute]
        internal static System.Data.DataTable GetCurrentInherit(long UserID, string dsName = "default")
        {
        	// A new executor and parameter dictionary are made per call. The key "UserID" must
        	// match the parameter name used inside the named statement.
        	ISqlStatementExecutor executor = NamedSqlUtils.GetExecutor(dsName, "VALRELIO.Auth.Biz.DispenseNameSql.GetCurrentInherit");
            IDictionary<string, object> param = new Dictionary<string, object>();
            
            param.Add("UserID", UserID);
              
            return executor.QueryForDataTable(param);
        }
        
        [GeneratedAttribute]
        internal static System.Data.DataTable GetCurrentDispense(long UserID, string dsName = "default")
        {
        	ISqlStatementExecutor executor = NamedSqlUtils.GetExecutor(dsName, "VALRELIO.Auth.Biz.DispenseNameSql.GetCurrentDispense");
            IDictionary<string, object> param = new Dictionary<string, object>();
            
            param.Add("UserID", UserID);
              
            return executor.QueryForDataTable(param);
        }
    }
}
