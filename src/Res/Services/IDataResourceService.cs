/*
 * Declares the service contract for DataResource entities keyed by long, adding paged search,
 * full-code lookup, detail lookup and batch delete to the generic entity, query and GTP service
 * interfaces.
 */
using System;
using VALRELIO.Auth.Biz;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Res.Per.Services;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Common;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Res.Per.Entities;

namespace VALRELIO.Auth.Biz.Res.Services
{
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Auth.Biz.Res.DataResource", MetadataRuntimeType.Service)]
    public interface IDataResourceService :
        IBaseEntityService<long, DataResource>
        , IQueryService<long, DataResource>
        , IGTPEntityService<long, DataResource>
        , IStronglyTypedService
        , IService
        , IEntityServiceConfig
    {
        ///<summary> 分页查询 </summary>
        [Generated]
        [Transaction(TransactionType.SupportedReadOnly)]
        IPagedList GetPageList(string condition, int pageSize, int pageIndex, bool needCount, bool ContainBuildIn, string FullCode);

        /// <summary>
        /// The parameter shares the method's name, QueryByFullCodes; it carries the full-code
        /// strings, and results come back as ResQueryItem rather than DataResource.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        ResQueryItem[] QueryByFullCodes(string[] QueryByFullCodes);

        [Generated]
        [Transaction(TransactionType.Required)]
        DataResource GetDetail(long Arg);

        /// <summary>
        /// Returns an int for a batch of long keys, matching BatchDelete on the functions service.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        int BatchDelete(long[] IDS);
    }
}
