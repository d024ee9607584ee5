using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Interface;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Metadata.Common;
using System;
using VALRELIO.Runtime.Common.Data;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Auth.Biz.Res.Per.Entities;

namespace VALRELIO.Auth.Biz.Res.Per.Services
{
    /// <summary>
    /// Service contract for resource permission rules: granting, suspending, value-granting and
    /// deleting rule entities.
    /// </summary>
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Auth.Biz.Res.Per.ResourceRule", MetadataRuntimeType.Service)]
    public interface IResourceRuleService :
        IBaseEntityService<long, ResourceRule>
        , IQueryService<long, ResourceRule>
        , IGTPEntityService<long, ResourceRule>
        , IStronglyTypedService
        , IService
        , IEntityServiceConfig
    {
        /// <summary>
        /// 授权
        /// </summary>
        /// <param name="ogus"></param>
        /// <param name="OguProcesser"></param>
        /// <param name="resids"></param>
        /// <param name="OpProcesser"></param>
        /// <param name="isAll"></param>
        /// <param name="labelID"></param>
        /// <param name="IsDefault"></param>
        /// <param name="IsInherit">是否允许继承 (基于等保原则,权限授予时不允许继承)</param>
        /// <returns>数组：0 成功数 1失败数 2跳过数</returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        long[] RegRules(OguParams[] ogus, IOguProcesser[] OguProcesser, ResParams[] resids, IOpProcesser[] OpProcesser, bool isAll, long labelID, bool IsDefault, bool IsInherit);

        /// <summary>
        /// 根据Poco查询
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="needCount"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        IPagedList GetPageListByPoco(FuncPerCondition condition, int pageSize, int pageIndex, bool needCount);


        /// <summary>
        /// 批量挂起
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool BatchSuspend(long[] ids, bool isSuspend);

        /// <summary>
        /// 批量授权
        /// </summary>
        /// <param name="Info"></param>
        /// <param name="Details"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool BatchAccredit(AccreditInfo Info, ResRuleDetails[] Details);

        /// <summary>
        /// 批量值授权
        /// </summary>
        /// <param name="IDs"></param>
        /// <param name="Json"></param>
        /// <param name="Xml"></param>
        /// <param name="IsDefault"></param>
        /// <param name="IsAll"></param>
        /// <param name="IsInherit">是否允许继承 (基于等保原则,权限授予时不允许继承)</param>
        /// <param name="LabelID"></param>
        /// <returns></returns>
        [Generated]
        [Transaction(TransactionType.Required)]
        bool BatchValueAccredit(long[] IDs, string Json, string Xml, bool IsDefault, bool IsAll, bool IsInherit, long LabelID);

        /// <summary>
        /// Loads one resource rule by id.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        ResourceRule GetDetail(long Arg);

        /// <summary>
        /// Deletes rules by id in one transaction and returns an int, presumably the number of
        /// affected rows.
        /// </summary>
        [Generated]
        [Transaction(TransactionType.Required)]
        int BatchDelete(long[] ids);
    }
}
