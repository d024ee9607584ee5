/*
 * Result holder for a refining filter in a permission query, made of a status, a join statement
 * string and a sub-query Filter. Statu and SubQuery go through the base entity's untyped Get and
 * Set, while JoinStatement uses the typed string accessors.
 */
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core;
using System;
using System.Text;
using System.Runtime.Serialization;


namespace VALRELIO.Auth.Biz.Entities
{
  /// <summary>
  /// 权限查询的精确化过滤器的结果
  /// </summary>
  [System.Serializable]
  [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
  [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.Auth.Biz.BizPermissionJoinFilter",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Bache)]
  [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
  public class BizPermissionJoinFilter : SimpleEntity
  {
    public const string P_Statu = "Statu";

    public const string P_JoinStatement = "JoinStatement";

    public const string P_SubQuery = "SubQuery";

    public const string METADATA_NAME = "VALRELIO.Auth.Biz.BizPermissionJoinFilter";

    public BizPermissionJoinFilter(string typeName) : base(typeName) {}

    public BizPermissionJoinFilter() : base("VALRELIO.Auth.Biz.BizPermissionJoinFilter") {}

    protected BizPermissionJoinFilter(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// 过滤器的查询结果
    /// </summary>
    public ResultStatu Statu
    {
      // The untyped value is cast to ResultStatu on read. A value of another type stored under
      // Statu therefore throws InvalidCastException here rather than at Set.
      get { return (ResultStatu)(this.Get(P_Statu)); }
      set { this.Set(P_Statu, value); }
    }

    public string JoinStatement
    {
      get { return this.GetString(P_JoinStatement); }
      set { this.SetString(P_JoinStatement, value); }
    }

    /// <summary>
    /// 子查询
    /// </summary>
    public VALRELIO.Runtime.Biz.Query.Filter SubQuery
    {
      // Same pattern as Statu: Set accepts the Filter as an object, and the cast on read checks
      // its type.
      get { return (VALRELIO.Runtime.Biz.Query.Filter)(this.Get(P_SubQuery)); }
      set { this.Set(P_SubQuery, value); }
    }
  }
}
