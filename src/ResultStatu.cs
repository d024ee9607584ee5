using System;
using System.Linq;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Xml.Schema;

using VALRELIO.Runtime.DataObject.Attr;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataObject.Exception;
using VALRELIO.Runtime.Core.Loaders;


namespace VALRELIO.Auth.Biz.Entities
{
    /// <summary>
    /// A closed set of three items. The private constructor prevents creating any others.
    /// </summary>
    [Generated]
    [BusinessAttribute("VALRELIO.Auth.Biz.ResultStatu", MetadataRuntimeType.Enum)]
    [VersionAttribute("1.0.0.0")]
    [Serializable]
    public class ResultStatu : VALRELIOEnum
    {
		/// <summary>
		/// 对应当前实体的实体名称
		/// </summary>
		public const string METADATA_NAME = "VALRELIO.Auth.Biz.ResultStatu";
		#region 枚举项的属性
		/// <summary>
		/// 枚举项： 0
		/// </summary>
		public readonly static ResultStatu Admin = new ResultStatu("Admin","1");

		/// <summary>
		/// 枚举项： 1
		/// </summary>
		public readonly static ResultStatu Normal = new ResultStatu("Normal","2");

		/// <summary>
		/// 枚举项： 2
		/// </summary>
		public readonly static ResultStatu Forbid = new ResultStatu("Forbid","4");
		#endregion

		/// <summary>
		/// The fourth base argument is fixed to false for every item.
		/// </summary>
		private ResultStatu(string name, string value):base (METADATA_NAME, name, value, false)
		{
		}


		/// <summary>
		/// protected ResultStatu(SerializationInfo info, StreamingContext context)是针对二进制数据的序列化格式，当前对象对易于在网络等环境中传输数据
		/// 
		/// 新建一个 <see cref="ResultStatu"/> 实例.
		/// </summary>
		/// <param name="info">当前序列化的格式信息，一般情况提供反射，当然用户也可以自行控制</param>
		/// <param name="context">取消当前操作以及提供其他操作需求</param>
		protected ResultStatu(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
		}


		/// <summary>
		/// 将"值"转换为枚举项
		/// </summary>
		/// <param name="value">"值",按报文规范，其类型是短串，否则抛出异常</param>
		/// <returns>返回值代表的枚举项</returns>
		/// <exception cref="EnumTypeMisMatchException">Actual and expected Enum types differ.</exception>
		/// <exception cref="System.ArgumentNullException">value=null</exception>
		/// <exception cref="System.ArgumentException">value在枚举元数据中不可识别</exception>
		public static explicit operator ResultStatu(string value)
		{
			// Looks up the item by its value string ("1", "2" or "4"). Names such as "Admin" are
			// resolved by Parser instead.
			return (ResultStatu)EnumFactory.ValueOf(METADATA_NAME, value);
		}


        /// <summary>
        /// 将ResultStatu转换为短串类型的值
        /// </summary>
        /// <param name="e">枚举项</param>
        /// <returns>返回值</returns>
        public static explicit operator string(ResultStatu e)
        {
            // Returns the value string, so Normal converts to "2".
            return e.Value;
        }


		/// <summary>
		/// 获取枚举元素
		/// </summary>
		/// <returns>可枚举项版本序列</returns>
		public static ResultStatu[] GetEnumItems()
		{
			return (ResultStatu[])InnerGetEnumItems(METADATA_NAME).ToArray(typeof(ResultStatu));
		}


		/// <summary>
		/// 将名称解析为枚举项
		/// </summary>
		/// <param name="name">需要解析的名称</param>
		/// <returns>目标对象</returns>
		/// <exception cref="EnumInvalidException">无法解析到该类型，或者不是该类</exception>
		public static ResultStatu Parser(string name)
		{
			// Resolves the item by name, such as "Forbid", not by value.
			return (ResultStatu)EnumFactory.Parse(METADATA_NAME, name);
		}


		/// <summary>
		/// 将"值"转换为枚举项
		/// </summary>
		/// <param name="value">"值",按报文规范，其类型是短串，否则抛出异常</param>
		/// <returns>返回值代表的枚举项</returns>
		/// <exception cref="EnumTypeMisMatchException">Actual and expected Enum types differ.</exception>
		/// <exception cref="System.ArgumentNullException">value=null</exception>
		/// <exception cref="System.ArgumentException">value在枚举元数据中不可识别</exception>
		public static ResultStatu ValueOf(string value)
		{
			return (ResultStatu)EnumFactory.ValueOf(METADATA_NAME, value);
		}
	}
}
