/*
 * Describes one operation-log record for permission rules, built on AuthLog. Each property reads
 * and writes a value in the base entity's store under its matching P_ name, so a constant and its
 * property must stay in step. The record names a rule through OptRuleID and OptFullCode, and
 * records what was done through LogType, whose values come from OptLogType (Add, Replace, Modify,
 * Delete).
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
	/// 操作日志
	/// </summary>
	[Business("VALRELIO.Auth.Biz.Fn.Per.OptLog", MetadataRuntimeType.Entity)]
	[Serializable]
	[VersionAttribute("1.0.0.0")]
	[GeneratedAttribute()]
	public class OptLog : AuthLog
	{
		#region 构造函数

		/// <summary>
		/// 用类型名构造实体.
		/// </summary>
		/// <param name="typeName">类型名</param>
		public OptLog(string typeName):base(typeName)
		{
		}

		/// <summary>
		/// 构造一个新的实体.
		/// </summary>
		/// <returns>新构造的实体</returns>
		public OptLog() : base(METADATA_NAME)
		{
		}

		/// <summary>
		/// 反序列化构造实体.
		/// </summary>
		/// <param name="info">序列化信息</param>
		/// <param name="context">序列化上下1文</param>
		/// <returns>新构造的实体</returns>
		protected OptLog(SerializationInfo info, StreamingContext context) : base(info, context)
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
				// A new key is built on every read from GetTypeName() and the ID at that moment,
				// so a key obtained earlier keeps the old number if ID changes later.
				LongKey key = new LongKey(GetTypeName());
				key.Value =  this.ID;
				return key;
			}
		}

		
		/// <summary>
		///日志类型
		/// 参考枚举类型GTP.Auth.Biz.Fn.Per.OptLogType
		/// </summary>
		public const string P_LogType="LogType";
		
		/// <summary>
		/// 日志类型
		/// </summary>
		public OptLogType LogType
		{
			// The setter hands the OptLogType object itself to Set, and the getter casts what Get
			// returns straight back to OptLogType, so anything else stored under LogType fails
			// that cast.
			get { return (OptLogType)this.Get(P_LogType); }
			set { this.Set(P_LogType, value); }
		}

		
		/// <summary>
		///操作规则标识
		/// 
		/// </summary>
		public const string P_OptRuleID="OptRuleID";
		
		/// <summary>
		/// 操作规则标识
		/// </summary>
		public Int64 OptRuleID
		{
			// This is a plain long with no link to an OptRule object here, so keeping it equal to
			// a rule's RuleId is up to the caller.
			get { return this.GetLong(P_OptRuleID); }
			set { this.SetLong(P_OptRuleID, value); }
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


		#endregion

		#region 其它

		/// <summary>
		/// 实例的元数据名称
		/// </summary> 
	 	public new const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.Per.OptLog";
		
		#endregion
	}
}    
