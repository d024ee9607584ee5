/*
 * Declares the service contract for FnTemplate entities keyed by long, adding a detail lookup and
 * a batch delete to the generic entity, query and GTP service interfaces.
 */
using System;
using VALRELIO.Auth.Biz;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Common;

namespace VALRELIO.Auth.Biz.Fn.Tpl.Services
{
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Auth.Biz.Fn.Tpl.FnTemplate", MetadataRuntimeType.Service)]
    public interface IFnTemplateService :
        IBaseEntityService<long, FnTemplate>
        , IQueryService<long, FnTemplate>
        , IGTPEntityService<long, FnTemplate>
        , IStronglyTypedService
        , IService
        , IEntityServiceConfig
    {
        [Generated]
        [Transaction(TransactionType.Required)]
        FnTemplate GetDetail(long Arg);
        /// <summary>
        /// Takes an array of long keys and returns nothing.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        void BatchDeleteEntity(long[] id);
    }
}
