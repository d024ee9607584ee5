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
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Org.Entities;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;


namespace VALRELIO.Auth.Biz.Fn.Per.Services
{
    /// <summary>
    /// Service contract for OptRule entities keyed by long. It extends the base entity service with
    /// registration, batch delete and suspend, accreditation, detail and resource lookups, and
    /// audit. Every method here runs under a CloseIfOpened transaction except GetPageListByPoco,
    /// which asks for RequireNew, so paging runs in a new transaction of its own. BatchSuspendRule
    /// suspends the given IDs when isSuspend is true and lifts the suspension when it is false.
    /// BatchValueAccredit's ValType selects how the value is read: 0 for a plain string, 1 for XML.
    /// BatchAccredit and SingleAccredit both take an AccreditInfo and an OptRuleDetail array and
    /// return a bool.
    /// </summary>
    [BusinessAttribute("VALRELIO.Auth.Biz.Fn.Per.OptRule", Runtime.Core.Loaders.MetadataRuntimeType.BizEntity)]
    [VersionAttribute("1.0.0.0")]
    [GeneratedAttribute]
    public interface IOptRuleService : Runtime.Biz.Service.IBaseEntityService<long,VALRELIO.Auth.Biz.Fn.Per.Entities.OptRule>
    {
    	#region Partial Methods
        
        /// <summary>
        /// 注册权限
        /// </summary>
        /// <param name="RegParam">注册参数</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        VALRELIO.Auth.Biz.Fn.Per.Entities.RegRuleRetVal RegRules(VALRELIO.Auth.Biz.Entities.RegParam RegParam);

        /// <summary>
        /// 批量注册并授权
        /// </summary>
        /// <param name="RegParam">注册参数</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        long[] RegAndAccredit(VALRELIO.Auth.Biz.Entities.RegParam RegParam);
        
        /// <summary>
        /// 获取PageList
        /// </summary>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.RequireNew)]
        [GeneratedAttribute]
        VALRELIO.Runtime.Biz.Service.IPagedList GetPageListByPoco(Criteria criteria, VALRELIO.Auth.Biz.Fn.Per.Entities.FuncPerCondition Condition, int pageSize, int pageIndex, bool needCount);
        
        /// <summary>
        /// 批量删除权限
        /// </summary>
        /// <param name="IDs">IDs</param>
        [GeneratedAttribute]
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        int BatchDelRule(long[] IDs);
        
        /// <summary>
        /// 批量挂起
        /// </summary>
        /// <param name="IDs">IDs</param>
        /// <param name="isSuspend">挂起，is true. 解挂 isSuspend is false</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        int BatchSuspendRule(long[] IDs, bool isSuspend);

        /// <summary>
        /// 批量授权
        /// </summary>
        /// <param name="Info">数据授权类型</param>
        /// <param name="Detail">数据细节</param>
        [GeneratedAttribute]
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        bool BatchAccredit(VALRELIO.Auth.Biz.Entities.AccreditInfo Info, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Detail);
        
        /// <summary>
        /// 单条或列表授权
        /// </summary>
        /// <param name="Info">数据授权类型</param>
        /// <param name="Detail">数据细节</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        bool SingleAccredit(VALRELIO.Auth.Biz.Entities.AccreditInfo Info, VALRELIO.Auth.Biz.Fn.Per.Entities.OptRuleDetail[] Detail);
        
        /// <summary>
        /// 数据权限值批量授权
        /// </summary>
        /// <param name="IDs">ID</param>
        /// <param name="RuleData">RuleData</param>
        /// <param name="RuleXml">XML文本</param>
        /// <param name="IsAll">是否全部授权</param>
        /// <param name="IsDefRes">是否使用定义的数据来源</param>
        /// <param name="IsSetResRange">是否使用授权时设置的数据来源范围</param>
        /// <param name="IsInherit">是否继承</param>
        /// <param name="ValType">值类型: 0 常规串。1 Xml 串</param>
        [GeneratedAttribute]
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        bool BatchValueAccredit(long[] IDs, string RuleData, string RuleXml, bool IsAll, bool IsDefRes, bool IsSetResRange, bool IsInherit, int ValType);

        /// <summary>
        /// 获取FnOptRule详细信息
        /// </summary>
        /// <param name="Arg">主键</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        VALRELIO.Auth.Biz.Fn.Per.Entities.OptRule GetDetail(long Arg);

        /// <summary>
        /// 按组织删除
        /// </summary>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        void ClearByOgu();
        
        /// <summary>
        /// GetResourceByRuleIDS
        /// </summary>
        /// <param name="RuleIDs">要取得的规则ID</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        VALRELIO.Auth.Biz.Res.Entities.DataResource[] GetResourceByRuleIDS(long[] RuleIDs);
        
        /// <summary>
        /// 获取授权了指定功能和数据的组织
        /// </summary>
        /// <param name="FnFullCode">功能代码</param>
        /// <param name="Details">数据文本</param>
        [GeneratedAttribute]
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        VALRELIO.Org.Entities.OrgUnit[] GetOguByDetailID(string FnFullCode, VALRELIO.Auth.Biz.Entities.RuleDetails Details);
        
        /// <summary>
        /// 审核通过
        /// </summary>
        /// <param name="ID">ID</param>
        [TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType.CloseIfOpened)]
        [GeneratedAttribute]
        long[] AuditPermit(long[] ID);
        
        #endregion // Partial Methods
    }
}
