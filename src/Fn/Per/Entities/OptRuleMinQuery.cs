using System;
using System.Data;
using System.Text;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using VALRELIO.Runtime.Core.Loaders;

using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Attributes;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
namespace VALRELIO.Auth.Biz.Fn.Per.Entities
{
    /// <summary>
    /// 手工托管代码区域(OptRuleMinQuery),在此区域编写贵方的附加处理逻辑,
    /// 平台在升级过程中不会覆盖本区域代码。
    /// </summary>
    [Serializable]
    [Generated]
    [Version("1.0.0.0")]
    [Business("VALRELIO.Auth.Biz.Fn.Per.OptRuleMinQuery")]
    public class OptRuleMinQuery : SimpleEntity
    {
        #region 字段属性定义

        /// <summary>
        /// 属性定义: 规则ID
        /// </summary>
        public const string P_RuleId = "RuleId";
        /// <summary>
        /// 属性定义: 对象ID
        /// </summary>
        public const string P_ObjectId = "ObjectId";
        /// <summary>
        /// 属性定义: 对象类型
        /// </summary>
        public const string P_ObjectType = "ObjectType";
        /// <summary>
        /// 属性定义: 操作类型
        /// </summary>
        public const string P_OptType = "OptType";
        /// <summary>
        /// 属性定义: 操作ID
        /// </summary>
        public const string P_OptFullCode = "OptFullCode";
        /// <summary>
        /// 实体元数据名称
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptRuleMinQuery";

        #endregion 字段属性定义
        #region 构造方法

        /// <summary>
		/// 构造方法(根据实体类型构造实体)
		/// </summary>
		public OptRuleMinQuery(string typeName)
			: base(typeName)
		{
		}

		/// <summary>
		/// 数据元数据独立服务外部调用方造函数。禁止使用。
		/// </summary>
		public OptRuleMinQuery()
			: base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 反序列化方法
		/// </summary>
		protected OptRuleMinQuery(SerializationInfo info, StreamingContext context)
				: base(info, context)
		{
		}

		#endregion // 构造方法

        #region 属性定义

        /// <summary>
        /// 实体对象在数据库存储的资源标识。
        /// </summary>
        public LongKey EntityKey
        {
            // A new key object is built on every read, typed by this record's type name, so it
            // follows the name given to the constructor rather than always METADATA_NAME. Changing
            // RuleId changes the key on the next read.
            get { return new LongKey(this.GetTypeName()) { Value = this.RuleId, }; }
        }

        #endregion 属性定义

        #region 属性

        /// <summary>
        /// 属性说明:[RuleId](规则ID), 属性定义:<see cref="P_RuleId"/>
        /// </summary>
        /// <value>类型:<see cref="System.Int64"/></value>
        public long RuleId
        {
            // Values live in the base entity's store under the P_ constants, so renaming a
            // constant changes which stored value the property reads and writes.
            get { return this.GetLong(P_RuleId); }
            set { this.SetLong(P_RuleId, value); }
        }
        /// <summary>
        /// 属性说明:[ObjectId](对象ID), 属性定义:<see cref="P_ObjectId"/>
        /// </summary>
        /// <value>类型:<see cref="System.Int64"/></value>
        public long ObjectId
        {
            get { return this.GetLong(P_ObjectId); }
            set { this.SetLong(P_ObjectId, value); }
        }
        /// <summary>
        /// 属性说明:[ObjectType](对象类型), 属性定义:<see cref="P_ObjectType"/>
        /// </summary>
        /// <value>类型:<see cref="System.Decimal"/></value>
        public Decimal ObjectType
        {
            // ObjectType is held as a decimal, not an integer like OptType, so callers comparing
            // object kinds must use decimal values.
            get { return this.GetDecimal(P_ObjectType); }
            set { this.SetDecimal(P_ObjectType, value); }
        }
        /// <summary>
        /// 属性说明:[OptType](操作类型), 属性定义:<see cref="P_OptType"/>
        /// </summary>
        /// <value>类型:<see cref="System.Int32"/></value>
        public int OptType
        {
            // OptType is stored as an int while RuleId and ObjectId are long; keep each getter and
            // setter pair on the same type so a value written is read back unchanged.
            get { return this.GetInteger(P_OptType); }
            set { this.SetInteger(P_OptType, value); }
        }
        /// <summary>
        /// 属性说明:[OptFullCode](操作ID), 属性定义:<see cref="P_OptFullCode"/>
        /// </summary>
        /// <value>类型:<see cref="System.String"/></value>
        public string OptFullCode
        {
            // Despite its description as an operation ID, this holds the operation's full code as
            // a string.
            get { return this.GetString(P_OptFullCode); }
            set { this.SetString(P_OptFullCode, value); }
        }
        #endregion 属性
    }
}
