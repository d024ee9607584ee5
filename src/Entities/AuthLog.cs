/*
 * Abstract base for authorization log records. It holds a log id, the id of the logged user and a
 * creation time, and derives an entity key from the id. Subclasses can pass their own type name to
 * the base entity through the string constructor.
 */
using System;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.DataObject.Extensions;


namespace VALRELIO.Auth.Biz.Entities
{
  /// <summary>
  /// 授权日志
  /// </summary>
  [System.Serializable]
  [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
  [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.Auth.Biz.AuthLog",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Normal)]
  [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
  public abstract class AuthLog : BaseEntity
  {
    public const string P_ID = "ID";

    public const string P_LogUserID = "LogUserID";

    public const string P_CreateTime = "CreateTime";

    public const string METADATA_NAME = "VALRELIO.Auth.Biz.AuthLog";

    public AuthLog(string typeName) : base(typeName) {}

    /// <summary>
    /// Because the class is abstract, this constructor runs only from subclasses. It sets the type
    /// name to this base name rather than to the subclass's name.
    /// </summary>
    public AuthLog() : base("VALRELIO.Auth.Biz.AuthLog") {}

    protected AuthLog(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// Rebuilt from the type name and ID on every read.
    /// </summary>
    public LongKey EntityKey
    {
      get { return new LongKey(this.GetTypeName()) { Value = ID }; }
    }

    /// <summary>
    /// 日志编号
    /// </summary>
    public long ID
    {
      get { return this.GetLong(P_ID); }
      set { this.SetLong(P_ID, value); }
    }

    /// <summary>
    /// 用户编号
    /// </summary>
    public long LogUserID
    {
      get { return this.GetLong(P_LogUserID); }
      set { this.SetLong(P_LogUserID, value); }
    }

    /// <summary>
    /// 创建时间
    /// </summary>
    public DateTime CreateTime
    {
      get { return this.GetDateTime(P_CreateTime); }
      set { this.SetDateTime(P_CreateTime, value); }
    }
  }
}
