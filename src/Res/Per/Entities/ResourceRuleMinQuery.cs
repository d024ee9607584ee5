/*
 * Carries a reduced form of a resource rule: its id, target object id and type, and resource kind
 * and code. It has none of the references, flags or child list that ResourceRule holds. It derives
 * from SimpleEntity rather than BaseEntity, yet still exposes an EntityKey built from
 * ResouceRuleId. Its P_ constants use the same key strings as the matching ResourceRule members,
 * so each value sits under the same name in both.
 */
using System;
using System.Text;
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
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;

namespace VALRELIO.Auth.Biz.Res.Per.Entities
{
	[Serializable]
	[Version("1.0.0.0")]
	[Business("VALRELIO.Auth.Biz.Res.Per.ResourceRuleMinQuery", MetadataRuntimeType.CLR)]
	[Generated()]
	public class ResourceRuleMinQuery : VALRELIO.Runtime.DataObject.Entity.SimpleEntity
	{
		public ResourceRuleMinQuery(string typeName)
		:
		base(typeName)
		{}

		/// <summary>
		/// The default type name equals METADATA_NAME. The string overload passes a caller-chosen
		/// name to the base.
		/// </summary>
		public ResourceRuleMinQuery():
		base("VALRELIO.Auth.Biz.Res.Per.ResourceRuleMinQuery")
		{}

		protected ResourceRuleMinQuery(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			get
			{
				// As in ResourceRule, the key wraps ResouceRuleId with the current type name and
				// is created anew on each read.
				return new VALRELIO.Runtime.DataObject.Entity.LongKey(GetTypeName()) { Value = this.ResouceRuleId };
			}
		}

		public const string P_ResouceRuleId = "ResouceRuleId";
		/// <summary>
		/// 权限ID [auto_increment]
		/// <para>权限Id</para>
		/// </summary>
		public long ResouceRuleId {
			get {
				return this.GetLong(P_ResouceRuleId);
			}
			set {
				this.SetLong(P_ResouceRuleId, value);
			}
		}
		public const string P_ObjectId = "ObjectId";
		/// <summary>
		/// 对象ID [int64]
		/// <para>未定义</para>
		/// </summary>
		public long ObjectId {
			get {
				return this.GetLong(P_ObjectId);
			}
			set {
				this.SetLong(P_ObjectId, value);
			}
		}
		public const string P_ObjectType = "ObjectType";
		/// <summary>
		/// 对象类型 [decimal]
		/// <para>未定义-1 User핲User, User해User +, User핲Group, User해Group, User핲Role, User해Role, Group핲User, Group핲Group, Group핲Group +, Group핲Role,-1, 2, -2, 3, -3, 7, -7, 4, 5, -5, 6,</para>
		/// </summary>
		public decimal ObjectType {
			get {
				return this.GetDecimal(P_ObjectType);
			}
			set {
				this.SetDecimal(P_ObjectType, value);
			}
		}
		public const string P_ResType = "ResType";
		/// <summary>
		/// 资源类型 [int32]
		/// <para>0:目录 1:数据资源</para>
		/// </summary>
		public int ResType {
			get {
				return this.GetInteger(P_ResType);
			}
			set {
				this.SetInteger(P_ResType, value);
			}
		}
		public const string P_ResFullCode = "ResFullCode";
		/// <summary>
		/// 资源编码 [string]
		/// <para>资源编码</para>
		/// </summary>
		public String ResFullCode {
			get {
				return this.GetString(P_ResFullCode);
			}
			set {
				this.SetString(P_ResFullCode, value);
			}
		}
		#region IBaseEntity Members


		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Per.ResourceRuleMinQuery";
		#endregion
	}

}
