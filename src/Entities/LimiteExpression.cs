using System;
using System.Runtime.Serialization;
namespace VALRELIO.Auth.Biz.Entities
{
    /// <summary>
    /// One clause of a data-restriction condition; a list of them, joined by combinOp and grouped
    /// by the bracket strings, forms the whole filter.
    /// </summary>
    [Serializable]
    [DataContract]
    internal class LimiteExpression
    {
        [DataMember]
        /// <summary>
        /// 左括号
        /// </summary>
        public string leftBracket { set; get; }
        [DataMember]
        /// <summary>
        /// 元数据信息名称
        /// </summary>
        public string metaName { set; get; }
        [DataMember]
        /// <summary>
        /// 元数据信息值
        /// </summary>
        public string metaValue { set; get; }
        [DataMember]
        /// <summary>
        /// 类型
        /// </summary>
        public string metaType { set; get; }
        [DataMember]
        /// <summary>
        /// 完整类型名称
        /// </summary>
        public string metaFullType { set; get; }
        /// <summary>
        /// The operator is kept as free text and is not checked here, so whatever code evaluates
        /// the clause must reject unknown operators.
        /// </summary>
        [DataMember]
        /// <summary>
        /// 条件<=,>=,=,<>,<,>,皆包含那些字段中包含等等
        /// </summary>
        public string condition { set; get; }
        [DataMember]
        /// <summary>
        /// 数据信息名称
        /// </summary>
        public string dataInfoName { set; get; }
        [DataMember]
        /// <summary>
        /// 数据信息值
        /// </summary>
        public string dataInfoValue { set; get; }
        [DataMember]
        /// <summary>
        /// 数据信息类型
        /// </summary>
        public string dataInfoType { set; get; }
        [DataMember]
        /// <summary>
        ///  数据信息格式化表达式
        /// </summary>
        public string dataInfoExp { set; get; }
        [DataMember]
        /// <summary>
        /// 右括号
        /// </summary>
        public string rightBracket { set; get; }
        [DataMember]
        /// <summary>
        /// 组合条件
        /// </summary>
        public string combinOp { set; get; }
        /// <summary>
        /// The position is stored as a string, so sorting by it compares text: "10" comes before
        /// "2" unless it is parsed as a number first.
        /// </summary>
        [DataMember]
        /// <summary>
        /// 排序标识<例如;1,2,3,4,5,6>
        /// </summary>
        public string order { set; get; }
    }
    abstract class ExpTreeBase
    {
        protected ExpTreeBase()
        {

        }
    }
}
