/*
 * Defines the serializable business entity for a function record. It holds scalar values such as
 * the id, names, codes, flags and a modification time, along with references to related entities
 * for a resource, a group, a label, a template relation and a view template. Scalar properties go
 * through the base class's typed get and set calls keyed by the P_ constants, and related entities
 * go through GetEntity and SetEntity, so the class itself keeps no fields. EntityKey derives
 * identity from FunctionId on every read, so FunctionId should be set before a key is taken.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Org.Entities.Query;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Query;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
#region ModuleImports
#endregion
#region FileReferences
#endregion
#region Generated Code 
namespace VALRELIO.Auth.Biz.Fn
{
	namespace Entities 
  {
		/// <summary>
		/// 功能实体类
		/// 
		/// </summary>
        [Serializable]
		[GeneratedAttribute()]
        [VersionAttribute("1.0.0.0")]
        [BusinessAttribute("VALRELIO.Auth.Biz.Fn.Functions", MetadataRuntimeType.BusinessEntity)]
        public class Functions : BaseEntity
        {
            /// <summary>
            /// Kept equal to the BusinessAttribute name and to the literal the parameterless
            /// constructor passes. These are separate copies, so renaming the entity means changing
            /// all three.
            /// </summary>
            public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Functions";

            #region 构造方法

            public Functions(string typeName)
                : base(typeName)
            {
            }

            /// <summary>
            /// Passes the metadata name to the base as the type name, so callers need not supply
            /// one.
            /// </summary>
            public Functions()
                : base("VALRELIO.Auth.Biz.Fn.Functions")
            {
            }

            /// <summary>
            /// The runtime calls this deserialization constructor when restoring a [Serializable]
            /// instance. It only forwards the serialized data to the base.
            /// </summary>
            protected Functions(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            {
            }

            #endregion
			
			#region 主键

            /// <summary>
            /// The key is not cached; a new LongKey is built on every read from the current
            /// FunctionId. Two reads give separate objects with the same values, and a key taken
            /// earlier is not updated when FunctionId changes later.
            /// </summary>
            public LongKey EntityKey
            {
                get
                {
                    // The key is labelled with GetTypeName. Two entities with the same FunctionId
                    // but different type names therefore produce keys that differ in their type
                    // name.
                    LongKey key = new LongKey(this.GetTypeName());
                    key.Value = this.FunctionId;
                    return key;
                }
            }

            #endregion

            #region 属性

            #region 功能ID(FunctionId方法)
            /// <summary>
            /// GetLong and SetLong reach the same stored value only because both use this one
            /// constant. Editing the string moves both accessors to a new slot together.
            /// </summary>
            public const string P_FunctionId = "FunctionId";
            /// <summary>
            /// 功能ID属性名
            /// 
            /// </summary>
            public long FunctionId
            {
                get
                {
                    return this.GetLong(P_FunctionId);
                }
                set
                {
               		this.SetLong(P_FunctionId, value);
               	}
            }
            #endregion
            #region 功能名称(DisplayName方法)
            public const string P_DisplayName = "DisplayName";
            /// <summary>
            /// 功能名称属性名
            /// 
            /// </summary>
            public string DisplayName
            {
                get
                {
                    return this.GetString(P_DisplayName);
                }
                set
                {
               		this.SetString(P_DisplayName, value);
               	}
            }
            #endregion
            #region 模块代码(ModuleCode方法)
            public const string P_ModuleCode = "ModuleCode";
            /// <summary>
            /// 模块代码属性名
            /// 
            /// </summary>
            public string ModuleCode
            {
                get
                {
                    return this.GetString(P_ModuleCode);
                }
                set
                {
               		this.SetString(P_ModuleCode, value);
               	}
            }
            #endregion
            #region 功能完整代码(FullCode方法)
            public const string P_FullCode = "FullCode";
            /// <summary>
            /// 功能完整代码属性名
            /// 
            /// </summary>
            public string FullCode
            {
                get
                {
                    return this.GetString(P_FullCode);
                }
                set
                {
               		this.SetString(P_FullCode, value);
               	}
            }
            #endregion
            #region 是否内置(IsBuildIn方法)
            public const string P_IsBuildIn = "IsBuildIn";
            /// <summary>
            /// 是否内置属性名
            /// 
            /// </summary>
            public bool IsBuildIn
            {
                get
                {
                    return this.GetBoolean(P_IsBuildIn);
                }
                set
                {
               		this.SetBoolean(P_IsBuildIn, value);
               	}
            }
            #endregion
            #region 最后修改时间(LastModifyTime方法)
            /// <summary>
            /// This class does no conversion on the way in or out, so the DateTime's Kind and time
            /// zone are whatever the caller supplied.
            /// </summary>
            public const string P_LastModifyTime = "LastModifyTime";
            /// <summary>
            /// 最后修改时间属性名
            /// 
            /// </summary>
            public System.DateTime LastModifyTime
            {
                get
                {
                    return this.GetDateTime(P_LastModifyTime);
                }
                set
                {
               		this.SetDateTime(P_LastModifyTime, value);
               	}
            }
            #endregion
            #region 是否支持实例选择(InstanceSelectable方法)
            /// <summary>
            /// InstanceSelectable, ColumnsSelectable and ConditionSelectable are ints rather than
            /// bools, and no range is enforced here. Any integer passed in reaches SetInteger
            /// unchanged.
            /// </summary>
            public const string P_InstanceSelectable = "InstanceSelectable";
            /// <summary>
            /// 是否支持实例选择属性名
            /// 
            /// </summary>
            public int InstanceSelectable
            {
                get
                {
                    return this.GetInteger(P_InstanceSelectable);
                }
                set
                {
               		this.SetInteger(P_InstanceSelectable, value);
               	}
            }
            #endregion
            #region 是否支持栏位选择(ColumnsSelectable方法)
            public const string P_ColumnsSelectable = "ColumnsSelectable";
            /// <summary>
            /// 是否支持栏位选择属性名
            /// 
            /// </summary>
            public int ColumnsSelectable
            {
                get
                {
                    return this.GetInteger(P_ColumnsSelectable);
                }
                set
                {
               		this.SetInteger(P_ColumnsSelectable, value);
               	}
            }
            #endregion
            #region 是否支持条件选择(ConditionSelectable方法)
            public const string P_ConditionSelectable = "ConditionSelectable";
            /// <summary>
            /// 是否支持条件选择属性名
            /// 
            /// </summary>
            public int ConditionSelectable
            {
                get
                {
                    return this.GetInteger(P_ConditionSelectable);
                }
                set
                {
               		this.SetInteger(P_ConditionSelectable, value);
               	}
            }
            #endregion
            #region 资源(Resource方法)
            /// <summary>
            /// Related entities use GetEntity and SetEntity rather than the typed scalar helpers.
            /// FunctionsQuery instead carries resource, label and group details as flat ids, names
            /// and codes.
            /// </summary>
            public const string P_Resource = "Resource";
            public VALRELIO.Auth.Biz.Res.Entities.DataResource Resource
            {
                get
                {
                    // The cast requires the stored object to be a DataResource or a type derived
                    // from it. A null passes through as null, and anything else makes the getter
                    // throw InvalidCastException.
                    return (VALRELIO.Auth.Biz.Res.Entities.DataResource)this.GetEntity(P_Resource);
                }
                set
                {
               		// The generic argument names the same type that the getter casts to. Keep the
               		// two in step if the property's type is ever changed.
               		this.SetEntity<VALRELIO.Auth.Biz.Res.Entities.DataResource>(P_Resource, value);
               	}
            }
            #endregion
            #region 功能组(FnGroup方法)
            /// <summary>
            /// The property and its type share the name FnGroup. C# resolves the cast and the
            /// generic argument below to the type, so no qualification is needed inside these
            /// accessors.
            /// </summary>
            public const string P_FnGroup = "FnGroup";
            public FnGroup FnGroup
            {
                get
                {
                    return (FnGroup)this.GetEntity(P_FnGroup);
                }
                set
                {
               		this.SetEntity<FnGroup>(P_FnGroup, value);
               	}
            }
            #endregion
            #region 标签(Label方法)
            public const string P_Label = "Label";
            public VALRELIO.Auth.Biz.Entities.Label Label
            {
                get
                {
                    return (VALRELIO.Auth.Biz.Entities.Label)this.GetEntity(P_Label);
                }
                set
                {
               		this.SetEntity<VALRELIO.Auth.Biz.Entities.Label>(P_Label, value);
               	}
            }
            #endregion
            #region 功能模板(FnTemplateRel方法)
            /// <summary>
            /// This relation entity comes from the Fn.Tpl namespace. It is distinct from the
            /// Template property further down, whose type comes from Res.Tpl.
            /// </summary>
            public const string P_FnTemplateRel = "FnTemplateRel";
            public VALRELIO.Auth.Biz.Fn.Tpl.Entities.FnTemplateRel FnTemplateRel
            {
                get
                {
                    return (VALRELIO.Auth.Biz.Fn.Tpl.Entities.FnTemplateRel)this.GetEntity(P_FnTemplateRel);
                }
                set
                {
               		this.SetEntity<VALRELIO.Auth.Biz.Fn.Tpl.Entities.FnTemplateRel>(P_FnTemplateRel, value);
               	}
            }
            #endregion
            #region 指标的属性名称(ImageProperty方法)
            /// <summary>
            /// ImageProperty and ImageTypeName are plain strings. This class does not check that
            /// they name a real property or type.
            /// </summary>
            public const string P_ImageProperty = "ImageProperty";
            /// <summary>
            /// 指标的属性名称属性名
            /// 
            /// </summary>
            public string ImageProperty
            {
                get
                {
                    return this.GetString(P_ImageProperty);
                }
                set
                {
               		this.SetString(P_ImageProperty, value);
               	}
            }
            #endregion
            #region 指标类型全名(ImageTypeName方法)
            public const string P_ImageTypeName = "ImageTypeName";
            /// <summary>
            /// 指标类型全名属性名
            /// 
            /// </summary>
            public string ImageTypeName
            {
                get
                {
                    return this.GetString(P_ImageTypeName);
                }
                set
                {
               		this.SetString(P_ImageTypeName, value);
               	}
            }
            #endregion
            #region 视图(Template方法)
            public const string P_Template = "Template";
            public VALRELIO.Auth.Biz.Res.Tpl.Entities.Template Template
            {
                get
                {
                    return (VALRELIO.Auth.Biz.Res.Tpl.Entities.Template)this.GetEntity(P_Template);
                }
                set
                {
               		this.SetEntity<VALRELIO.Auth.Biz.Res.Tpl.Entities.Template>(P_Template, value);
               	}
            }
            #endregion
            #endregion

        }
    }
}
#endregion
