/*
 * Holds a grant scope made of two lists, one of org units and one of module tree entries, plus the
 * two grant-everything flags. All of these are stored in the SimpleEntity base under the P_ keys.
 * Unlike the other entities in these files, it is registered as a Model and has no EntityKey.
 */
namespace VALRELIO.Auth.Biz.Entities{
	using System;
	using System.Collections.Generic;
	using System.Runtime.Serialization;
	using VALRELIO.Runtime.Core;
	using VALRELIO.Runtime.Core.Loaders;
	using VALRELIO.Runtime.Core.Resources;
	using VALRELIO.Runtime.DataObject.Entity;
	using VALRELIO.Runtime.DataObject.Extensions;

    /// <summary>
    /// VALRELIO.Auth.Biz.DispenseRange类
    /// </summary>
	[Serializable]
	[Generated]
	[Business("VALRELIO.Auth.Biz.DispenseRange", MetadataRuntimeType.Model)]
	[Version("1.0.0.0")]
	public class DispenseRange : SimpleEntity
	{
		#region 元数据属性定义
		/// <summary>
		/// Both list properties are get-only, so callers fill or clear the list that GetList hands
		/// back instead of assigning a new one.
		/// </summary>
		public const string P_OrgRangeList = "OrgRangeList";//授权组织机构
		public const string P_OptRangeList = "OptRangeList";//授权功能权限
		public const string P_DisOptAll = "DisOptAll";//授予全部权限
		public const string P_DisObjectAll = "DisObjectAll";//授予全部单位和人员
		public const string METADATA_NAME =  "VALRELIO.Auth.Biz.DispenseRange";
		#endregion

		#region 构造函数
		public DispenseRange():
			base(METADATA_NAME)
		{
		}
		#endregion

		public DispenseRange(string typeName) : 
			base(typeName)
		{
		}
		protected DispenseRange(SerializationInfo info, StreamingContext context):
			base(info, context)
		{
		}

		#region 实体属性定义
		/// <summary>
		/// 授权组织机构
		/// </summary>
		public IList<VALRELIO.Org.Entities.OrgUnit> OrgRangeList
		{
			get
			{
				// GetList returns an untyped list that is cast to IList<OrgUnit>; if the stored
				// list does not implement that interface, the cast throws InvalidCastException.
				return (IList<VALRELIO.Org.Entities.OrgUnit>)this.GetList(P_OrgRangeList);
			}
		}
		/// <summary>
		/// 授权功能权限
		/// </summary>
		public IList<VALRELIO.Services.Common.Entities.ModuleTree> OptRangeList
		{
			get
			{
				// Same cast pattern, here to IList<ModuleTree>.
				return (IList<VALRELIO.Services.Common.Entities.ModuleTree>)this.GetList(P_OptRangeList);
			}
		}
		/// <summary>
		/// 授予全部权限
		/// </summary>
		public bool DisOptAll
		{
			get
			{
				return this.GetBoolean(P_DisOptAll);
			}
			set
			{
				this.SetBoolean(P_DisOptAll, value);
			}
		}
		/// <summary>
		/// 授予全部单位和人员
		/// </summary>
		public bool DisObjectAll
		{
			get
			{
				return this.GetBoolean(P_DisObjectAll);
			}
			set
			{
				this.SetBoolean(P_DisObjectAll, value);
			}
		}
		#endregion
	}
}
