/*
 * Defines a template detail entity that extends `RuleDetails` with a reference to its owning
 * `Template`. It is keyed by the inherited `ID`, and its link is stored under `P_Template`, the
 * property that `Template.TemplateDetails` collects by.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Auth.Biz.Entities;
using System.Runtime.Serialization;

namespace VALRELIO.Auth.Biz.Res.Tpl.Entities
{
    /// <summary>
    /// 模板明细_实体
    /// </summary>
    [Generated]
    [Serializable]
    [Version("1.0.0.0")]
    [Business(METADATA_NAME, MetadataRuntimeType.Client)]
    public class TemplateDetails : RuleDetails
    {
		/// <summary>
        /// 引用Template
        /// </summary>
        public const string P_Template = "Template";

        /// <summary>
        /// 元数据名称
        /// </summary>
        public new const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails";

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateDetails(string typeName) : base(typeName)
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public TemplateDetails() : base(METADATA_NAME)
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        protected TemplateDetails(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        #endregion

		#region Key
        /// <summary>
        /// 实体编号
        /// </summary>
        public LongKey EntityKey
        {
            // Each read builds a new key from the type name and the inherited `ID`. This differs
            // from `Template`, which keys on its own `TemplateId`.
            get
            {
                return new LongKey(this.GetTypeName())
                {
                    Value = this.ID
                };
            }
        }
        #endregion
		#region Property
        public Template Template
        {
            // The stored reference is cast to `Template`, and the setter stores it through
            // `SetEntity<Template>` under the same property name.
            get { return (Template)this.GetEntity(P_Template); }
            set { this.SetEntity<Template>(P_Template, value); }
        }

		#endregion
    }
}
