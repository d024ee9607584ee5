/*
 * Extends the rule-detail entity so that each detail can point to the ResourceRule it belongs to
 * through a many-to-one ResRule reference. The identity value is the ID member inherited from
 * RuleDetails. EntityKey wraps that value with the type name and builds a fresh key on each read.
 */
using System;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Extensions.Expands;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.Common.Dependency;
using VALRELIO.Runtime.Service;
using VALRELIO.Runtime.Common;
using VALRELIO.Runtime.DataObject.P.Input;
using VALRELIO.Runtime.DataObject.P.Output;
using VALRELIO.Org.Entities;
using VALRELIO.Auth.Biz.Entities;

namespace VALRELIO.Auth.Biz.Res.Per.Entities
{
	[Serializable]
	[Version("1.0.0.0")]
	[Business("VALRELIO.Auth.Biz.Res.Per.ResRuleDetails", MetadataRuntimeType.CLR)]
	[Generated()]
	public class ResRuleDetails : VALRELIO.Auth.Biz.Entities.RuleDetails
	{
		public ResRuleDetails(string typeName)
		:
		base(typeName)
		{}

		public ResRuleDetails():
		base("VALRELIO.Auth.Biz.Res.Per.ResRuleDetails")
		{}

		protected ResRuleDetails(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			get
			{
				return new VALRELIO.Runtime.DataObject.Entity.LongKey(GetTypeName()) { Value = this.ID };
			}
		}

		public const string P_ResRule = "ResRule";
		/// <summary>
		/// 授权规则 [many2one]
		/// </summary>
		public ResourceRule ResRule {
			get {
				// Here the ResRule slot holds an entity, read through GetEntity and cast to
				// ResourceRule. ResourceRule stores a string under the same key text, but each
				// entity instance has its own slots.
				return (ResourceRule)this.GetEntity(P_ResRule);
			}
			set {
				this.SetEntity(P_ResRule, value);
			}
		}
		#region IBaseEntity Members


		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Per.ResRuleDetails";
		#endregion
	}

}
