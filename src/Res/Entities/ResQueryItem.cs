/*
 * Describes one node of a resource tree used in queries. It holds identity and code, leaf and
 * check-state flags, two integer type codes and a list of TreeNodeProperty values. It derives from
 * SimpleEntity, is registered with MetadataRuntimeType.Dynamic and has no EntityKey, so this class
 * never turns id into a key. Every value lives in a base-class slot addressed by the exact text of
 * its P_ constant. Several of these names are lower case, such as id, name and leaf.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
using VALRELIO.Auth.Biz.Entities;

namespace VALRELIO.Auth.Biz.Res.Entities
{
	[Serializable]
	[Version("1.0.0.0")]
	[Business("VALRELIO.Auth.Biz.Res.ResQueryItem", MetadataRuntimeType.Dynamic)]
	[Generated()]
	public class ResQueryItem : VALRELIO.Runtime.DataObject.Entity.SimpleEntity
	{
		public ResQueryItem(string typeName)
		:
		base(typeName)
		{}

		public ResQueryItem():
		base("VALRELIO.Auth.Biz.Res.ResQueryItem")
		{}

		protected ResQueryItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{}

		/// <summary>
		/// Getter and setter both use the lower-case key id. The value read back is whatever was
		/// last stored under that exact text.
		/// </summary>
		public const string P_id = "id";
		/// <summary>
		/// id [int64]
		/// <para>节点Id</para>
		/// </summary>
		public long id {
			get {
				return this.GetLong(P_id);
			}
			set {
				this.SetLong(P_id, value);
			}
		}
		public const string P_name = "name";
		/// <summary>
		/// 名称 [string]
		/// <para>节点名称</para>
		/// </summary>
		public String name {
			get {
				return this.GetString(P_name);
			}
			set {
				this.SetString(P_name, value);
			}
		}
		public const string P_FullCode = "FullCode";
		/// <summary>
		/// 完整编码 [string]
		/// <para>节点编码</para>
		/// </summary>
		public String FullCode {
			get {
				return this.GetString(P_FullCode);
			}
			set {
				this.SetString(P_FullCode, value);
			}
		}
		public const string P_leaf = "leaf";
		/// <summary>
		/// 子节点 [boolean]
		/// <para>是否为子节点</para>
		/// </summary>
		public Boolean leaf {
			get {
				return this.GetBoolean(P_leaf);
			}
			set {
				this.SetBoolean(P_leaf, value);
			}
		}
		public const string P_IsChecked = "IsChecked";
		/// <summary>
		/// 是否选中 [boolean]
		/// <para>是否被选中</para>
		/// </summary>
		public Boolean IsChecked {
			get {
				return this.GetBoolean(P_IsChecked);
			}
			set {
				this.SetBoolean(P_IsChecked, value);
			}
		}
		public const string P_checkable = "checkable";
		/// <summary>
		/// 可选择 [boolean]
		/// <para>是否可以被选中</para>
		/// </summary>
		public Boolean checkable {
			get {
				return this.GetBoolean(P_checkable);
			}
			set {
				this.SetBoolean(P_checkable, value);
			}
		}
		public const string P_subtype = "subtype";
		/// <summary>
		/// 子资源类型 [int32]
		/// </summary>
		public int subtype {
			get {
				return this.GetInteger(P_subtype);
			}
			set {
				this.SetInteger(P_subtype, value);
			}
		}
		public const string P_type = "type";
		/// <summary>
		/// type [int32]
		/// <para>适用类型(1:仅子级是目录节点 2:仅子级是数据资源节点 3:子级全部可用)</para>
		/// </summary>
		public int type {
			get {
				return this.GetInteger(P_type);
			}
			set {
				this.SetInteger(P_type, value);
			}
		}
		/// <summary>
		/// 树状属性 [friendrelation]
		/// </summary>
		public IList<TreeNodeProperty> Property {
			get {
				// The object from GetList is cast to IList<TreeNodeProperty>. A stored list that
				// does not implement that interface throws InvalidCastException on read.
				return (IList<TreeNodeProperty>)(this.GetList(P_Property));
			}
		}
		public const string P_Property = "Property";
		#region IBaseEntity Members


		public const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.ResQueryItem";
		#endregion
	}

}
