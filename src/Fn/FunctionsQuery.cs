/*
 * Defines a serializable flat record for function query results. It holds the function's own
 * values plus resource, label and group details as plain ids, names and codes rather than as
 * related entities. Every property reads and writes the base entity's storage by its P_ key
 * through typed get and set calls, and EntityKey builds an identity from FunctionId on demand.
 * Keys such as Label_LabelId or FnGroup_Name are the names under which the values are stored, so
 * whatever fills this record must use the same strings.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Org.Entities.Query;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Query;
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
		/// 查询实体类
		/// 
		/// </summary>
        [Serializable]
		[GeneratedAttribute()]
        [VersionAttribute("1.0.0.0")]
        [BusinessAttribute("VALRELIO.Auth.Biz.Fn.FunctionsQuery", MetadataRuntimeType.BusinessEntity)]
        public class FunctionsQuery : SimpleEntity
        {
            /// <summary>
            /// Must stay equal to the BusinessAttribute name and the parameterless constructor's
            /// literal, which are independent copies of the same text.
            /// </summary>
            public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.FunctionsQuery";

            #region 构造方法

            /// <summary>
            /// Lets callers pass a different type name to the base than the metadata name used by
            /// the parameterless form.
            /// </summary>
            public FunctionsQuery(string typeName)
                : base(typeName)
            {
            }

            public FunctionsQuery()
                : base("VALRELIO.Auth.Biz.Fn.FunctionsQuery")
            {
            }

            /// <summary>
            /// The runtime calls this deserialization constructor when restoring a [Serializable]
            /// instance. It forwards the serialized data to the base unchanged.
            /// </summary>
            protected FunctionsQuery(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            {
            }

            #endregion
			
			#region 主键

            /// <summary>
            /// The key is recomputed from FunctionId on each read rather than stored. A key taken
            /// before FunctionId changes keeps the old value, and the next read reflects the new
            /// one.
            /// </summary>
            public LongKey EntityKey
            {
                get
                {
                    LongKey key = new LongKey(this.GetTypeName());
                    key.Value = this.FunctionId;
                    return key;
                }
            }

            #endregion

            #region 属性

            #region 功能ID(FunctionId方法)
            /// <summary>
            /// Uses the same key string as Functions.P_FunctionId. Both types therefore store the
            /// id under the name FunctionId.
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
            #region 资源ID(ResourceId方法)
            /// <summary>
            /// ResourceId holds only the resource's numeric id. This record gives no access to a
            /// resource entity, unlike Functions.Resource.
            /// </summary>
            public const string P_ResourceId = "ResourceId";
            /// <summary>
            /// 资源ID属性名
            /// 
            /// </summary>
            public long ResourceId
            {
                get
                {
                    return this.GetLong(P_ResourceId);
                }
                set
                {
               		this.SetLong(P_ResourceId, value);
               	}
            }
            #endregion
            #region 资源名称(ResourceName方法)
            public const string P_ResourceName = "ResourceName";
            /// <summary>
            /// 资源名称属性名
            /// 
            /// </summary>
            public string ResourceName
            {
                get
                {
                    return this.GetString(P_ResourceName);
                }
                set
                {
               		this.SetString(P_ResourceName, value);
               	}
            }
            #endregion
            #region 适配器类型(ResourceAdapterType方法)
            /// <summary>
            /// ResourceAdapterType and ResourceAdapterName are free-form strings. Nothing here
            /// checks them against any list of adapters.
            /// </summary>
            public const string P_ResourceAdapterType = "ResourceAdapterType";
            /// <summary>
            /// 适配器类型属性名
            /// 
            /// </summary>
            public string ResourceAdapterType
            {
                get
                {
                    return this.GetString(P_ResourceAdapterType);
                }
                set
                {
               		this.SetString(P_ResourceAdapterType, value);
               	}
            }
            #endregion
            #region 适配器名称(ResourceAdapterName方法)
            public const string P_ResourceAdapterName = "ResourceAdapterName";
            /// <summary>
            /// 适配器名称属性名
            /// 
            /// </summary>
            public string ResourceAdapterName
            {
                get
                {
                    return this.GetString(P_ResourceAdapterName);
                }
                set
                {
               		this.SetString(P_ResourceAdapterName, value);
               	}
            }
            #endregion
            #region 是否为内置数据源(ResourceIsBuildin方法)
            /// <summary>
            /// This flag is stored under its own key, separate from the function's IsBuildIn above.
            /// Setting one does not change the other.
            /// </summary>
            public const string P_ResourceIsBuildin = "ResourceIsBuildin";
            /// <summary>
            /// 是否为内置数据源属性名
            /// 
            /// </summary>
            public bool ResourceIsBuildin
            {
                get
                {
                    return this.GetBoolean(P_ResourceIsBuildin);
                }
                set
                {
               		this.SetBoolean(P_ResourceIsBuildin, value);
               	}
            }
            #endregion
            #region 最后修改时间(LastModifyTime方法)
            /// <summary>
            /// Passed through GetDateTime and SetDateTime with no conversion in this class, so Kind
            /// and time zone stay as supplied.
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
            #region 标签(Label_LabelId方法)
            /// <summary>
            /// Label_LabelId and Label_LabelName carry a label's id and name as two unrelated
            /// values. Setting one does not update the other, so callers must fill both
            /// consistently.
            /// </summary>
            public const string P_Label_LabelId = "Label_LabelId";
            /// <summary>
            /// 标签属性名
            /// 
            /// </summary>
            public long Label_LabelId
            {
                get
                {
                    return this.GetLong(P_Label_LabelId);
                }
                set
                {
               		this.SetLong(P_Label_LabelId, value);
               	}
            }
            #endregion
            #region 标签(Label_LabelName方法)
            public const string P_Label_LabelName = "Label_LabelName";
            /// <summary>
            /// 标签属性名
            /// 
            /// </summary>
            public string Label_LabelName
            {
                get
                {
                    return this.GetString(P_Label_LabelName);
                }
                set
                {
               		this.SetString(P_Label_LabelName, value);
               	}
            }
            #endregion
            #region 功能组(FnGroup方法)
            /// <summary>
            /// The key string is FnGroup, the same as in Functions, but here it holds a long id
            /// rather than an entity. The two types keep different kinds of value under this name.
            /// </summary>
            public const string P_FnGroup = "FnGroup";
            /// <summary>
            /// 功能组属性名
            /// 
            /// </summary>
            public long FnGroup
            {
                get
                {
                    return this.GetLong(P_FnGroup);
                }
                set
                {
               		this.SetLong(P_FnGroup, value);
               	}
            }
            #endregion
            #region 功能组(FnGroup_Name方法)
            /// <summary>
            /// FnGroup_Name and FnGroup_Code describe the same group as the FnGroup id. Keeping the
            /// three consistent is up to whoever fills the record, since no property here derives
            /// one from another.
            /// </summary>
            public const string P_FnGroup_Name = "FnGroup_Name";
            /// <summary>
            /// 功能组属性名
            /// 
            /// </summary>
            public string FnGroup_Name
            {
                get
                {
                    return this.GetString(P_FnGroup_Name);
                }
                set
                {
               		this.SetString(P_FnGroup_Name, value);
               	}
            }
            #endregion
            #region 功能组(FnGroup_Code方法)
            public const string P_FnGroup_Code = "FnGroup_Code";
            /// <summary>
            /// 功能组属性名
            /// 
            /// </summary>
            public string FnGroup_Code
            {
                get
                {
                    return this.GetString(P_FnGroup_Code);
                }
                set
                {
               		this.SetString(P_FnGroup_Code, value);
               	}
            }
            #endregion
            #endregion
		
        }
    }
}
#endregion
