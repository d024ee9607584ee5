/*
 * Declares ResDimension, a struct-type item that pairs a property name, PrimaryProperty, with a
 * target DataResource. DataResource.Dimensions holds these items, and each one points to a
 * DataResource, so resources can refer to other resources through their dimensions.
 */
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;



namespace VALRELIO.Auth.Biz.Res.Entities{
		
		[Serializable]
		[VALRELIO.Runtime.Core.Loaders.BusinessAttribute(ResDimension.METADATA_NAME, VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Struct)]
		[GeneratedAttribute()]
		[VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
		public class ResDimension : VALRELIO.Runtime.DataObject.Entity.SimpleEntity
		{        
		        public const string P_PrimaryProperty = "PrimaryProperty";
		        public const string P_TargetDimension = "TargetDimension";
        		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.ResDimension";
			public ResDimension(string typeName) 
				: 
						base(typeName)
			{
			}
			
			public ResDimension() 
				: 
						base("VALRELIO.Auth.Biz.Res.ResDimension")
			{
			}
			
			protected ResDimension(SerializationInfo info, StreamingContext context)
            	: base(info, context) { }
			
			
     		public string PrimaryProperty
     		{
          		get { return this.GetString(P_PrimaryProperty); }
          		set { this.SetString(P_PrimaryProperty, value); }
          	}
          	
     		public DataResource TargetDimension
     		{
          		// The cast accepts a stored DataResource or null. Any other entity stored under
          		// this key throws InvalidCastException on read.
          		get { return (DataResource)this.GetEntity(P_TargetDimension); }
          		set { this.SetEntity<DataResource>(P_TargetDimension, value); }
          	}
		}
	
}
