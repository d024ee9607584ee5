/*
 * Wraps one named SQL statement that loads the functions related to a set of selected function ids
 * and returns the rows as a DataTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Serialization;
using VALRELIO.Runtime;
using VALRELIO.Runtime.NamedSql.Ibatis;
using VALRELIO.Runtime.NamedSql;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.Core.Loaders;



namespace VALRELIO.Auth.Biz.Fn.Utils{
		///<summary>
		///命名SQL工具类
		///</summary>
		[GeneratedAttribute()]
		[VersionAttribute("1.0.0.0")]
		internal static class FunctionSqlUtils
		{
			/// <summary>
			/// 取得操作对应的功能
			/// </summary>
			/// <param name="ids">选择的功能的编号， “‘1’,’2’,’3’,” 的格式</param>	
			/// <param name="dsName">数据源</param>
			/// <returns>DataTable</returns>
			[GeneratedAttribute()]
			internal static DataTable GetReleVantFunctions(string ids, string dsName = "default")
			{
				// The executor is looked up by data source ("default" unless given) and by full
				// statement name. The ids string is passed unchanged as the single parameter
				// "ids", whose name must match the statement's placeholder.
				ISqlStatementExecutor executor = NamedSqlUtils.GetExecutor(dsName, "VALRELIO.Auth.Biz.Fn.FunctionSql.GetReleVantFunctions");
				var parameters = new Dictionary<string, Object>();
				parameters.Add("ids", ids);
				return executor.QueryForDataTable(parameters);
			}
			
		}
	
}
