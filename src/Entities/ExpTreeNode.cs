/*
 * Turns a flat array of LimiteExpression conditions into a binary tree of AND/OR nodes, whose Exp
 * children each hold a copied ExpTreeLeaf. GetInstance works in two passes. First it flattens the
 * array into a queue of tokens: left brackets, one Exp per element, right brackets, then the
 * joining operator of every element but the last. Then it replays the queue while moving a cursor
 * node up and down the tree. Parent links are kept by the Left and Right setters, and the cursor
 * relies on them to leave a bracket and to find the root at the end. A node whose OP is still Null
 * has no operator yet, so the first operator token fills that node in place instead of creating a
 * new one.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Auth.Biz.BizException;

namespace VALRELIO.Auth.Biz.Entities
{
    // <summary>
    // 二叉树节点类，用于存放用户输入的限定条件表达式解析后各个环节的
    // 语义及其逻辑关系
    // </summary>
    internal class ExpTreeNode : ExpTreeBase
    {
        #region ctors ----------------------------
        /// <summary>
        /// Private, so trees are built only through GetInstance.
        /// </summary>
        private ExpTreeNode()
        {
        }
        #region Instance methods ===============================
        // <summary>
        // 根据用户指定的查询条件实例化查询对象
        // </summary>
        // <param name="exp">用户指定的查询条件数组</param>
        // <returns>各个查询条件节点类为树结点构成的查询对象</returns>
        internal static ExpTreeNode GetInstance(LimiteExpression[] exp)
        {
            // Filled by the first loop and drained in the same order by the second; Exp tokens
            // carry no data, so the second loop pairs them with array elements by counting.
            Queue<LogicOP> logicQueue = new Queue<LogicOP>();

            // 数组初窥分析，利用堆栈布儿运算规则实现查询条件解析
            ExpTreeNode root = new ExpTreeNode();
            // Marks where the next token attaches; it starts at an empty root whose OP is Null and
            // may later move above it.
            ExpTreeNode currNode = root;

            // 变量定义
            int i;
            // Parsed from every element's combinOp, the last one included, with case ignored, so
            // each element needs a value Enum.Parse accepts for LogicOP even though the last
            // operator is never enqueued.
            LogicOP currOp;
            // Only the string length is read, so each character counts as one bracket; for example
            // "((" yields two LeftBracket tokens.
            int leftBracketCount, rightBracketCount;

            // 调用堆栈容易出现错误, 使用队列构建逻辑关系
            for (i = 0; i < exp.Length; i++)
            {
                // 当前运算符
                currOp = (LogicOP)Enum.Parse(typeof(LogicOP), exp[i].combinOp, true);

                // 左括号统计
                leftBracketCount = exp[i].leftBracket.Length;
                while (leftBracketCount > 0)
                {
                    leftBracketCount--;
                    logicQueue.Enqueue(LogicOP.LeftBracket);
                }

                // 表达式统计（添加到队列）
                logicQueue.Enqueue(LogicOP.Exp);

                // 右括号统计
                rightBracketCount = exp[i].rightBracket.Length;
                while (rightBracketCount > 0)
                {
                    rightBracketCount--;
                    logicQueue.Enqueue(LogicOP.RightBracket);
                }

                // 运算符统计
                if (i < exp.Length - 1)
                {
                    // For elements {a, And} and {b, Or}, the queue becomes Exp, And, Exp; the last
                    // element's operator is dropped.
                    logicQueue.Enqueue(currOp);
                }
            }

            // 运行堆栈中的运算符， 构建查询
            int expCount = 0;
            // Worked example: (a and b) or c queues LB, Exp, And, Exp, RB, Or, Exp. LB opens an
            // empty child under root, a and b fill its Left and Right with OP and, RB returns to
            // root, Or sets root.OP, and c lands in root.Right, giving or(and(a,b), c).
            while (logicQueue.Count > 0)
            {
                // 获取一个
                LogicOP lop = logicQueue.Dequeue();

                // 逻辑判断
                switch (lop)
                {
                    // When the cursor already has an operator, a further AND wraps the cursor, so
                    // a and b and c gives and(and(a,b), c), chaining to the left.
                    case LogicOP.And:
                        // 与节点未操作
                        if (currNode.OP == CombinOP.Null)
                        {
                            // 将其设置为与节点
                            currNode.OP = CombinOP.and;
                        }
                        else    // 否则挂载查询条件节点
                        {
                            // The new node takes the current node's place under its parent, so a
                            // bracketed group stays attached to the tree.
                            ExpTreeNode oldParent = currNode.Parent;
                            ExpTreeNode andNode = new ExpTreeNode() { OP = CombinOP.and };
                            if (oldParent != null)
                            {
                                if (oldParent.Left == currNode)
                                {
                                    oldParent.Left = andNode;
                                }
                                else
                                {
                                    oldParent.Right = andNode;
                                }
                            }
                            // Setting Left resets currNode.Parent to andNode after the old
                            // parent's slot was redirected.
                            andNode.Left = currNode;
                            currNode = andNode;
                        }
                        break;
                    // An OR after an AND goes into the AND's right side instead of wrapping it. a
                    // and b or c becomes and(a, or(b, c)), because the existing right child b
                    // moves under the new node's Left.
                    case LogicOP.Or:
                        // 或节点未操作
                        if (currNode.OP == CombinOP.Null)
                        {
                            // 将其设置为或结点
                            currNode.OP = CombinOP.or;
                        }
                        else
                        {
                            // 构建新结点
                            ExpTreeNode newNode = new ExpTreeNode();
                            newNode.OP = CombinOP.or;

                            // 如果是与操作则当前节点一定没有右节点
                            if (currNode.OP == CombinOP.and)
                            {
                                // 如果 右节点为空则加入新节点
                                if (currNode.Right == null)
                                {
                                    // Reached when OR follows AND before the AND's right operand,
                                    // so the next Exp fills newNode.Left.
                                    currNode.Right = newNode;
                                }
                                else    // 否则将其右节点挂载到新结点上， 再将新结点作为右结点挂载
                                {
                                    newNode.Left = currNode.Right;
                                    currNode.Right = newNode;
                                }
                            }
                            else
                            {
                                // 当前级联操作是或操作
                                // The new node takes the current node's place under its parent,
                                // as with AND, so a bracketed group stays attached.
                                if (currNode.Parent != null)
                                {
                                    if (currNode.Parent.Left == currNode)
                                    {
                                        currNode.Parent.Left = newNode;
                                    }
                                    else
                                    {
                                        currNode.Parent.Right = newNode;
                                    }
                                }
                                // a or b or c therefore builds or(or(a,b), c), chaining to the
                                // left like AND.
                                newNode.Left = currNode;
                            }

                            // 重设当前操作结点
                            currNode = newNode;
                        }
                        break;
                    case LogicOP.LeftBracket:
                        // A bracket opens an empty node with OP Null in the cursor's first free
                        // slot and descends into it, so operators inside the bracket fill that
                        // node first.
                        ExpTreeNode leftbk = new ExpTreeNode();
                        if (currNode.Left == null)
                        {
                            currNode.Left = leftbk;
                        }
                        else if (currNode.Right == null)
                        {
                            currNode.Right = leftbk;
                        }
                        else
                        {
                            // With both slots taken, the bracket has nowhere to attach, and the
                            // whole parse fails with INVALID_PARAMS.
                            throw new AuthBizException(AuthBizException.INVALID_PARAMS, null);
                        }
                        currNode = leftbk;
                        break;
                    case LogicOP.RightBracket:
                        // Closing a bracket climbs one level.
                        if (currNode.Parent != null)
                        {
                            currNode = currNode.Parent;
                        }
                        else
                        {
                            // At the top with no parent, a new empty node is created above the
                            // cursor with the cursor as its Left, so later tokens attach beside
                            // the whole tree built so far.
                            currNode = new ExpTreeNode() { Left = currNode };
                        }
                        break;
                    case LogicOP.Exp:
                        // Each Exp token gets a child node of its own, holding a Leaf copied from
                        // the expression, in the first free slot, left before right.
                        ExpTreeLeaf leaf = new ExpTreeLeaf();
                        // 获取当前语义设备
                        LimiteExpression lrExp = exp[expCount++];
                        // expCount advances once per Exp token, and those tokens were queued in
                        // array order, so it walks exp from index 0 in step with i of the first
                        // loop.
                        leaf.metaName = lrExp.metaName;
                        leaf.metaValue = lrExp.metaValue;
                        leaf.metaType = lrExp.metaType;
                        leaf.metaFullType = lrExp.metaFullType;
                        leaf.condition = lrExp.condition;
                        leaf.dataInfoName = lrExp.dataInfoName;
                        leaf.dataInfoValue = lrExp.dataInfoValue;
                        leaf.dataInfoType = lrExp.dataInfoType;
                        leaf.dataInfoExp = lrExp.dataInfoExp;
                        ExpTreeNode expNode = new ExpTreeNode() { Leaf = leaf };
                        if (currNode.Left == null)
                        {
                            currNode.Left = expNode;
                        }
                        else
                        {
                            currNode.Right = expNode;
                        }
                        break;
                }
            }
            // Returns the topmost node, which may differ from root when operators or brackets
            // wrapped it.
            while (currNode.Parent != null)
            {
                currNode = currNode.Parent;
            }
            return currNode;
        }
        #endregion
        #endregion ctors ----------------------------

        #region properties ----------------------------
        // <summary>
        // 左结点，用于设置当前节点逻辑操作对象， 如与操作，或操作，左括号
        // </summary>
        public ExpTreeNode Left
        {
            get { return this._left; }
            // Setting a child also sets its Parent to this node. Assigning null throws, because
            // value is dereferenced, and a child replaced here keeps its old Parent.
            internal set
            {
                this._left = value;
                value.Parent = this;
            }
        }
        private ExpTreeNode _left;

        // <summary>
        // 右结点，用于设置当前节点逻辑操作对象， 如与操作，或操作，有括号
        // </summary>
        public ExpTreeNode Right
        {
            get { return this._right; }
            // Same Parent bookkeeping as Left.
            internal set
            {
                this._right = value;
                value.Parent = this;
            }
        }
        private ExpTreeNode _right;

        // <summary>
        // 父亲节点对象，挂载动作造成
        // </summary>
        public ExpTreeNode Parent
        {
            get;
            // Written only by the Left and Right setters; null marks the top of the tree, where
            // GetInstance stops climbing.
            private set;
        }

        // <summary>
        // 逻辑运算符，设置当前节点的逻辑操作类型
        // </summary>
        public CombinOP OP
        {
            get { return this._op; }
            internal set
            {
                this._op = value;
            }
        }
        /// <summary>
        /// Null means no operator yet; the And and Or cases of GetInstance test for it to choose
        /// between filling this node and creating a new one.
        /// </summary>
        private CombinOP _op = CombinOP.Null;
        #endregion properties ----------------------------

        #region services ----------------------------
        // <summary>
        // 查询条件过滤器
        // </summary>
        public GroupFilter Filter
        {
            get;
            internal set;
        }

        // <summary>
        // 查询条件分析类
        // </summary>
        public ExpTreeLeaf Leaf
        {
            // Set only on nodes created for Exp tokens; operator and bracket nodes leave it null.
            get;
            internal set;
        }
        #endregion services ----------------------------
    }
}
