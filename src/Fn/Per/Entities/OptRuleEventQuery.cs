/*
 * Carries the criteria for looking up permission-rule events: the object (ObjectId, ObjectType,
 * ObjectFullCode), the operation (OptFullCode, ModuleCode) and the rule (RuleId). It is a
 * SimpleEntity whose properties each read and write a value under their P_ name. Several of these
 * properties have the same names and types as those on OptRule.
 */
#region using references
using System;
using System.Runtime.Serialization;
using System.Text;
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
	/// 操作权限规则事件查询
	/// </summary>
	[Business("VALRELIO.Auth.Biz.Fn.Per.OptRuleEventQuery", MetadataRuntimeType.Entity)]
	[Serializable]
	[VersionAttribute("1.0.0.0")]
	[GeneratedAttribute()]
	public class OptRuleEventQuery : SimpleEntity
	{
		#region 构造函数

		/// <summary>
		/// 用类型名构造实体.
		/// </summary>
		/// <param name="typeName">类型名</param>
		public OptRuleEventQuery(string typeName):base(typeName)
		{
		}

		/// <summary>
		/// 构造一个新的实体.
		/// </summary>
		/// <returns>新构造的实体</returns>
		public OptRuleEventQuery() : base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 反序列化构造实体.
		/// </summary>
		/// <param name="info">序列化信息</param>
		/// <param name="context">序列化上下1文</param>
		/// <returns>新构造的实体</returns>
		protected OptRuleEventQuery(SerializationInfo info, StreamingContext context) : base(info, context)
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
				// The key takes its value from RuleId rather than from an ID field, so its number
				// matches the one in OptRule's EntityKey. For example, RuleId 42 gives Value 42 on
				// both, while each key carries its own GetTypeName() result.
				LongKey key = new LongKey(GetTypeName());
				key.Value =  this.RuleId;
				return key;
			}
		}

		
		/// <summary>
		///对象标识
		/// 
		/// </summary>
		public const string P_ObjectId="ObjectId";
		
		/// <summary>
		/// 对象标识
		/// </summary>
		public Int64 ObjectId
		{
			get { return this.GetLong(P_ObjectId); }
			set { this.SetLong(P_ObjectId, value); }
		}

		
		/// <summary>
		///对象类型
		/// 
		/// </summary>
		public const string P_ObjectType="ObjectType";
		
		/// <summary>
		/// 对象类型
		/// </summary>
		public Decimal ObjectType
		{
			// This is a Decimal, as on OptRule.ObjectType, so values copied between the two need
			// no conversion.
			get { return this.GetDecimal(P_ObjectType); }
			set { this.SetDecimal(P_ObjectType, value); }
		}

		
		/// <summary>
		///操作域代码
		/// 
		/// </summary>
		public const string P_OptFullCode="OptFullCode";
		
		/// <summary>
		/// 操作域代码
		/// </summary>
		public String OptFullCode
		{
			get { return this.GetString(P_OptFullCode); }
			set { this.SetString(P_OptFullCode, value); }
		}

		
		/// <summary>
		///对象域代码
		/// 
		/// </summary>
		public const string P_ObjectFullCode="ObjectFullCode";
		
		/// <summary>
		/// 对象域代码
		/// </summary>
		public String ObjectFullCode
		{
			// ObjectFullCode and ModuleCode have no counterpart among OptRule's properties; of the
			// rule types shown, only this query has them.
			get { return this.GetString(P_ObjectFullCode); }
			set { this.SetString(P_ObjectFullCode, value); }
		}

		
		/// <summary>
		///规则标识
		/// 
		/// </summary>
		public const string P_RuleId="RuleId";
		
		/// <summary>
		/// 规则标识
		/// </summary>
		public Int64 RuleId
		{
			// Changing RuleId also changes what EntityKey returns on its next read, because the
			// key is rebuilt from this value every time.
			get { return this.GetLong(P_RuleId); }
			set { this.SetLong(P_RuleId, value); }
		}

		
		/// <summary>
		///操作模块
		/// 
		/// </summary>
		public const string P_ModuleCode="ModuleCode";
		
		/// <summary>
		/// 操作模块
		/// </summary>
		public String ModuleCode
		{
			get { return this.GetString(P_ModuleCode); }
			set { this.SetString(P_ModuleCode, value); }
		}


		#endregion

		#region 其它

		/// <summary>
		/// 实例的元数据名称
		/// </summary> 
	 	public new const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptRuleEventQuery";
		
		#endregion
	}
}    
