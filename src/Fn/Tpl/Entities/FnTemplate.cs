/*
 * Defines two persistable entities: FnTemplate, keyed by a long Id, and FnTemplateRel, keyed by a
 * long ID. FnTemplate holds name, code, module code and full code strings and a reference to one
 * FnTemplateRel. Both keep every value in the BaseEntity property bag under the name held in the
 * matching P_ constant. Both build EntityKey on demand from their type name and key field.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;



namespace VALRELIO.Auth.Biz.Fn.Tpl.Entities{
		
		[GeneratedAttribute()]
		[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
		[Serializable]
		[BusinessAttribute(FnTemplate.METADATA_NAME, VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Class)]
		public class FnTemplate : VALRELIO.Runtime.DataObject.Entity.BaseEntity
		{        
		        /// <summary>
		        /// Property-bag key names. Renaming one makes the property read and write a
		        /// different slot. FnTemplateService deletes by the literal "Id", which must keep
		        /// matching P_Id.
		        /// </summary>
		        public const string P_Id = "Id";
		        public const string P_Name = "Name";
		        public const string P_Code = "Code";
		        public const string P_ModuleCode = "ModuleCode";
		        public const string P_FullCode = "FullCode";
		        public const string P_FnTemplateRel = "FnTemplateRel";
        		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Tpl.FnTemplate";
			public FnTemplate(string typeName) 
				: 
						base(typeName)
			{
			}
			
			/// <summary>
			/// Fixes the type name to the METADATA_NAME string. The string overload lets a subtype
			/// register under its own name.
			/// </summary>
			public FnTemplate() 
				: 
						base("VALRELIO.Auth.Biz.Fn.Tpl.FnTemplate")
			{
			}
			
			protected FnTemplate(SerializationInfo info, StreamingContext context)
            	: base(info, context) { }
			
			/// <summary>
			/// Returns a new LongKey on each read, so editing it never changes Id. With Id 42, the
			/// key holds this entity's type name and the value 42.
			/// </summary>
			public LongKey EntityKey
			{
				 get { 
				 var key = new LongKey(this.GetTypeName());
				 key.Value = this.Id;
				 return key; 
				 
				 }
			}
			
     		public long Id
     		{
          		get { return this.GetLong(P_Id); }
          		set { this.SetLong(P_Id, value); }
          	}
          	
     		public string Name
     		{
          		get { return this.GetString(P_Name); }
          		set { this.SetString(P_Name, value); }
          	}
          	
     		public string Code
     		{
          		get { return this.GetString(P_Code); }
          		set { this.SetString(P_Code, value); }
          	}
          	
     		public string ModuleCode
     		{
          		get { return this.GetString(P_ModuleCode); }
          		set { this.SetString(P_ModuleCode, value); }
          	}
          	
     		public string FullCode
     		{
          		get { return this.GetString(P_FullCode); }
          		set { this.SetString(P_FullCode, value); }
          	}
          	
     		public FnTemplateRel FnTemplateRel
     		{
          		// Casts whatever is stored under P_FnTemplateRel. Only a FnTemplateRel or null
          		// reads back without an InvalidCastException.
          		get { return (FnTemplateRel)this.GetEntity(P_FnTemplateRel); }
          		set { this.SetEntity<FnTemplateRel>(P_FnTemplateRel, value); }
          	}
		}
	
}
namespace VALRELIO.Auth.Biz.Fn.Tpl.Entities{
		
		[GeneratedAttribute()]
		[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
		[Serializable]
		[BusinessAttribute(FnTemplateRel.METADATA_NAME, VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Class)]
		public class FnTemplateRel : VALRELIO.Runtime.DataObject.Entity.BaseEntity
		{        
		        /// <summary>
		        /// Upper-case "ID", unlike FnTemplate's "Id", so conditions on this entity must use
		        /// P_ID.
		        /// </summary>
		        public const string P_ID = "ID";
        		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Tpl.FnTemplateRel";
			public FnTemplateRel(string typeName) 
				: 
						base(typeName)
			{
			}
			
			public FnTemplateRel() 
				: 
						base("VALRELIO.Auth.Biz.Fn.Tpl.FnTemplateRel")
			{
			}
			
			protected FnTemplateRel(SerializationInfo info, StreamingContext context)
            	: base(info, context) { }
			
			public LongKey EntityKey
			{
				 get { 
				 var key = new LongKey(this.GetTypeName());
				 key.Value = this.ID;
				 return key; 
				 
				 }
			}
			
     		public long ID
     		{
          		get { return this.GetLong(P_ID); }
          		set { this.SetLong(P_ID, value); }
          	}
		}
	
}
