/*
 * Describes a label made of a numeric id, a name and a flag, each stored in the BaseEntity under
 * its P_ key. EntityKey is derived from LabelId.
 */
namespace VALRELIO.Auth.Biz.Entities{
	using System;
	using System.Runtime.Serialization;
	using VALRELIO.Runtime.Core;
	using VALRELIO.Runtime.Core.Loaders;
	using VALRELIO.Runtime.Core.Resources;
	using VALRELIO.Runtime.DataObject.Entity;
	using VALRELIO.Runtime.DataObject.Extensions;

    /// <summary>
    /// VALRELIO.Auth.Biz.Label类
    /// </summary>
	[Serializable]
	[Version("1.0.0.0")]
	[Generated]
	[Business("VALRELIO.Auth.Biz.Label", MetadataRuntimeType.Class)]
	public class Label : BaseEntity
	{
		#region 元数据属性定义
		/// <summary>
		/// These strings are the storage keys; the getter and setter of each property must use the
		/// same one to see each other's values.
		/// </summary>
		public const string P_LabelId = "LabelId";//标签ID
		public const string P_LabelName = "LabelName";//标签名称
		public const string P_LabelIsinner = "LabelIsinner";//是否系统标签
		public const string METADATA_NAME =  "VALRELIO.Auth.Biz.Label";
		#endregion

		#region 构造函数
		/// <summary>
		/// Binds the new instance to METADATA_NAME.
		/// </summary>
		public Label():
			base(METADATA_NAME)
		{
		}
		#endregion

		public Label(string typeName) : 
			base(typeName)
		{
		}
		protected Label(SerializationInfo info, StreamingContext context):
			base(info, context)
		{
		}

		#region 实体键
		/// <summary>
		/// A new key is built on each read, so LabelId 5 gives a key value of 5. Changing LabelId
		/// later affects only keys read afterwards, not ones already handed out.
		/// </summary>
		public LongKey EntityKey
		{
			get
			{
				var eKey = new LongKey(GetTypeName());
				eKey.Value = LabelId;
				return eKey;
			}
		}
		#endregion
		#region 实体属性定义
		/// <summary>
		/// 标签ID
		/// </summary>
		public long LabelId
		{
			get
			{
				return this.GetLong(P_LabelId);
			}
			set
			{
				this.SetLong(P_LabelId, value);
			}
		}
		/// <summary>
		/// 标签名称
		/// </summary>
		public string LabelName
		{
			get
			{
				return this.GetString(P_LabelName);
			}
			set
			{
				this.SetString(P_LabelName, value);
			}
		}
		/// <summary>
		/// 是否系统标签
		/// </summary>
		public bool LabelIsinner
		{
			get
			{
				return this.GetBoolean(P_LabelIsinner);
			}
			set
			{
				this.SetBoolean(P_LabelIsinner, value);
			}
		}
		#endregion
	}
}
