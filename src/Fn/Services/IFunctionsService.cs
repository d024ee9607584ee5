/*
 * Declares the service contract for Functions entities keyed by long. It inherits the generic
 * entity, query and GTP service interfaces and adds paged lookup, batch registration, grouping,
 * deletion and full-code queries. Each member carries a Transaction attribute that chooses its
 * transaction type.
 */
using System;
using VALRELIO.Auth.Biz;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
using VALRELIO.Auth.Biz.Interface;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Per.Entities;
using VALRELIO.Auth.Biz.Res.Per.Services;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Data;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Metadata.Common;
using VALRELIO.Auth.Biz.Fn.Per.Entities;

namespace VALRELIO.Auth.Biz.Fn.Services
{
    /// <summary>
    /// The three generic base interfaces all take long as key and Functions as entity, so the IDs
    /// passed to the members below are those same long keys.
    /// </summary>
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Auth.Biz.Fn.Functions", MetadataRuntimeType.Service)]
    public interface IFunctionsService :
        IBaseEntityService<long, Functions>
        , IQueryService<long, Functions>
        , IGTPEntityService<long, Functions>
        , IStronglyTypedService
        , IService
        , IEntityServiceConfig
    {
        ///<summary> 分页查询 </summary>
        [Generated]
        [Transaction(TransactionType.SupportedReadOnly)]
        IPagedList GetPageList(string FullCode, string condition, int pageSize, int pageIndex, bool needCount, string id, int type);

        /// <summary>
        /// The batch members take arrays, so many rows go through one call under one Required
        /// transaction attribute.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        void BatchRegFunction(Functions[] functions);

        /// <summary>
        /// GroupName is a long here, a single value passed alongside the whole FunctionsID array.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        void BatchUpdateGroupName(long[] FunctionsID, long GroupName);


        /// <summary>
        /// Looks up by an array of full-code strings and returns FuncQueryItem results, the same
        /// type GetReleVantFunctions returns, rather than Functions entities.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        FuncQueryItem[] QueryByFullCodes(string[] FullCode);

        [Generated]
        [Transaction(TransactionType.Required)]
        Functions GetDetail(long ID);

        /// <summary>
        /// Returns an int, whereas BatchRemoveGroup and BatchUpdateGroupName return nothing.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        int BatchDelete(long[] IDS);

        /// <summary>
        /// 批量移除分组
        /// </summary>
        /// <param name="IDs"></param>
        [Generated]
        [Transaction(TransactionType.Required)]
        void BatchRemoveGroup(long[] IDs);

        /// <summary>
        /// 检查相关功能
        /// </summary>
        /// <param name="IDs"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        FuncQueryItem[] GetReleVantFunctions(long[] IDs);
    }
}
