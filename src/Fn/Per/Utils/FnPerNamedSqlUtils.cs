/*
 * Runs two named SQL statements that page through Per records: one returns a page of rows as a
 * DataTable, the other returns the total count for the same Filter. Each call resolves an executor
 * from a data source name and a full statement id, then passes its arguments in a parameter
 * dictionary.
 */
using System;
using System.Data;
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.Metadata;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.NamedSql;
using VALRELIO.Runtime.NamedSql.Ibatis;
namespace VALRELIO.Auth.Biz.Fn.Per.Utils {
	[Version("1.0.0.0")]
	[Generated]
	internal static class FnPerNamedSqlUtils {
		#region ## BOGenerator.NamedSql.SqlFragment2_0.tt ##
		[Generated]
		internal static DataTable GetPagedList(int PageIndex, int PageSize, string Filter, string dsName = "default") {
			ISqlStatementExecutor stmt = NamedSqlUtils.GetExecutor(dsName,"VALRELIO.Auth.Biz.Fn.Per.FnPerNamedSql.GetPagedList");
			// The keys are the parameter names the statement binds, so they must match its
			// definition; Add throws if a key is repeated.
			IDictionary<string,	object> queryParams = new Dictionary<string,	object>();
			queryParams.Add("PageIndex",PageIndex);
			queryParams.Add("PageSize",PageSize);
			queryParams.Add("Filter",Filter);
			return stmt.QueryForDataTable(queryParams);
		}
		[Generated]
		internal static int GetPagedListCount(string Filter, string dsName = "default") {
			ISqlStatementExecutor stmt = NamedSqlUtils.GetExecutor(dsName,"VALRELIO.Auth.Biz.Fn.Per.FnPerNamedSql.GetPagedListCount");
			IDictionary<string,	object> queryParams = new Dictionary<string,	object>();
			queryParams.Add("Filter",Filter);
			// Takes the same Filter as GetPagedList so the count covers the rows being paged, and
			// reads the scalar result as an int.
			return stmt.QueryForObject<int>(queryParams);
		}
		#endregion
	}
}
