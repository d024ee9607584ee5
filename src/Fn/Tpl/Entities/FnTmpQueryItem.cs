/*
 * Declares FnTmpQueryItem, a struct-type metadata item derived from SimpleEntity rather than
 * BaseEntity, so it has no EntityKey. It holds an id, name, type and full code, two boolean flags
 * named leaf and checkable, an integer subtype and a list of TreeNodeProperty values. Each value
 * is kept in the property bag under the name in its P_ constant.
 */
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;



namespace VALRELIO.Auth.Biz.Fn.Tpl.Entities{
		
		[Serializable]
		[VALRELIO.Runtime.Core.Loaders.BusinessAttribute(FnTmpQueryItem.METADATA_NAME, VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Struct)]
		[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
		[GeneratedAttribute()]
		public class FnTmpQueryItem : VALRELIO.Runtime.DataObject.Entity.SimpleEntity
		{        
		        /// <summary>
		        /// The key names copy the property names exactly, including lower case, so data
		        /// bound to this item must use these same spellings.
		        /// </summary>
		        public const string P_id = "id";
		        public const string P_name = "name";
		        public const string P_type = "type";
		        public const string P_FullCode = "FullCode";
		        public const string P_leaf = "leaf";
		        public const string P_checkable = "checkable";
		        public const string P_subtype = "subtype";
		        public const string P_Property = "Property";
        		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Tpl.FnTmpQueryItem";
			public FnTmpQueryItem(string typeName) 
				: 
						base(typeName)
			{
			}
			
			public FnTmpQueryItem() 
				: 
						base("VALRELIO.Auth.Biz.Fn.Tpl.FnTmpQueryItem")
			{
			}
			
			protected FnTmpQueryItem(SerializationInfo info, StreamingContext context)
            	: base(info, context) { }
			
			
     		public long id
     		{
          		get { return this.GetLong(P_id); }
          		set { this.SetLong(P_id, value); }
          	}
          	
     		public string name
     		{
          		get { return this.GetString(P_name); }
          		set { this.SetString(P_name, value); }
          	}
          	
     		public string type
     		{
          		get { return this.GetString(P_type); }
          		set { this.SetString(P_type, value); }
          	}
          	
     		public string FullCode
     		{
          		get { return this.GetString(P_FullCode); }
          		set { this.SetString(P_FullCode, value); }
          	}
          	
     		public bool leaf
     		{
          		get { return this.GetBoolean(P_leaf); }
          		set { this.SetBoolean(P_leaf, value); }
          	}
          	
     		public bool checkable
     		{
          		get { return this.GetBoolean(P_checkable); }
          		set { this.SetBoolean(P_checkable, value); }
          	}
          	
     		public int subtype
     		{
          		get { return this.GetInteger(P_subtype); }
          		set { this.SetInteger(P_subtype, value); }
          	}
          	
     		/// <summary>
     		/// Get-only: callers add or remove TreeNodeProperty items in the list the base returns
     		/// instead of assigning a new list. The cast assumes the stored list implements IList
     		/// of TreeNodeProperty.
     		/// </summary>
     		public System.Collections.Generic.IList<TreeNodeProperty> Property
     		{
          		get { return (System.Collections.Generic.IList<TreeNodeProperty>)base.GetList(P_Property); }
          	}
		}
	
}
