/*
 * Validity window entity with a begin date, an end date and two flags, EnableBegin and EnableEnd.
 * Each value is stored in the base entity's value store under its P_ name.
 */
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core;
using System;
using System.Runtime.Serialization;


namespace VALRELIO.Auth.Biz.Entities
{
  /// <summary>
  /// 有效时间范围
  /// </summary>
  [System.Serializable]
  [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
  [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.Auth.Biz.DateRange",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Bache)]
  [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
  public class DateRange : SimpleEntity
  {
    public const string P_BeginDate = "BeginDate";

    public const string P_EndDate = "EndDate";

    public const string P_EnableBegin = "EnableBegin";

    public const string P_EnableEnd = "EnableEnd";

    public const string METADATA_NAME = "VALRELIO.Auth.Biz.DateRange";

    public DateRange(string typeName) : base(typeName) {}

    public DateRange() : base("VALRELIO.Auth.Biz.DateRange") {}

    protected DateRange(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// This class neither checks that BeginDate precedes EndDate nor links either date to its flag.
    /// </summary>
    public DateTime BeginDate
    {
      get { return this.GetDateTime(P_BeginDate); }
      set { this.SetDateTime(P_BeginDate, value); }
    }

    public DateTime EndDate
    {
      get { return this.GetDateTime(P_EndDate); }
      set { this.SetDateTime(P_EndDate, value); }
    }

    /// <summary>
    /// Setting EnableBegin does not touch BeginDate; a false flag leaves the stored date in place.
    /// </summary>
    public bool EnableBegin
    {
      get { return this.GetBoolean(P_EnableBegin); }
      set { this.SetBoolean(P_EnableBegin, value); }
    }

    /// <summary>
    /// Likewise, setting EnableEnd leaves EndDate unchanged.
    /// </summary>
    public bool EnableEnd
    {
      get { return this.GetBoolean(P_EnableEnd); }
      set { this.SetBoolean(P_EnableEnd, value); }
    }
  }
}
