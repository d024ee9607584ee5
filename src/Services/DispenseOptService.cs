/*
 * Binds a long-keyed entity service to the DispenseOpt entity through its metadata name, and
 * supplies an equality comparer for those options. The abstract class carries the service
 * interfaces and the metadata name. The concrete class only forwards a name to it, and its
 * parameterless constructor uses that constant. The comparer lets set operations treat two options
 * as the same assignment when they share a rule and an option identity.
 */
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Runtime.Metadata;
using System;
using System.Collections.Generic;

namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// 分配方案服务类
    /// </summary>
    [Generated, Version("1.0.0.0")]
    public abstract class AbstractDispenseOptService : BaseEntityService<long, VALRELIO.Auth.Biz.Entities.DispenseOpt>, IDispenseOptService, IBaseEntityService<long, VALRELIO.Auth.Biz.Entities.DispenseOpt>, VALRELIO.Runtime.Biz.Service.IQueryService<long, VALRELIO.Auth.Biz.Entities.DispenseOpt>, VALRELIO.Runtime.Biz.Service.IGTPEntityService<long, VALRELIO.Auth.Biz.Entities.DispenseOpt>, VALRELIO.Runtime.Biz.Service.IStronglyTypedService, VALRELIO.Runtime.Biz.Service.IService, VALRELIO.Runtime.Biz.Service.IEntityServiceConfig
    {
        /// <summary>
        /// Default entity name, used by the parameterless constructor of DispenseOptService.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.DispenseOpt";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityName"></param>
        protected AbstractDispenseOptService(string entityName)
            : base(entityName)
        {
            
        }
    }

    /// <summary>
    /// 分配方案服务类
    /// </summary>
    [Business("VALRELIO.Auth.Biz.DispenseOpt")]
    public class DispenseOptService : AbstractDispenseOptService
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        protected DispenseOptService()
            : base(DispenseOptService.METADATA_NAME)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityName"></param>
        protected DispenseOptService(String entityName)
            : base(entityName)
        {

        }
        #endregion
    }

    /// <summary>
    /// Two options are equal when their rule ID, option code, option ID and option type are equal;
    /// options with no DispenseRule equal one another. Null never equals anything, including
    /// another null.
    /// </summary>
    internal class DispenseOptComparer : IEqualityComparer<DispenseOpt>
    {
        public bool Equals(DispenseOpt x, DispenseOpt y)
        {
            bool ret = false;
            if (x != null && y != null)
            {
                // When both rules are set, the rule id and all three option fields must match.
                // Otherwise the rules themselves are compared, so two rule-less options are equal
                // and a rule-less option does not equal one that has a rule.
                ret = x.DispenseRule != null && y.DispenseRule != null
                    ? x.DispenseRule.DispenseRuleId == y.DispenseRule.DispenseRuleId && x.OptFullCode == y.OptFullCode
                      && x.OptId == y.OptId && x.OptType == y.OptType
                    : x.DispenseRule == y.DispenseRule;
            }
            return ret;
        }

        public int GetHashCode(DispenseOpt obj)
        {
            int ret = 0;
            // Options without a rule all hash to 0, consistent with Equals treating them as equal;
            // null also hashes to 0.
            if (obj != null && obj.DispenseRule != null)
            {
                // XOR of the rule id hash and the three option field hashes, the same fields
                // Equals compares.
                ret = obj.DispenseRule.DispenseRuleId.GetHashCode() ^
                      obj.OptFullCode.GetHashCode() ^ obj.OptId.GetHashCode() ^
                      obj.OptType.GetHashCode();
            }
            return ret;
        }
    }
}
