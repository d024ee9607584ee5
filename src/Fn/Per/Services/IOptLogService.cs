/* 特别注意：
 * 不要更改此文件的内容或者文件名，因为本类是工具自动生成的。
 * valrelio.auth.biz, 2013-07-13 14:32:45
 */
using System.Data.Common;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataService.Utils;
using VALRELIO.Runtime.DataObject.Base;
using VALRELIO.Runtime.Core.Loaders;


namespace VALRELIO.Auth.Biz.Fn.Per.Services
{
    /// <summary>
    /// Service contract for OptLog entities, built on the generic auth log service for that type.
    /// WriteLog takes an array of OptRule records and an OptLogType and returns an array of long.
    /// It runs under a CloseIfOpened transaction. The business attribute binds the interface to its
    /// metadata name as a business entity.
    /// </summary>
    [BusinessAttribute("VALRELIO.Auth.Biz.Fn.Per.OptLog", Runtime.Core.Loaders.MetadataRuntimeType.BizEntity)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public interface IOptLogService : VALRELIO.Auth.Biz.Services.IAuthLogService<VALRELIO.Auth.Biz.Fn.Per.Entities.OptLog>
    {
    	#region Partial Methods
        
        /// <summary>
        /// 写入操作日志
        /// </summary>
        /// <param name="OptRules">操作权限数组</param>
        /// <param name="LogType">日志类型</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        long[] WriteLog(VALRELIO.Auth.Biz.Fn.Per.Entities.OptRule[] OptRules, VALRELIO.Auth.Biz.Fn.Per.Entities.OptLogType LogType);
        
        #endregion // Partial Methods
    }
}
