/*
 * Registers the concrete OptRuleDetail service under its metadata name. It also defines two
 * helpers: a comparer that identifies details by ObjID and FullType, and a holder that splits
 * rules into insert and update lists.
 */
using System.Collections.Generic;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Metadata;

namespace VALRELIO.Auth.Biz.Fn.Per.Services {
	/// <summary>
	/// VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail Service for OptRuleDetail of Auth
	/// 授权规则详细_版本1
	/// </summary>
	[Business("VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail", MetadataRuntimeType.Service)]
	public class OptRuleDetailService : AbstractOptRuleDetailService {

		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail 的构造操作
		/// </summary>
		protected OptRuleDetailService() : base("VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail") {
		}

		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail 的构造操作
		/// </summary>
		protected OptRuleDetailService(string entityName) : base(entityName) {
		}
	}

    /// <summary>
    /// 自定义实体比较方法，根据OptRuleDetail实体的是否有相同的FullType和ObjID来确定此两个实体为同一实体
    /// </summary>
    class EqualCmp : IEqualityComparer<OptRuleDetail> {

        public bool Equals(OptRuleDetail x, OptRuleDetail y) {
            // Two details count as the same when both ObjID and FullType match; all other fields
            // are ignored.
            return x.ObjID == y.ObjID && x.FullType == y.FullType;
        }

        public int GetHashCode(OptRuleDetail obj) {
            // The hash uses only the two fields compared in Equals, so equal details always hash
            // alike. For example, two details with ObjID 5 and the same FullType collapse to one
            // in a Distinct or HashSet that uses this comparer.
            return obj.ObjID.GetHashCode() ^ obj.FullType.GetHashCode();
        }
    }

    /// <summary>
    /// 批量授权时需要新增和更新的列表
    /// </summary>
    class OptUpIst {
        /// <summary>
        /// 待插入的授权规则列表
        /// </summary>
        public List<OptRule> Insert { get; set; }

        /// <summary>
        /// 待更新的授权规则列表
        /// </summary>
        public List<OptRule> Update { get; set; } 
    }
}
