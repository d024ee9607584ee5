/*
 * Defines a serializable entity for one node of a function tree as shown for querying: a few
 * scalar values and a list of node properties. None of these values live in fields of this class.
 * Each property reads and writes the base entity's storage through typed get and set calls keyed
 * by its P_ constant. Code that addresses values by name should use those constants so that it
 * reaches the same slots.
 */
using System;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Org.Entities;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Org.Entities.Query;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Query;
using System.Collections.Generic;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
namespace VALRELIO.Auth.Biz.Fn.Entities
{
    
	/// <summary>
	/// 功能项实体类（框架）
	/// 
	/// </summary>
    [Serializable]
	[GeneratedAttribute()]
	[VersionAttribute("1.0.0.0")]
	[BusinessAttribute("VALRELIO.Auth.Biz.Fn.FuncQueryItem", MetadataRuntimeType.SimpleEntity)]
    public class FuncQueryItem : SimpleEntity
    {
        /// <summary>
        /// This matches the BusinessAttribute name and the literal in the parameterless
        /// constructor. They are three separate copies, so renaming the entity means changing all
        /// of them.
        /// </summary>
        public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.FuncQueryItem";

        #region 构造方法
        /// <summary>
        /// Passes a caller-chosen type name to the base instead of the fixed metadata name that the
        /// parameterless form uses.
        /// </summary>
        public FuncQueryItem(string typeName)
            : base(typeName)
        {
        }

        public FuncQueryItem()
            : base("VALRELIO.Auth.Biz.Fn.FuncQueryItem")
        {
        }

        /// <summary>
        /// The runtime calls this deserialization constructor when it restores a [Serializable]
        /// instance. It hands the serialized data to the base unchanged.
        /// </summary>
        protected FuncQueryItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

		#endregion
		
        #region 属性
        #region 功能项ID(id方法)
        /// <summary>
        /// The getter and setter both use this key. Changing the string changes which stored value
        /// the property reaches, and a value stored under the old key is no longer found through
        /// id.
        /// </summary>
        public const string P_id = "id";
        /// <summary>
        /// 功能项ID属性名
        /// 
        /// </summary>
        public long id
        {
            get
            {
                return this.GetLong(P_id);
            }
            set
            {
           		this.SetLong(P_id, value);
           	}
        }
        #endregion
        #region 功能项子类型(subtype方法)
        public const string P_subtype = "subtype";
        /// <summary>
        /// 功能项子类型属性名
        /// 
        /// </summary>
        public int subtype
        {
            get
            {
                return this.GetInteger(P_subtype);
            }
            set
            {
           		this.SetInteger(P_subtype, value);
           	}
        }
        #endregion
        #region 功能项名称(name方法)
        public const string P_name = "name";
        /// <summary>
        /// 功能项名称属性名
        /// 
        /// </summary>
        public string name
        {
            get
            {
                return this.GetString(P_name);
            }
            set
            {
           		this.SetString(P_name, value);
           	}
        }
        #endregion
        #region 功能项FullCode(FullCode方法)
        public const string P_FullCode = "FullCode";
        /// <summary>
        /// 功能项FullCode属性名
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
        #region 是否叶子节点(leaf方法)
        /// <summary>
        /// leaf, IsChecked and checkable are independent flags. Nothing in this class keeps them
        /// consistent with one another.
        /// </summary>
        public const string P_leaf = "leaf";
        /// <summary>
        /// 是否叶子节点属性名
        /// 
        /// </summary>
        public bool leaf
        {
            get
            {
                return this.GetBoolean(P_leaf);
            }
            set
            {
           		this.SetBoolean(P_leaf, value);
           	}
        }
        #endregion
        #region 是否选中(IsChecked方法)
        public const string P_IsChecked = "IsChecked";
        /// <summary>
        /// 是否选中属性名
        /// 
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return this.GetBoolean(P_IsChecked);
            }
            set
            {
           		this.SetBoolean(P_IsChecked, value);
           	}
        }
        #endregion
        #region 展现类型(type方法)
        /// <summary>
        /// type is a plain int with no range check here, so any value set is passed to SetInteger
        /// as given.
        /// </summary>
        public const string P_type = "type";
        /// <summary>
        /// 展现类型属性名
        /// 
        /// </summary>
        public int type
        {
            get
            {
                return this.GetInteger(P_type);
            }
            set
            {
           		this.SetInteger(P_type, value);
           	}
        }
        #endregion
        #region 是否可以勾选(checkable方法)
        public const string P_checkable = "checkable";
        /// <summary>
        /// 是否可以勾选属性名
        /// 
        /// </summary>
        public bool checkable
        {
            get
            {
                return this.GetBoolean(P_checkable);
            }
            set
            {
           		this.SetBoolean(P_checkable, value);
           	}
        }
        #endregion
        #region 可访问性(Property方法)
        /// <summary>
        /// Property has no setter, so callers can only work with the list object that the getter
        /// returns.
        /// </summary>
        public const string P_Property = "Property";
		public IList<Auth.Biz.Entities.TreeNodeProperty> Property
		{
			// Casts GetList's result to the list interface. A null result stays null through the
			// cast, and any object that does not implement the interface makes the getter throw
			// InvalidCastException.
			get { return (IList<VALRELIO.Auth.Biz.Entities.TreeNodeProperty>)GetList(P_Property);}
		}
        #endregion
        #endregion
    }
}
