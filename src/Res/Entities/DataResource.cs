/*
 * Holds the metadata model for data resources. AdapterTypeDef collects adapter and organisation
 * type-name constants. DataResource is a persistable entity keyed by a long ResourceId that
 * describes one resource, its adapter, selection settings and image fields. It also links to lists
 * of dimensions, resource rules, functions, templates and module relations. EntityDescript is a
 * struct-type item carrying a single type name. Every value lives in the base property bag under
 * the key named by its P_ constant, so renaming a constant moves the data to a different slot.
 */
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;



namespace VALRELIO.Auth.Biz.Res.Entities{
		
		/// <summary>
		///适配类型名称
		/// </summary>	   	
		public class AdapterTypeDef 
		{
				/// <summary>
				/// The three built-in adapter names start with "#", while OrgAdapter and
				/// EntityAdapter do not. Code that compares adapter names must match the exact
				/// spelling, including the prefix.
				/// </summary>
				public const string NumberAdapter ="#NumAdapter";
		        public const string DateTimeAdapter ="#DateTimeAdapter";
		        public const string BoolAdapter ="#BoolAdapter";
		        public const string OrgAdapter ="OrgAdapter";
				/// <summary>
				/// Each full code is its type name with "#" in front: DeptTypeName "Org.Dept" pairs
				/// with DeptFullCode "#Org.Dept", and the same holds for DeptUser and OrgUnit. A
				/// changed type name needs its full-code twin changed too.
				/// </summary>
				public const string DeptUserTypeName = "Org.DeptUser";
		        public const string DeptUserFullCode = "#Org.DeptUser";
		        public const string DeptTypeName = "Org.Dept";
		        public const string DeptFullCode = "#Org.Dept";
		        public const string OrgUnitTypeName = "Org.OrgUnit";
		        public const string OrgUnitFullCode = "#Org.OrgUnit";
		        public const string EntityAdapter ="EntityAdapter";
		}
}
namespace VALRELIO.Auth.Biz.Res.Entities{
		
		[GeneratedAttribute()]
		[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
		[Serializable]
		[BusinessAttribute(DataResource.METADATA_NAME, VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Class)]
		public class DataResource : VALRELIO.Runtime.DataObject.Entity.BaseEntity
		{        
		        public const string P_ResourceId = "ResourceId";
		        public const string P_Name = "Name";
		        public const string P_AdapterType = "AdapterType";
		        public const string P_AdapterName = "AdapterName";
		        public const string P_Descript = "Descript";
		        public const string P_IsBuildin = "IsBuildin";
		        public const string P_FullCode = "FullCode";
		        public const string P_LastModifyTime = "LastModifyTime";
		        public const string P_InstanceSelectable = "InstanceSelectable";
		        public const string P_ColumnsSelectable = "ColumnsSelectable";
		        public const string P_ConditionSelectable = "ConditionSelectable";
		        public const string P_ResourceType = "ResourceType";
		        public const string P_Dimensions = "Dimensions";
		        public const string P_ImageProperty = "ImageProperty";
		        public const string P_ImageType = "ImageType";
		        public const string P_ResourceRule = "ResourceRule";
		        public const string P_Functions = "Functions";
		        public const string P_Template = "Template";
		        public const string P_ResModuleRels = "ResModuleRels";
		        public const string P_ImageTarget = "ImageTarget";
        		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.DataResource";
			public DataResource(string typeName) 
				: 
						base(typeName)
			{
			}
			
			public DataResource() 
				: 
						base("VALRELIO.Auth.Biz.Res.DataResource")
			{
			}
			
			protected DataResource(SerializationInfo info, StreamingContext context)
            	: base(info, context) { }
			
			/// <summary>
			/// Built fresh on each read from the type name and ResourceId. A key taken before
			/// ResourceId is set keeps the value read at that moment and does not follow later
			/// changes.
			/// </summary>
			public LongKey EntityKey
			{
				 get { 
				 var key = new LongKey(this.GetTypeName());
				 key.Value = this.ResourceId;
				 return key; 
				 
				 }
			}
			
     		/// <summary>
     		/// Key field read by EntityKey; it is stored under "ResourceId", not "Id".
     		/// </summary>
     		public long ResourceId
     		{
          		get { return this.GetLong(P_ResourceId); }
          		set { this.SetLong(P_ResourceId, value); }
          	}
          	
     		public string Name
     		{
          		get { return this.GetString(P_Name); }
          		set { this.SetString(P_Name, value); }
          	}
          	
     		public string AdapterType
     		{
          		get { return this.GetString(P_AdapterType); }
          		set { this.SetString(P_AdapterType, value); }
          	}
          	
     		public string AdapterName
     		{
          		get { return this.GetString(P_AdapterName); }
          		set { this.SetString(P_AdapterName, value); }
          	}
          	
     		public string Descript
     		{
          		get { return this.GetString(P_Descript); }
          		set { this.SetString(P_Descript, value); }
          	}
          	
     		public bool IsBuildin
     		{
          		get { return this.GetBoolean(P_IsBuildin); }
          		set { this.SetBoolean(P_IsBuildin, value); }
          	}
          	
     		public string FullCode
     		{
          		get { return this.GetString(P_FullCode); }
          		set { this.SetString(P_FullCode, value); }
          	}
          	
     		/// <summary>
     		/// Nothing in this class updates it when other properties change, so callers must set
     		/// it themselves.
     		/// </summary>
     		public System.DateTime LastModifyTime
     		{
          		get { return this.GetDateTime(P_LastModifyTime); }
          		set { this.SetDateTime(P_LastModifyTime, value); }
          	}
          	
     		/// <summary>
     		/// These three selectable settings and ResourceType are int, not bool, and are read and
     		/// written only through GetInteger and SetInteger.
     		/// </summary>
     		public int InstanceSelectable
     		{
          		get { return this.GetInteger(P_InstanceSelectable); }
          		set { this.SetInteger(P_InstanceSelectable, value); }
          	}
          	
     		public int ColumnsSelectable
     		{
          		get { return this.GetInteger(P_ColumnsSelectable); }
          		set { this.SetInteger(P_ColumnsSelectable, value); }
          	}
          	
     		public int ConditionSelectable
     		{
          		get { return this.GetInteger(P_ConditionSelectable); }
          		set { this.SetInteger(P_ConditionSelectable, value); }
          	}
          	
     		public int ResourceType
     		{
          		get { return this.GetInteger(P_ResourceType); }
          		set { this.SetInteger(P_ResourceType, value); }
          	}
          	
     		/// <summary>
     		/// Every list property here is get-only: callers change the contents of the list held
     		/// in the bag rather than assign a new one. Dimensions casts the untyped GetList
     		/// result, whereas the other lists use the generic GetList overload.
     		/// </summary>
     		public System.Collections.Generic.IList<ResDimension> Dimensions
     		{
          		get { return (System.Collections.Generic.IList<ResDimension>)base.GetList(P_Dimensions); }
          	}
          	
     		public string ImageProperty
     		{
          		get { return this.GetString(P_ImageProperty); }
          		set { this.SetString(P_ImageProperty, value); }
          	}
          	
     		public string ImageType
     		{
          		get { return this.GetString(P_ImageType); }
          		set { this.SetString(P_ImageType, value); }
          	}
          	
     		/// <summary>
     		/// Typed lists of entities from the Res.Per, Fn and Res.Tpl namespaces. Each read
     		/// returns the list the base holds under the key, typed through GetList&lt;T&gt;.
     		/// </summary>
     		public System.Collections.Generic.IList<VALRELIO.Auth.Biz.Res.Per.Entities.ResourceRule> ResourceRule
     		{
          		get { return this.GetList<VALRELIO.Auth.Biz.Res.Per.Entities.ResourceRule>(P_ResourceRule); }
          	}
          	
     		public System.Collections.Generic.IList<VALRELIO.Auth.Biz.Fn.Entities.Functions> Functions
     		{
          		get { return this.GetList<VALRELIO.Auth.Biz.Fn.Entities.Functions>(P_Functions); }
          	}
          	
     		public System.Collections.Generic.IList<VALRELIO.Auth.Biz.Res.Tpl.Entities.Template> Template
     		{
          		get { return this.GetList<VALRELIO.Auth.Biz.Res.Tpl.Entities.Template>(P_Template); }
          	}
          	
     		public System.Collections.Generic.IList<ResModuleRel> ResModuleRels
     		{
          		get { return this.GetList<ResModuleRel>(P_ResModuleRels); }
          	}
          	
     		public string ImageTarget
     		{
          		get { return this.GetString(P_ImageTarget); }
          		set { this.SetString(P_ImageTarget, value); }
          	}
		}
	
}
namespace VALRELIO.Auth.Biz.Res.Entities{
		
		/// <summary>
		/// Registered as a Struct and derived from SimpleEntity, so unlike DataResource it has no
		/// EntityKey. TypeName is its only value.
		/// </summary>
		[Serializable]
		[VALRELIO.Runtime.Core.Loaders.BusinessAttribute(EntityDescript.METADATA_NAME, VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Struct)]
		[VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
		[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
		public class EntityDescript : VALRELIO.Runtime.DataObject.Entity.SimpleEntity
		{        
		        public const string P_TypeName = "TypeName";
        		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.EntityDescript";
			public EntityDescript(string typeName) 
				: 
						base(typeName)
			{
			}
			
			public EntityDescript() 
				: 
						base("VALRELIO.Auth.Biz.Res.EntityDescript")
			{
			}
			
			protected EntityDescript(SerializationInfo info, StreamingContext context)
            	: base(info, context) { }
			
			
     		public string TypeName
     		{
          		get { return this.GetString(P_TypeName); }
          		set { this.SetString(P_TypeName, value); }
          	}
		}
	
}
