/*
 * Declares a resource tree service contract built only on business-service interfaces, with no
 * entity base interfaces.
 */
using System;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Common;

namespace VALRELIO.Auth.Biz.Res.Services
{
    /// <summary>
    /// GetNodes takes a ResQueryItem node and returns ResQueryItem nodes, so by type its results
    /// can be passed back in to walk further down.
    /// </summary>
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Auth.Biz.Res.ResourceTreeService", MetadataRuntimeType.Service)]
    public interface IResourceTreeServiceService :
        IBusinessService
        , IStronglyTypedService
        , IService
    {

        /// <summary>
        /// 获取节点
        /// </summary>
        /// <param name="containType">包含二级资源类型：StableDate,LabelField,ExprField</param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        ResQueryItem[] GetNodes(ResQueryItem node, int containType);
    }
}
