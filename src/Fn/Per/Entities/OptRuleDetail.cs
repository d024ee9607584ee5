/*
 * Holds one detail line of a permission rule. It extends RuleDetails, is keyed by its own ID, and
 * points back to its owning OptRule, whose OptRuleDetails list gathers such lines.
 */
#region using references
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;

using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.Biz;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Org.Biz;
using VALRELIO.Org.Entities;
#endregion
 
namespace VALRELIO.Auth.Biz.Fn.Per.Entities
{    
	/// <summary>
	/// 操作权限规则明细
	/// </summary>
	[Business("VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail", MetadataRuntimeType.Entity)]
	[Serializable]
	[VersionAttribute("1.0.0.0")]
	[GeneratedAttribute()]
	public class OptRuleDetail : RuleDetails
	{
		#region 构造函数

		/// <summary>
		/// 用类型名构造实体.
		/// </summary>
		/// <param name="typeName">类型名</param>
		public OptRuleDetail(string typeName):base(typeName)
		{
		}

		/// <summary>
		/// 构造一个新的实体.
		/// </summary>
		/// <returns>新构造的实体</returns>
		public OptRuleDetail() : base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 反序列化构造实体.
		/// </summary>
		/// <param name="info">序列化信息</param>
		/// <param name="context">序列化上下1文</param>
		/// <returns>新构造的实体</returns>
		protected OptRuleDetail(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
		#endregion

		#region 公共属性

		/// <summary>
		/// 实体类主键对象
		/// </summary>
		public LongKey EntityKey
		{
			get
			{				
				// The key is rebuilt on each read from GetTypeName() and the current ID. For
				// example, ID 7 gives a key whose Value is 7.
				LongKey key = new LongKey(GetTypeName());
				key.Value =  this.ID;
				return key;
			}
		}

		
		/// <summary>
		///操作规则
		/// 
		/// </summary>
		public const string P_OptRule="OptRule";
		
		/// <summary>
		/// 操作规则
		/// </summary>
		public OptRule OptRule
		{
			// The link to the owning rule goes through GetEntity and SetEntity<OptRule>, the same
			// pair OptRule uses for its User, Role and other links, so the getter's cast relies on
			// an OptRule having been stored under this name.
			get { return (OptRule)this.GetEntity(P_OptRule); }
			set { this.SetEntity<OptRule>(P_OptRule, value); }
		}


		#endregion

		#region 其它

		/// <summary>
		/// 实例的元数据名称
		/// </summary> 
	 	public new const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptRuleDetail";
		
		#endregion
	}
}    
