/* 特别注意：
 * 不要更改此文件的内容或者文件名，因为本类是工具自动生成的。
 * valrelio.auth.biz, 2013-07-13 14:32:45
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Auth.Biz.Fn.Entities;

namespace VALRELIO.Auth.Biz.Fn.Services
{
    /// <summary>
    /// Business service contract not tied to an entity type, with a single call. GetNodes takes the
    /// current FuncQueryItem node and an int containType giving the tree type. It returns an array
    /// of FuncQueryItem under a CloseIfOpened transaction.
    /// </summary>
    [BusinessAttribute("VALRELIO.Auth.Biz.Fn.FnTreeService", Runtime.Core.Loaders.MetadataRuntimeType.BizEntity)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public interface IFnTreeServiceService : VALRELIO.Runtime.Biz.Service.IBusinessService
    {
    	#region Partial Methods
        
        /// <param name="node">当前节点</param>
        /// <param name="containType">树类型</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        FuncQueryItem[] GetNodes(FuncQueryItem node, int containType);
        
        #endregion // Partial Methods
    }
}
