/*
 * Writes operation log entries for authorization rules and returns the values produced by
 * inserting them. The abstract class exposes WriteLog only through an explicit IOptLogService
 * implementation, which forwards to a protected abstract method. OptLogService overrides that
 * method. It builds one OptLog per rule, stamps every entry with the same time, log type and
 * current session user, and inserts each entry through the IOptLogService obtained from
 * ServiceFactory. The result holds the long values InsertEntity returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Biz.Entity;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Services.Transaction;
using VALRELIO.Runtime.DataObject.Metadata;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Services.Identification;
#region 全局引用区
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Biz.Entity;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Services.Transaction;
using VALRELIO.Runtime.DataObject.Metadata;
#endregion

namespace VALRELIO.Auth.Biz.Fn.Per.Services{
	/// <summary>
	/// VALRELIO.Auth.Biz.Fn.Per.OptLog Service for OptLog of Auth
	/// 操作日志_版本1
	/// </summary>
	[Version("1.0.0.0"), Generated]	
	public abstract class AbstractOptLogService : VALRELIO.Auth.Biz.Services.AuthLogService<OptLog>, IOptLogService {
		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.OptLog 的元数据名称
		/// </summary>
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptLog";

	    /// <summary>
	    /// VALRELIO.Auth.Biz.Fn.Per.OptLog 的构造操作
		/// <param name="entityName">实体名称（由工具生成）</param>
	    /// </summary>
	    protected AbstractOptLogService(string entityName) : base(entityName) {
		}

		/// <summary>
		/// WriteLog Method
		/// </summary>
		/// <param name="OptRules">授权规则数组</param>
		/// <param name="LogType">日志类型</param>
		/// <returns>()</returns>
		[Generated]
		protected abstract long[] WriteLog(OptRule[] OptRules ,OptLogType LogType );

		/// <summary>
		/// WriteLog Entry
		/// </summary>
		/// <param name="OptRules">授权规则数组</param>
		/// <param name="LogType">日志类型</param>
		/// <returns>()</returns>
		[Generated]
		long[] IOptLogService.WriteLog(OptRule[] OptRules ,OptLogType LogType ) {
			// Callers holding an IOptLogService reference land here and are routed to the subclass
			// override, since the protected method cannot be called from outside.
			return this.WriteLog(OptRules, LogType);
		}
	}

	/// <summary>
	/// VALRELIO.Auth.Biz.Fn.Per.OptLog Service for OptLog of Auth
	/// 操作日志_版本1
	/// </summary>
	[Business("VALRELIO.Auth.Biz.Fn.Per.OptLog", MetadataRuntimeType.Service)]
	public class OptLogService : AbstractOptLogService {

		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.OptLog 的构造操作
		/// </summary>
		protected OptLogService() : base("VALRELIO.Auth.Biz.Fn.Per.OptLog") {
		}

		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.OptLog 的构造操作
		/// </summary>
		protected OptLogService(string entityName) : base(entityName) {
		}

		/// <summary>
		/// Returns an empty array if the session user ID does not parse as a long, or if OptRules
		/// is null or empty. Otherwise it returns one value per rule, in the same order as
		/// OptRules.
		/// </summary>
		protected override long[] WriteLog(OptRule[] OptRules ,OptLogType LogType ){
            var rst = new List<long>();
            var userId = -1l;
            // UserID is a string on the session. For example, "42" yields LogUserID 42, while a
            // non-numeric value skips logging entirely and leaves rst empty.
            if (long.TryParse(SessionContext.Current.UserID, out userId)) {
                //查找日志服务
                var logSvc = ServiceFactory.GetService<IOptLogService>();
                var preData = new List<OptLog>();
                // The time is read once before the loop, so all entries written by a single call
                // share an identical CreateTime.
                var time = DateTime.Now;
                if (null != OptRules) {
                    OptLog newLog;
                    if (OptRules.Length > 0) {
                        for (var i = 0; i < OptRules.Length; i++) {
                            // Each entry copies RuleId and OptFullCode from the rule at the same
                            // index, so entry i describes OptRules[i].
                            newLog = new OptLog {
                                LogType = LogType,
                                CreateTime = time,
                                OptRuleID = OptRules[i].RuleId,
                                OptFullCode = OptRules[i].OptFullCode,
                                LogUserID = userId
                            };
                            preData.Add(newLog);
                        }
                        // Inserts run only after every entry is built, in list order, so rst[i]
                        // belongs to OptRules[i]. For example, three rules produce three inserts
                        // and a three-element result.
                        preData.ForEach(item => rst.Add(logSvc.InsertEntity(item)));
                    }
                }
            }
            return rst.ToArray();
        }
	}
}
