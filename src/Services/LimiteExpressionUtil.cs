/*
 * Turns a stored JSON rule, an array of LimiteExpression items, into an XML condition document for
 * an accredit info. The public TransToXml parses info.RuleData through BuildExp, which also
 * rewrites symbolic comparison operators as words, and sorts the items by their order value. It
 * then builds a root element holding one node with three kinds of children: a condition subtree
 * made by bracket-to-element text replacement in BuildNode, a visiblemeta leaf, and one id node
 * per distinct detail type. When a function image is set, type names in the finished XML are
 * swapped for it and the root type is reset from the data resource description.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VALRELIO.Auth.Biz.Entities;
using System.Xml;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Security;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Serialization;
using VALRELIO.Auth.Core.Adapter;
using VALRELIO.Auth.Core;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Auth.Biz.Res.Services;

namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// Element and attribute names shared by the XML builders; they are static fields rather than
    /// constants, so any runtime assignment changes every document built afterward.
    /// </summary>
    internal static class ExpDefine
    {
        internal static string root = "root";
        internal static string type = "type";
        internal static string IsTree = "IsTree";
        internal static string gt = "gt";
        internal static string lt = "lt";
        internal static string gte = "gte";
        internal static string lte = "lte";
        internal static string node = "node";
        internal static string condition = "condition";
        internal static string visiblemeta = "visiblemeta";
        internal static string leaf = "leaf";
        internal static string value = "value";
        internal static string reference = "reference";
        internal static string id = "id";
        internal static string op = "op";
        internal static string attr = "attr";

    }

    /// <summary>
    /// 规则转换辅助类，将Json格式改为xml格式
    /// </summary>
    internal sealed class LimiteExpressionUtil
    {
        /// <summary>
        /// Symbolic comparison operators accepted in the JSON condition field; BuildExp rewrites
        /// exact matches to the word forms gt, lt, gte and lte.
        /// </summary>
        private static string GT = ">";
        private static string LT = "<";
        private static string GTE = ">=";
        private static string LTE = "<=";

        /// <summary>
        /// Decides the IsTree flag: an adapter typed exactly OrgAdapter counts as tree-capable
        /// without being created, while any other type is built through ResourceAdapterFactory with
        /// the "auth" argument and asked through ResourceController.TreeFormatAble. Any exception,
        /// such as a null adapter, yields false.
        /// </summary>
        private static bool IsTreeAble(AccreditInfo info)
        {
            try
            {
                if (info.Adapter.Type.Equals("OrgAdapter"))
                {
                    return true;
                }
                else
                {
                    IResAdapter adp = ResourceAdapterFactory.GetAdapter(info.Adapter.Type, info.Adapter.Descript, "auth");
                    ResourceController ctrl = new ResourceController(adp);
                    return ctrl.TreeFormatAble;
                }
            }
            catch
            {
                return false;
            }            
        }

        /// <summary>
        /// Creates a document whose single root element carries the info type name and IsTree as
        /// the bool text True or False; callers append their node under xml.FirstChild, which is
        /// this root.
        /// </summary>
        private static XmlDocument CreateEmptyXml(AccreditInfo info)
        {
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement(ExpDefine.root);
            root.SetAttribute(ExpDefine.type, info.TypeName);
            root.SetAttribute(ExpDefine.IsTree, IsTreeAble(info).ToString());
            xml.AppendChild(root);
            return xml;
        }

        private static LimiteExpression[] BuildExp(Stream stream)
        {
            DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(LimiteExpression[]));
            LimiteExpression[] exps = (LimiteExpression[])serializer.ReadObject(stream);
            // Conditions that match none of the four symbols, including null, are left unchanged.
            foreach (LimiteExpression exp in exps)
            {
                if (string.Compare(exp.condition, GT) == 0)
                {
                    exp.condition = ExpDefine.gt;
                }
                else if (string.Compare(exp.condition, LT) == 0)
                {
                    exp.condition = ExpDefine.lt;
                }
                else if (string.Compare(exp.condition, GTE) == 0)
                {
                    exp.condition = ExpDefine.gte;
                }
                else if (string.Compare(exp.condition, LTE) == 0)
                {
                    exp.condition = ExpDefine.lte;
                }
            }
            return exps;
        }

        public static LimiteExpression[] BuildExp(string json)
        {
            // The JSON text is encoded as UTF-8 for the serializer, and the stream is disposed
            // once the array has been read.
            using (MemoryStream input = new MemoryStream(Encoding.UTF8.GetBytes(json)))
            {
                return BuildExp(input);
            }
        }

        /// <summary>
        /// The expression nodes are appended sorted by their order field, read as a number.
        /// </summary>
        private static XmlDocument TransToXml(LimiteExpression[] exp, AccreditInfo info, RuleDetails[] Details)
        {
            XmlDocument xml = CreateEmptyXml(info);
            List<LimiteExpression> exps = new List<LimiteExpression>(exp);
            // OrderBy is stable, so items with equal order keep their JSON order; an order value
            // that Convert.ToInt32 cannot read throws here, before any node is built.
            exps = exps.OrderBy((item) => Convert.ToInt32(item.order)).ToList();
            xml.FirstChild.AppendChild(CreateNode(xml, exps.ToArray(), info, Details));
            return xml;
        }

        /// <summary>
        /// Builds the single node under root: first a condition node filled from the sorted
        /// expressions, then the visiblemeta node, then one id node per distinct detail FullType,
        /// in the first-seen order kept by Distinct.
        /// </summary>
        private static XmlElement CreateNode(XmlDocument xml, LimiteExpression[] exp, AccreditInfo info, RuleDetails[] Details)
        {
            XmlElement root = xml.CreateElement(ExpDefine.node);
            XmlElement condition = xml.CreateElement(ExpDefine.node); condition.SetAttribute(ExpDefine.type, ExpDefine.condition);
            XmlNode conditionNode = root.AppendChild(condition);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < exp.Length; i++)
            {
                // Each expression is prefixed by the combinator stored on the previous one; the
                // first gets an empty string, so no op is written before it.
                BuildNode(sb, exp[i], i == 0 ? string.Empty : exp[i - 1].combinOp);
            }
            // The concatenated fragment is parsed as XML here, so the brackets across all
            // expressions must balance or setting InnerXml throws.
            conditionNode.InnerXml = sb.ToString();
            XmlElement visibleMeta = ProcessVisibleMetaNode(xml, info);
            root.AppendChild(visibleMeta);
            if (Details.Length > 0)
            {
                var types = Details.Select((item) => item.FullType).Distinct();
                foreach (var type in types)
                {
                    var item = Details.Where(it => it.FullType == type);
                    string typName=type;
                    // When the info key name is the user id key or the user relation id key, that
                    // key name replaces the detail type as the attr type of every id node.
                    if (string.Equals(info.KeyName, string.Format("{0}.{1}", "VALRELIO.Org.User", "UserId")))
                    {
                        typName = string.Format("{0}.{1}", "VALRELIO.Org.User", "UserId");
                    }
                    else if (string.Equals(info.KeyName, string.Format("{0}.{1}", "VALRELIO.Org.UserRel", "UserRelId")))
                    {
                        typName = string.Format("{0}.{1}", "VALRELIO.Org.UserRel", "UserRelId");
                    }
                    
                    if (item.Count() > 0)
                        root.AppendChild(ProcessDetailNode(xml, info, item.ToList(), typName, DetailOpEnum.In));
                }
            }
            return root;
        }

        private static XmlElement ProcessVisibleMetaNode(XmlDocument xml, AccreditInfo info)
        {
            XmlElement root = xml.CreateElement(ExpDefine.node); root.SetAttribute(ExpDefine.type, ExpDefine.visiblemeta);
            XmlElement leaf = xml.CreateElement(ExpDefine.leaf);
            root.AppendChild(leaf);
            XmlElement value = xml.CreateElement(ExpDefine.value); value.InnerText = info.VisibleMeta;
            leaf.AppendChild(value);
            return root;
        }

        /// <summary>
        /// Writes an id node whose leaf holds attr, op and value; op is the enum name lower-cased,
        /// so DetailOpEnum.In gives in.
        /// </summary>
        private static XmlElement ProcessDetailNode(XmlDocument xml, AccreditInfo info, IList<RuleDetails> details, string ItemType, DetailOpEnum detailType = DetailOpEnum.In)
        {
            XmlElement node = xml.CreateElement(ExpDefine.node); node.SetAttribute(ExpDefine.type, ExpDefine.id);
            XmlElement leaf = xml.CreateElement(ExpDefine.leaf);
            node.AppendChild(leaf);
            XmlElement attr = xml.CreateElement(ExpDefine.attr);
            XmlElement op = xml.CreateElement(ExpDefine.op);
            XmlElement value = xml.CreateElement(ExpDefine.value);
            op.InnerText = detailType.ToString().ToLower();
            leaf.AppendChild(attr);
            leaf.AppendChild(op);
            leaf.AppendChild(value);
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < details.Count; i++)
            {
                // Each detail contributes its ContainType, followed directly by its ObjID and a
                // comma: ContainType A with ObjID 12, then B with 7, builds A12,B7, and the step
                // below drops the trailing comma to leave A12,B7.
                sb.AppendFormat("{0}{1},", details[i].ContainType, details[i].ObjID);
            }
            if (details.Count > 0)
            {
                // Only a non-empty list sets the attr type; with no details the value stays empty
                // and attr carries no type.
                sb.Replace(",", string.Empty, sb.Length - 1, 1);
                attr.SetAttribute(ExpDefine.type, ItemType);
            }
            value.InnerText = sb.ToString();
            return node;
        }

        #region Convert Expression into RDBMS Tree Structure, Not Suitable For NoSQL

        /* 为了能够将该Xml文件生成EMF树形结构，以及处理组合方式（Or，And）与左右括号，
         * 对xml文本进行文本替换，替换原则：左括号的优先级要求高于右括号，
         * 例如：“(and”，及“))”两种状态，为了构建非publish的node节点，将(替换为<node>
         * 根据正则表达式匹配的原则，“(and”从and开始匹配，必须将and替换为<node op="and">，左括号才能被替换
         * “))”会出发一口气把前两个右括号都替换了，然后导致((and从and开始匹配，左括号无法替换
         * 为此，使用临时变量的方式先匹配(and，完整替换左括号，然后替换右括号
        */
        private static void BuildNode(StringBuilder strb, LimiteExpression exp, string PreOP)
        {
            // Opening brackets become node elements, and the combinator is attached to the
            // innermost one: leftBracket (( with PreOP and gives temp ((and, then (and becomes
            // <node op="and"> and the remaining ( becomes <node>, producing <node><node op="and">.
            // With no left bracket the combinator text stays as it is, ahead of the leaf.
            string preOp = XmlText(PreOP);
            string temp = string.Format("{0}{1}", XmlText(exp.leftBracket), preOp);
            string keyWord = string.Format("({0}", preOp);
            string key = string.IsNullOrEmpty(PreOP) ? "<node>" : string.Format("<node op=\"{0}\">", preOp);
            string newXml = temp.Replace(keyWord, key).Replace("(", "<node>");
            strb.Append(newXml);
            strb.Append("<leaf>");
            // isKey is the bool text True or False from comparing metaType with key; every text
            // value is escaped before it is written.
            strb.AppendFormat("<attr type=\"{0}\" isKey=\"{2}\" >{1}</attr>", XmlText(exp.metaFullType), XmlText(exp.metaValue), exp.metaType.Equals("key"));
            strb.AppendFormat("<op>{0}</op>", XmlText(exp.condition));
            // The value is dataInfoValue, falling back to dataInfoExp when dataInfoValue is null
            // or empty.
            strb.AppendFormat("<value>{0}</value>", XmlText(string.IsNullOrEmpty(exp.dataInfoValue) ? exp.dataInfoExp : exp.dataInfoValue));
            strb.Append("</leaf>");
            // Each closing bracket closes one node element, so )) becomes </node></node>.
            strb.Append(XmlText(exp.rightBracket).Replace(")", "</node>"));
        }

        /// <summary>
        /// Escapes XML special characters through SecurityElement.Escape and passes null through,
        /// which string.Format then renders as empty text.
        /// </summary>
        private static string XmlText(string text)
        {
            return text == null ? null : SecurityElement.Escape(text);
        }

        private static ExpTreeNode TransToConditionTree(System.Collections.Generic.IEnumerable<LimiteExpression> list)
        {
            ExpTreeNode root = ExpTreeNode.GetInstance(list.ToArray());
            return root;
        }
        #endregion


        public static XmlDocument TransToXml(AccreditInfo info, RuleDetails[] Details)
        {
            // A null or empty RuleData yields no expressions; the document still gets its node,
            // with an empty condition plus the visiblemeta and detail nodes.
            LimiteExpression[] exps = string.IsNullOrEmpty(info.RuleData) ?
                new List<LimiteExpression>().ToArray() : BuildExp(info.RuleData);

            TransToConditionTree(exps);

            XmlDocument xml = TransToXml(exps, info, Details);


            // The swap is a plain text replace over the whole serialized XML, so every occurrence
            // of TypeName and then of FnImageType, in attributes and text alike, becomes FnImage;
            // the result is then reparsed into a fresh document.
            if (!string.IsNullOrEmpty(info.FnImage))
            {
                //通过表达式编辑器收集的功能需要在规则中施行替换
                string targetXml = xml.InnerXml.Replace(info.TypeName, info.FnImage).Replace(info.FnImageType, info.FnImage);
                xml = new XmlDocument();
                xml.LoadXml(targetXml);

                // The resource is loaded with its Descript large-object field. When it exists, the
                // TypeName from its description overwrites the root type; otherwise the root keeps
                // the FnImage value left by the replace.
                DataResource res = ServiceFactory.GetService<IDataResourceService>().GetEntityWithLob(info.ResourceID, "Descript");
                if (null != res)
                {
                    EntityDescript desc = new EntityDescript();
                    EntityDescript des = JsonSerializer.ToObject<EntityDescript>(desc, res.Descript);
                    xml.SelectSingleNode(ExpDefine.root).Attributes[ExpDefine.type].Value = des.TypeName;
                }
            }
            return xml;
        }
    }
}
