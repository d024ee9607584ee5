using System;

using VALRELIO.Runtime.Core.Loaders;

using VALRELIO.Runtime.DataObject.Enums;

namespace VALRELIO.Auth.Biz.Fn.Per.Entities
{	
	/// <summary>
	///操作日志类型
	/// </summary>
	[VersionAttribute("1.0.0.0")]        
	[GeneratedAttribute()]
	[Business("VALRELIO.Auth.Biz.Fn.Per.OptLogType", MetadataRuntimeType.EntityEnum)]
	[Serializable]
    public class OptLogType : VALRELIOEnum
    {
		#region 静态常量
        /// <summary>
		///新增
		/// </summary>
        public static readonly OptLogType Add =  new OptLogType("Add","Add");
		/// <summary>
		///替换
		/// </summary>
        public static readonly OptLogType Replace =  new OptLogType("Replace","Replace");
		/// <summary>
		///修改
		/// </summary>
        public static readonly OptLogType Modify =  new OptLogType("Modify","Modify");
		/// <summary>
		///删除
		/// </summary>
        public static readonly OptLogType Delete =  new OptLogType("Delete","Delete");

		#endregion
		
		#region 实现
		/// <summary>
		/// 枚举的定义
		/// </summary>
		/// <param name="name">名称</param>
		/// <param name="value">值</param>
		private OptLogType(string name,string value) : base(METADATA_NAME, name, value, false) { }  
		
		/// <summary>
		/// 序列化对象的构造方法
		/// </summary>
		/// <param name="info">序列化对象信息</param>
		/// <param name="context">序列化上下文</param>
        protected OptLogType(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }   

		/// <summary>
		/// 转换为枚举的URI
		/// </summary>
		/// <param name="value">值</param>
		/// <returns>枚举的URI</returns>
		public static explicit operator OptLogType(string value)
		{
			// Same lookup as ValueOf: it resolves the string through the enum factory under this
			// type's metadata name.
			return (OptLogType)EnumFactory.ValueOf(METADATA_NAME, value);
		}
        /// <summary>
		/// 从枚举转换为字符串
		/// </summary>
		/// <param name="e">枚举对象</param>
		/// <returns>字符串</returns>
		public static explicit operator string(OptLogType e)
		{
			// Returns the item's Value, which for every item defined here equals its name, such as
			// "Add".
			return e.Value;
		}
		
		/// <summary>
		/// 获取所有枚举项
		/// </summary>
		/// <returns>枚举项列表</returns>
		public static OptLogType[] GetEnumItems()
		{
			// Items are fetched through the registry by metadata name and copied into a typed
			// array, so each call returns a fresh array.
			return (OptLogType[])InnerGetEnumItems(METADATA_NAME).ToArray(typeof(OptLogType));			
		}
		
		/// <summary>
		/// 分析字符串并转换为枚举类型
		/// </summary>
		/// <param name="name">字符串</param>
		/// <returns>枚举类型</returns>
		public static OptLogType Parser(string name)
		{
			// Parser goes through EnumFactory.Parse by name, while ValueOf and the string cast go
			// through EnumFactory.ValueOf by value.
			return (OptLogType)EnumFactory.Parse(METADATA_NAME, name);
		}
		
		/// <summary>
		/// 转换str为OptLogType并返回，如果不能转换则返回null
		/// </summary>
		/// <param name="value">字符串值</param>
		/// <returns>OptLogType</returns>
		public static OptLogType ValueOf(string value)
		{
            // Per the summary above, this returns null when the string matches no item, instead of
            // throwing.
            return (OptLogType)EnumFactory.ValueOf(METADATA_NAME, value);
		}
		
		/// <summary>
		/// 枚举Uri
		/// </summary>
		public const string METADATA_NAME ="VALRELIO.Auth.Biz.Fn.Per.OptLogType";
		#endregion
    }    
}
