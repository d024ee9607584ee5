/*
 * Holds one template query row as an entity whose typed properties keep no fields of their own.
 * Each getter and setter passes a P_ name constant to the typed Get and Set methods of the
 * SimpleEntity base, so every constant must match the stored property name exactly. The
 * parameterless and serialization constructors bind the entity to METADATA_NAME, while the string
 * constructor lets a caller supply another type name. EntityKey wraps TemplateId in a LongKey that
 * is built each time it is read.
 */
using System;
using System.Text;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.Auth.Biz.Res.Tpl.Entities
{
    /// <summary>
    /// TemplateQuery
    /// </summary>
    [Serializable]
    [Generated]
    [VersionAttribute("1.0.0.0")]
    [Business("VALRELIO.Auth.Biz.Res.Tpl.TemplateQuery", MetadataRuntimeType.Entity)]
    public class TemplateQuery : SimpleEntity
    {
        /// <summary>
        /// 属性名称:
        /// TemplateId
        /// </summary>
        public const string P_TemplateId = "TemplateId";
        /// <summary>
        /// 属性名称:
        /// TemplateName
        /// </summary>
        public const string P_TemplateName = "TemplateName";
        /// <summary>
        /// 属性名称:
        /// IsBuildIn
        /// </summary>
        public const string P_IsBuildIn = "IsBuildIn";
        /// <summary>
        /// 属性名称:
        /// LastModifyTime
        /// </summary>
        public const string P_LastModifyTime = "LastModifyTime";
        /// <summary>
        /// 属性名称:
        /// FullCode
        /// </summary>
        public const string P_FullCode = "FullCode";
        /// <summary>
        /// 属性名称:
        /// Code
        /// </summary>
        public const string P_Code = "Code";
        /// <summary>
        /// 属性名称:
        /// ModuleCode
        /// </summary>
        public const string P_ModuleCode = "ModuleCode";
        /// <summary>
        /// 属性名称:
        /// IsAll
        /// </summary>
        public const string P_IsAll = "IsAll";
        /// <summary>
        /// 属性名称:
        /// Status
        /// </summary>
        public const string P_Status = "Status";
        /// <summary>
        /// 属性名称:
        /// Inherit
        /// </summary>
        public const string P_Inherit = "Inherit";
        /// <summary>
        /// 属性名称:
        /// Suspend
        /// </summary>
        public const string P_Suspend = "Suspend";
        /// <summary>
        /// 属性名称:
        /// InstanceSelectable
        /// </summary>
        public const string P_InstanceSelectable = "InstanceSelectable";
        /// <summary>
        /// 属性名称:
        /// ColumnsSelectable
        /// </summary>
        public const string P_ColumnsSelectable = "ColumnsSelectable";
        /// <summary>
        /// 属性名称:
        /// ConditionSelectable
        /// </summary>
        public const string P_ConditionSelectable = "ConditionSelectable";
        /// <summary>
        /// 属性名称:
        /// Resource_Name
        /// </summary>
        public const string P_Resource_Name = "Resource_Name";
        /// <summary>
        /// 属性名称:
        /// Resource_AdapterType
        /// </summary>
        public const string P_Resource_AdapterType = "Resource_AdapterType";
        /// <summary>
        /// 属性名称:
        /// Resource_AdapterName
        /// </summary>
        public const string P_Resource_AdapterName = "Resource_AdapterName";
        /// <summary>
        /// 属性名称:
        /// Resource_ResourceId
        /// </summary>
        public const string P_Resource_ResourceId = "Resource_ResourceId";
        /// <summary>
        /// 元数据名称
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Tpl.TemplateQuery";

        /// <summary>
        /// TemplateQuery
        /// </summary>
        public TemplateQuery(string typeName)
            : base(typeName)
        {
        }

        /// <summary>
        /// TemplateQuery
        /// </summary>
        public TemplateQuery() 
            : base(METADATA_NAME)
        {
        }

        #region Serializable
        /// <summary>
        /// TemplateQuery
        /// </summary>
        protected TemplateQuery(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        /// <summary>
        /// 实体主键
        /// </summary>
        public LongKey EntityKey
        {
            // A fresh LongKey is built on every read, so a key taken earlier does not change when
            // TemplateId is set later.
            get
            {
                // The key's type comes from GetTypeName rather than from the METADATA_NAME
                // constant, so it follows whatever the base reports for this instance.
                LongKey entityKey = new LongKey(this.GetTypeName());
                // TemplateId is the only value copied into the key; none of the other properties
                // takes part in the entity's identity.
                entityKey.Value = this.TemplateId;
                // Callers get a new object each time, so comparing keys by reference does not tell
                // whether they name the same template.
                return entityKey;
            }
        }

        /// <summary>
        /// TemplateId
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public long TemplateId
        {
            get
            {
                // The value lives in the base store under the P_TemplateId name, and that constant
                // is the only link between this property and the stored value.
                return this.GetLong(P_TemplateId);
            }
            set
            {
                // Writes under the same name the getter reads, so a set followed by a get returns
                // the value the base holds.
                this.SetLong(P_TemplateId, value);
            }
        }

        /// <summary>
        /// TemplateName
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public string TemplateName
        {
            get
            {
                // String values go through GetString and SetString, and the base decides what an
                // unset name yields.
                return this.GetString(P_TemplateName);
            }
            set
            {
                // No trimming, length check or null check is done before the base stores the
                // value.
                this.SetString(P_TemplateName, value);
            }
        }

        /// <summary>
        /// IsBuildIn
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public bool IsBuildIn
        {
            get
            {
                // The constant's text must match the stored property name character for character,
                // so the property and its constant are renamed together or not at all.
                return this.GetBoolean(P_IsBuildIn);
            }
            set
            {
                this.SetBoolean(P_IsBuildIn, value);
            }
        }

        /// <summary>
        /// LastModifyTime
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public DateTime LastModifyTime
        {
            get
            {
                // The value is stored and returned as a DateTime through the base's date
                // accessors, and this class performs no time-zone conversion.
                return this.GetDateTime(P_LastModifyTime);
            }
            set
            {
                this.SetDateTime(P_LastModifyTime, value);
            }
        }

        /// <summary>
        /// FullCode
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public string FullCode
        {
            get
            {
                // FullCode is stored separately from Code, and nothing here derives one from the
                // other, so callers set each one themselves.
                return this.GetString(P_FullCode);
            }
            set
            {
                this.SetString(P_FullCode, value);
            }
        }

        /// <summary>
        /// Code
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public string Code
        {
            get
            {
                // Code is read under its own name and is not combined with ModuleCode or FullCode
                // in this class.
                return this.GetString(P_Code);
            }
            set
            {
                this.SetString(P_Code, value);
            }
        }

        /// <summary>
        /// ModuleCode
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public string ModuleCode
        {
            get
            {
                // ModuleCode is an independent string, and no rule here ties it to Code or
                // FullCode.
                return this.GetString(P_ModuleCode);
            }
            set
            {
                this.SetString(P_ModuleCode, value);
            }
        }

        /// <summary>
        /// IsAll
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public bool IsAll
        {
            get
            {
                // IsAll is a plain boolean read with GetBoolean; this class attaches no meaning to
                // it and sets no default.
                return this.GetBoolean(P_IsAll);
            }
            set
            {
                this.SetBoolean(P_IsAll, value);
            }
        }

        /// <summary>
        /// Status
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public long Status
        {
            get
            {
                // Status is held as a long, not an enum, so the setter accepts any long value
                // without a range check.
                return this.GetLong(P_Status);
            }
            set
            {
                this.SetLong(P_Status, value);
            }
        }

        /// <summary>
        /// Inherit
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public bool Inherit
        {
            get
            {
                // Inherit is read as a boolean through the same base accessor used for IsAll and
                // Suspend.
                return this.GetBoolean(P_Inherit);
            }
            set
            {
                this.SetBoolean(P_Inherit, value);
            }
        }

        /// <summary>
        /// Suspend
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public bool Suspend
        {
            get
            {
                // Suspend is stored independently of Status, and nothing here keeps the two
                // consistent.
                return this.GetBoolean(P_Suspend);
            }
            set
            {
                this.SetBoolean(P_Suspend, value);
            }
        }

        /// <summary>
        /// InstanceSelectable
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public int InstanceSelectable
        {
            get
            {
                // The three Selectable properties are ints read with GetInteger, not booleans, so
                // values other than zero and one can be stored.
                return this.GetInteger(P_InstanceSelectable);
            }
            set
            {
                // The setter forwards any int to SetInteger without checking its range.
                this.SetInteger(P_InstanceSelectable, value);
            }
        }

        /// <summary>
        /// ColumnsSelectable
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public int ColumnsSelectable
        {
            get
            {
                // ColumnsSelectable follows the same int pattern, stored under its own name.
                return this.GetInteger(P_ColumnsSelectable);
            }
            set
            {
                this.SetInteger(P_ColumnsSelectable, value);
            }
        }

        /// <summary>
        /// ConditionSelectable
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public int ConditionSelectable
        {
            get
            {
                // ConditionSelectable also uses the int accessors, so its type has to stay in line
                // with the other two Selectable fields.
                return this.GetInteger(P_ConditionSelectable);
            }
            set
            {
                this.SetInteger(P_ConditionSelectable, value);
            }
        }

        /// <summary>
        /// Resource_Name
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public string Resource_Name
        {
            get
            {
                // Each Resource_ property is stored under its own flat name on this entity rather
                // than on a nested object, so each one is read and written independently.
                return this.GetString(P_Resource_Name);
            }
            set
            {
                this.SetString(P_Resource_Name, value);
            }
        }

        /// <summary>
        /// Resource_AdapterType
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public string Resource_AdapterType
        {
            get
            {
                // The adapter type is kept as a string, and this class does not parse or validate
                // it.
                return this.GetString(P_Resource_AdapterType);
            }
            set
            {
                this.SetString(P_Resource_AdapterType, value);
            }
        }

        /// <summary>
        /// Resource_AdapterName
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public string Resource_AdapterName
        {
            get
            {
                // The adapter name is stored apart from the adapter type, and setting one leaves
                // the other unchanged.
                return this.GetString(P_Resource_AdapterName);
            }
            set
            {
                this.SetString(P_Resource_AdapterName, value);
            }
        }

        /// <summary>
        /// Resource_ResourceId
        ///(1:1) readonly:False autoincrement:False
        /// </summary>
        public long Resource_ResourceId
        {
            get
            {
                // Resource_ResourceId is a long like TemplateId, but EntityKey ignores it.
                return this.GetLong(P_Resource_ResourceId);
            }
            set
            {
                // Writes through SetLong under P_Resource_ResourceId; no link to any resource is
                // checked here.
                this.SetLong(P_Resource_ResourceId, value);
            }
        }
    }
}
