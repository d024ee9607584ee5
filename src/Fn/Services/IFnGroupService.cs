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
using VALRELIO.Auth.Biz.Fn.Entities;


namespace VALRELIO.Auth.Biz.Fn.Services
{
    /// <summary>
    /// Service contract for FnGroup entities keyed by long. To the base entity service it adds only
    /// GetDetail, which fetches one function group's detail record by ID under a CloseIfOpened
    /// transaction. The business attribute binds the interface to its metadata name as a business
    /// entity.
    /// </summary>
    [BusinessAttribute("VALRELIO.Auth.Biz.Fn.FnGroup", Runtime.Core.Loaders.MetadataRuntimeType.BizEntity)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public interface IFnGroupService : VALRELIO.Runtime.Biz.Service.IBaseEntityService<long,VALRELIO.Auth.Biz.Fn.Entities.FnGroup>
    {
    	#region Partial Methods
        
        /// <summary>
        /// 依据ID获取指定的功能组详细记录
        /// </summary>
        /// <param name="ID">功能组ID</param>
        [GeneratedAttribute]
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        VALRELIO.Auth.Biz.Fn.Entities.FnGroup GetDetail(long ID);
        
        #endregion // Partial Methods
    }
}
