/*
 * Binds a long-keyed entity service to the DispenseObject entity through its metadata name, and
 * supplies an equality comparer for those objects. The abstract class carries the service
 * interfaces and the metadata name. The concrete class only forwards a name to it, and its
 * parameterless constructor uses that constant. The comparer lets set operations treat two objects
 * as the same assignment when they share a rule and an object identity.
 */
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataService;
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
    public abstract class AbstractDispenseObjectService : BaseEntityService<long, VALRELIO.Auth.Biz.Entities.DispenseObject>, IDispenseObjectService, IBaseEntityService<long, VALRELIO.Auth.Biz.Entities.DispenseObject>, VALRELIO.Runtime.Biz.Service.IQueryService<long, VALRELIO.Auth.Biz.Entities.DispenseObject>, VALRELIO.Runtime.Biz.Service.IGTPEntityService<long, VALRELIO.Auth.Biz.Entities.DispenseObject>, VALRELIO.Runtime.Biz.Service.IStronglyTypedService, VALRELIO.Runtime.Biz.Service.IService, VALRELIO.Runtime.Biz.Service.IEntityServiceConfig
    {
        /// <summary>
        /// Default entity name, used by the parameterless constructor of DispenseObjectService.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.DispenseObject";

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityName"></param>
        protected AbstractDispenseObjectService(string entityName)
            : base(entityName)
        {
            
        }
    }

    /// <summary>
    /// 分配方案服务类
    /// </summary>
    [Business("VALRELIO.Auth.Biz.DispenseObject")]
    public class DispenseObjectService : AbstractDispenseObjectService
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        protected DispenseObjectService()
            : base(DispenseObjectService.METADATA_NAME)
        {

        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityName"></param>
        protected DispenseObjectService(String entityName)
            : base(entityName)
        {

        }
        #endregion
    }

    /// <summary>
    /// Two objects are equal when their rule ID, object code, object ID and object type are equal;
    /// objects with no DispenseRule equal one another. Null never equals anything, including
    /// another null.
    /// </summary>
    internal class DispenseObjectComparer : IEqualityComparer<DispenseObject>
    {
        public bool Equals(DispenseObject x, DispenseObject y)
        {
            bool ret = false;
            if (x != null && y != null)
            {
                // When both rules are set, the rule id and all three object fields must match.
                // Otherwise the rules themselves are compared, so two rule-less objects are equal
                // and a rule-less object does not equal one that has a rule.
                ret = x.DispenseRule != null && y.DispenseRule != null
                    ? x.DispenseRule.DispenseRuleId == y.DispenseRule.DispenseRuleId && x.ObjectFullCode == y.ObjectFullCode
                      && x.ObjectId == y.ObjectId && x.ObjectType == y.ObjectType
                    : x.DispenseRule == y.DispenseRule;
            }
            return ret;
        }

        public int GetHashCode(DispenseObject obj)
        {
            int ret = 0;
            // Objects without a rule all hash to 0, consistent with Equals treating them as equal;
            // null also hashes to 0.
            if (obj != null && obj.DispenseRule != null)
            {
                // XOR of the rule id hash and the three object field hashes, the same fields
                // Equals compares.
                ret = obj.DispenseRule.DispenseRuleId.GetHashCode() ^ obj.ObjectFullCode.GetHashCode() ^
                       obj.ObjectId.GetHashCode() ^ obj.ObjectType.GetHashCode();
            }
            return ret;
        }
    }

}
