/*
 * Declares the service contract for resource Template entities keyed by long. It adds batch
 * update, delete and accredit operations, paged search by FuncPerCondition, lookups by ID and by
 * resource ID, and two insert variants to the generic entity, query and GTP service interfaces.
 * The insert pair both return a long. UnForceInsertEntity is documented as inserting without
 * updating, for the permission-control module. ForceInsertEntity is documented as a forced insert.
 */
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Common;
using System;
using VALRELIO.Auth.Biz;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Runtime.Common.Data;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;

namespace VALRELIO.Auth.Biz.Res.Tpl.Services
{
    /// <summary>
    /// GetPagedListByPoco takes PageIndex before PageSize, the reverse of GetPageListByPoco on the
    /// resource-rule service, so positional arguments must not be copied between the two.
    /// </summary>
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Auth.Biz.Res.Tpl.Template", MetadataRuntimeType.Service)]
    public interface ITemplateService :
        IBaseEntityService<long, Template>
        , IQueryService<long, Template>
        , IGTPEntityService<long, Template>
        , IStronglyTypedService
        , IService
        , IEntityServiceConfig
    {

        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="t"></param>
        [Generated]
        [Transaction(TransactionType.Required)]
        void BatchUpdateEntity(Template[] t);

        /// <summary>
        /// Takes long keys, even though its parameter shares the name t with BatchUpdateEntity,
        /// which takes Template entities.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        void BatchDeleteEntity(long[] t);

        /// <summary>
        /// 批量授权
        /// </summary>
        /// <param name="Info"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool BatchAccredit(AccreditInfo Info, TemplateDetails[] Details);

        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="Condition"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <param name="NeedCount"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.SupportedReadOnly)]
        IPagedList GetPagedListByPoco(FuncPerCondition Condition, int PageIndex, int PageSize, bool NeedCount);

        /// <summary>
        /// id 查询
        /// </summary>
        /// <param name="Arg"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        Template GetDetail(long Arg);

        /// <summary>
        /// 查询模板 （唯一KEY ：fn_name）
        /// </summary>
        /// <param name="ResourceID"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        Template GetEmptyEntityByResourceId(long ResourceID);

        /// <summary>
        /// 不更新插入 权限控制模块使用
        /// </summary>
        /// <param name="tpl"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        long UnForceInsertEntity(Template tpl);


        /// <summary>
        /// 强制插入
        /// </summary>
        /// <param name="tpl"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        long ForceInsertEntity(Template tpl);
    }
}
