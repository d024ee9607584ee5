/*
 * Carries one condition of a parsed limiting expression as nine strings, copied field for field
 * from a LimiteExpression when ExpTreeNode.GetInstance meets an Exp token. The setters are
 * internal, so only code in the same assembly fills them, and nothing here reads or checks the
 * values.
 */
namespace VALRELIO.Auth.Biz.Entities
{
    // <summary>
    // 表达式语义分析类
    // </summary>
    internal class ExpTreeLeaf : ExpTreeBase
    {
        #region ctors ----------------------------
        #endregion ctors ----------------------------

        #region properties ----------------------------
        // <summary>
        // 具体元数据的值
        // </summary>
        public string metaName
        {
            get; internal set;
        }

        // <summary>
        // 元数据的属性值
        // </summary>
        public string metaValue
        {
            get; internal set;
        }

        // <summary>
        // 获取元数据名称类型
        // </summary>
        public string metaType
        {
            get; internal set;
        }

        // <summary>
        // 获取元数据全路径类型
        // </summary>
        public string metaFullType
        {
            get; internal set;
        }

        // <summary>
        // 获取语义条件类型
        // </summary>
        public string condition
        {
            // Taken unchanged from the expression's condition string; the tree builder neither
            // parses nor validates it.
            get; internal set;
        }

        // <summary>
        // 该静态变化度数据具体内容结点
        // </summary>
        public string dataInfoName
        {
            get;
            internal set;
        }

        // <summary>
        // 该静态变化度数据具体内容结点
        // </summary>
        public string dataInfoValue
        {
            get;
            internal set;
        }

        // <summary>
        // 静态变换度数据类型
        // </summary>
        public string dataInfoType
        {
            get;
            internal set;
        }

        // <summary>
        // 静态变换度数据内容表达式
        // </summary>
        public string dataInfoExp
        {
            // Any of the nine values is null when the source expression's field was null, because
            // the copy is plain assignment with no defaulting.
            get;
            internal set;
        }
        #endregion properties ----------------------------
    }
}
