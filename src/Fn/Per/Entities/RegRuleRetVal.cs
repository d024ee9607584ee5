using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Metadata;
#region 全局引用区
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Metadata;
#endregion
#region 当前命名空间引用区
#endregion
namespace VALRELIO.Auth.Biz.Fn.Per.Entities {
	/// <summary>
	/// VALRELIO.Auth.Biz.Fn.Per.RegRuleRetVal Entity
	/// 共享授权配置返回值
	/// </summary>
	[Serializable]
	[Business("VALRELIO.Auth.Biz.Fn.Per.RegRuleRetVal", MetadataRuntimeType.Entity)]
	[Version("1.0.0.0"), Generated]
	public class RegRuleRetVal : SimpleEntity {
		/// <summary>
		/// RuleIDs 字段对应的属性名称
		/// </summary>
		public const string P_RuleIDs = "RuleIDs";
		
		/// <summary>
		/// LastLogID 字段对应的属性名称
		/// </summary>
		public const string P_LastLogID = "LastLogID";

		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.RegRuleRetVal 的元数据名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.RegRuleRetVal";

		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.RegRuleRetVal Entity 的构造操作
		/// <param name="typeName">要构造的强类型名称（由工具生成）</param>
		/// </summary>
		public RegRuleRetVal(string typeName) : base(typeName) {
		}

		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.RegRuleRetVal Entity 的构造操作
		/// </summary>
		public RegRuleRetVal() : base("VALRELIO.Auth.Biz.Fn.Per.RegRuleRetVal") {
		}

		/// <summary>
		/// VALRELIO.Auth.Biz.Fn.Per.RegRuleRetVal 序列化构造函数
		/// </summary>
		/// <param name="info">序列化信息存储对象</param>
		/// <param name="context">流式环境变量</param>
		protected RegRuleRetVal(SerializationInfo info, StreamingContext context) : base(info, context) {
		}
		
        /// <summary>
        /// RuleIDs
        /// </summary>
        public IList<long> RuleIDs {
        // The list is read through the entity's generic list storage with no setter, so callers
        // fill RuleIDs by adding to the returned list, not by assigning a new one.
        get {
            // The cast assumes the stored list holds longs; any other element type makes this cast
            // fail at read time.
            return (IList<long>)base.GetList(P_RuleIDs);
        }}

        /// <summary>
        /// LastLogID
        /// </summary>
        public long LastLogID {
        get {
            // Read through the entity's typed accessor under the P_LastLogID name, so the property
            // name and the constant must stay in step.
            return this.GetLong(P_LastLogID);
        }
        set {
            // Written under the same P_LastLogID key that the getter reads, so a value set here is
            // what LastLogID returns.
            this.SetLong(P_LastLogID, value);
        }}
	}
}
