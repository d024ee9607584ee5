/*
 * Links a primary full code and primary property to a dimension full code as one record. Values
 * are not kept in fields: each property hands its P_ key constant to the base class's typed getter
 * and setter. Because a property's getter and setter use the same constant, a property always
 * reads back the slot it wrote. Id supplies the record's identity, which EntityKey wraps together
 * with the entity's type name.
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

namespace VALRELIO.Auth.Biz.Res.Entities
{
	[Serializable]
	[Version("1.0.0.0")]
	[Business("VALRELIO.Auth.Biz.Res.ResDimRelations", MetadataRuntimeType.CLR)]
	[Generated()]
	public class ResDimRelations : VALRELIO.Runtime.DataObject.Entity.BaseEntity
	{
		public ResDimRelations(string typeName)
		:
		base(typeName)
		{}

		/// <summary>
		/// The parameterless form fixes the type name to the same text as METADATA_NAME. The string
		/// overload hands any other name to the base unchanged.
		/// </summary>
		public ResDimRelations():
		base("VALRELIO.Auth.Biz.Res.ResDimRelations")
		{}

		protected ResDimRelations(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		public VALRELIO.Runtime.DataObject.Entity.LongKey EntityKey
		{
			get
			{
				// A new LongKey is built from the current Id on every read. A key taken before Id
				// is assigned therefore does not follow later changes to Id, so read the key again
				// after Id changes.
				return new VALRELIO.Runtime.DataObject.Entity.LongKey(GetTypeName()) { Value = this.Id };
			}
		}

		public const string P_Id = "Id";
		/// <summary>
		/// Id [auto_increment]
		/// <para>Id</para>
		/// </summary>
		public long Id
		{
			get {
				return this.GetLong(P_Id);
			}
			set {
				this.SetLong(P_Id, value);
			}
		}

		/// <summary>
		/// 主键完整编码 [string]
		/// <para>-1表示全部</para>
		/// </summary>
		public String PrimaryFullCode {
			get {
				return this.GetString(P_PrimaryFullCode);
			}
			set {
				this.SetString(P_PrimaryFullCode, value);
			}
		}
		public const string P_PrimaryFullCode = "PrimaryFullCode";


		/// <summary>
		/// 主键属性 [string]
		/// <para>属性编码或属性名称（不推荐，会被弃用）</para>
		/// </summary>
		public String PrimaryProperty {
			get {
				return this.GetString(P_PrimaryProperty);
			}
			set {
				this.SetString(P_PrimaryProperty, value);
			}
		}
		public const string P_PrimaryProperty = "PrimaryProperty";


		/// <summary>
		/// 维度完整编码 [string]
		/// <para>-1表示全部</para>
		/// </summary>
		public String DimensionFullCode {
			get {
				return this.GetString(P_DimensionFullCode);
			}
			set {
				this.SetString(P_DimensionFullCode, value);
			}
		}
		public const string P_DimensionFullCode = "DimensionFullCode";


		#region IBaseEntity Members


		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.ResDimRelations";
		#endregion
	}

}
