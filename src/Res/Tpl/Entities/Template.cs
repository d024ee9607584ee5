/*
 * Defines a template entity whose values live in the base entity's storage rather than in fields.
 * Each property reads and writes through a typed getter or setter, keyed by the matching `P_`
 * constant, so a constant must stay in step with the entity's metadata. `Resource` points to a
 * `DataResource`, and the tree service finds a resource's templates by filtering on it.
 * `TemplateDetails` holds the detail rows that point back through their `Template` property.
 * `METADATA_NAME` hides the base constant and is used by the parameterless constructor, while the
 * `SerializationInfo` constructor serves .NET runtime serialization.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Auth.Biz.Res.Entities;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace VALRELIO.Auth.Biz.Res.Tpl.Entities
{
    /// <summary>
    /// 模板_实体
    /// </summary>
    [Generated]
    [Serializable]
    [Version("1.0.0.0")]
    [Business(METADATA_NAME, MetadataRuntimeType.Client)]
    public class Template : BaseEntity
    {
		/// <summary>
        /// 模板编号
        /// </summary>
        public const string P_TemplateId = "TemplateId";
        /// <summary>
        /// 模板名称
        /// </summary>
        public const string P_TemplateName = "TemplateName";
        /// <summary>
        /// 存储的模板信息（JSON）
        /// </summary>
        public const string P_TemplateRuleData = "TemplateRuleData";
        /// <summary>
        /// 存储的模板信息（XML）
        /// </summary>
        public const string P_TemplateRuleXml = "TemplateRuleXml";
        /// <summary>
        /// 是否内置
        /// </summary>
        public const string P_IsBuildIn = "IsBuildIn";
        /// <summary>
        /// 最后修改日期
        /// </summary>
        public const string P_LastModifyTime = "LastModifyTime";
        /// <summary>
        /// 操作的完全编码
        /// </summary>
        public const string P_FullCode = "FullCode";
        /// <summary>
        /// 操作的编码
        /// </summary>
        public const string P_Code = "Code";
        /// <summary>
        /// 操作所属的模块编码
        /// </summary>
        public const string P_ModuleCode = "ModuleCode";
        /// <summary>
        /// 是否全部授权
        /// </summary>
        public const string P_IsAll = "IsAll";
        /// <summary>
        /// 元数据是否可见
        /// </summary>
        public const string P_VisibleMetadata = "VisibleMetadata";
        /// <summary>
        /// 是否默认（暂时没用）
        /// </summary>
        public const string P_IsDefault = "IsDefault";
        /// <summary>
        /// 当前状态
        /// </summary>
        public const string P_Status = "Status";
        /// <summary>
        /// 是否继承
        /// </summary>
        public const string P_Inherit = "Inherit";
        /// <summary>
        /// 是否挂起
        /// </summary>
        public const string P_Suspend = "Suspend";
        /// <summary>
        /// 是否允许具体信息集进行特殊化定制
        /// </summary>
        public const string P_InstanceSelectable = "InstanceSelectable";
        /// <summary>
        /// 是否允许具体字段进行特殊化定制
        /// </summary>
        public const string P_ColumnsSelectable = "ColumnsSelectable";
        /// <summary>
        /// 是否允许过滤条件进行特殊化定制
        /// </summary>
        public const string P_ConditionSelectable = "ConditionSelectable";
        /// <summary>
        /// 数据资源
        /// </summary>
        public const string P_Resource = "Resource";
        /// <summary>
        /// Property name for List of TemplateDetails by TemplateDetails.Template
        /// </summary>
        public const string P_TemplateDetails = "TemplateDetails";

        /// <summary>
        /// 元数据名称
        /// </summary>
        public new const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Tpl.Template";

        #region Constructor
        /// <summary>
        /// 构造函数
        /// </summary>
        public Template(string typeName) : base(typeName)
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        public Template() : base(METADATA_NAME)
        {

        }
        /// <summary>
        /// 构造函数
        /// </summary>
        protected Template(SerializationInfo info, StreamingContext context)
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
            // Each read builds a new key from the entity's type name and its current `TemplateId`,
            // so the key follows any later change to the id.
            get
            {
                return new LongKey(this.GetTypeName())
                {
                    Value = this.TemplateId
                };
            }
        }
        #endregion
		#region Property
        /// <summary>
        /// 模板编号
        /// </summary>
        public long TemplateId
        {
            // `TemplateId` is the value behind `EntityKey`, and the tree service uses it as the
            // node id.
            get { return this.GetLong(P_TemplateId); }
            set { this.SetLong(P_TemplateId, value); }
        }
        /// <summary>
        /// 模板名称
        /// </summary>
        public string TemplateName
        {
            get { return this.GetString(P_TemplateName); }
            set { this.SetString(P_TemplateName, value); }
        }
        /// <summary>
        /// 存储的模板信息（JSON）
        /// </summary>
        public string TemplateRuleData
        {
            // The rule is kept in two stored forms, a JSON string here and an XML string below,
            // and the entity itself does not keep them consistent.
            get { return this.GetString(P_TemplateRuleData); }
            set { this.SetString(P_TemplateRuleData, value); }
        }
        /// <summary>
        /// 存储的模板信息（XML）
        /// </summary>
        public string TemplateRuleXml
        {
            get { return this.GetString(P_TemplateRuleXml); }
            set { this.SetString(P_TemplateRuleXml, value); }
        }
        /// <summary>
        /// 是否内置
        /// </summary>
        public bool IsBuildIn
        {
            get { return this.GetBoolean(P_IsBuildIn); }
            set { this.SetBoolean(P_IsBuildIn, value); }
        }
        /// <summary>
        /// 最后修改日期
        /// </summary>
        public DateTime LastModifyTime
        {
            // Reads and writes the stored date and time unchanged.
            get { return this.GetDateTime(P_LastModifyTime); }
            set { this.SetDateTime(P_LastModifyTime, value); }
        }
        /// <summary>
        /// 操作的完全编码
        /// </summary>
        public string FullCode
        {
            // The tree service copies this value into the template node's `FullCode`.
            get { return this.GetString(P_FullCode); }
            set { this.SetString(P_FullCode, value); }
        }
        /// <summary>
        /// 操作的编码
        /// </summary>
        public string Code
        {
            get { return this.GetString(P_Code); }
            set { this.SetString(P_Code, value); }
        }
        /// <summary>
        /// 操作所属的模块编码
        /// </summary>
        public string ModuleCode
        {
            get { return this.GetString(P_ModuleCode); }
            set { this.SetString(P_ModuleCode, value); }
        }
        /// <summary>
        /// 是否全部授权
        /// </summary>
        public bool IsAll
        {
            get { return this.GetBoolean(P_IsAll); }
            set { this.SetBoolean(P_IsAll, value); }
        }
        /// <summary>
        /// 元数据是否可见
        /// </summary>
        public string VisibleMetadata
        {
            get { return this.GetString(P_VisibleMetadata); }
            set { this.SetString(P_VisibleMetadata, value); }
        }
        /// <summary>
        /// 是否默认（暂时没用）
        /// </summary>
        public bool IsDefault
        {
            get { return this.GetBoolean(P_IsDefault); }
            set { this.SetBoolean(P_IsDefault, value); }
        }
        /// <summary>
        /// 当前状态
        /// </summary>
        public long Status
        {
            // The status is a plain `long` code; this class gives its values no meaning.
            get { return this.GetLong(P_Status); }
            set { this.SetLong(P_Status, value); }
        }
        /// <summary>
        /// 是否继承
        /// </summary>
        public bool Inherit
        {
            get { return this.GetBoolean(P_Inherit); }
            set { this.SetBoolean(P_Inherit, value); }
        }
        /// <summary>
        /// 是否挂起
        /// </summary>
        public bool Suspend
        {
            get { return this.GetBoolean(P_Suspend); }
            set { this.SetBoolean(P_Suspend, value); }
        }
        /// <summary>
        /// 是否允许具体信息集进行特殊化定制
        /// </summary>
        public int InstanceSelectable
        {
            // This value and the next two are stored as integers through `GetInteger` and
            // `SetInteger`, not as booleans.
            get { return this.GetInteger(P_InstanceSelectable); }
            set { this.SetInteger(P_InstanceSelectable, value); }
        }
        /// <summary>
        /// 是否允许具体字段进行特殊化定制
        /// </summary>
        public int ColumnsSelectable
        {
            get { return this.GetInteger(P_ColumnsSelectable); }
            set { this.SetInteger(P_ColumnsSelectable, value); }
        }
        /// <summary>
        /// 是否允许过滤条件进行特殊化定制
        /// </summary>
        public int ConditionSelectable
        {
            get { return this.GetInteger(P_ConditionSelectable); }
            set { this.SetInteger(P_ConditionSelectable, value); }
        }
        /// <summary>
        /// 数据资源
        /// </summary>
        public DataResource Resource
        {
            // The stored reference is cast to `DataResource`. The tree service's filter on
            // "Resource" compares this reference with a resource id.
            get { return (DataResource)this.GetEntity(P_Resource); }
            set { this.SetEntity<DataResource>(P_Resource, value); }
        }
        /// <summary>
        /// List0_Property getter
        /// </summary>
        public IList<TemplateDetails> TemplateDetails
        {
            // Only a getter exists, so callers work on the list returned from the
            // `P_TemplateDetails` entry rather than assigning a new one.
            get { return this.GetList<TemplateDetails>(P_TemplateDetails); }
        }

		#endregion
    }
}
