/*
 * Abstract record of how a business-object resource is granted to an organizational unit. It
 * stores the unit's id, code and integer type, plus the id of the target being authorized. Unlike
 * BizTreePermission it has no target code, and unlike AuthLog it has no entity key.
 */
using System;
using System.Runtime.Serialization;
using System.Text;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.DataObject.Extensions;


namespace VALRELIO.Auth.Biz.Entities
{
  /// <summary>
  /// 业务对象资源的授权情况
  /// </summary>
  [System.Serializable]
  [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
  [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.Auth.Biz.BizObjPermission",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Normal)]
  [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
  public abstract class BizObjPermission : BaseEntity
  {
    public const string P_OrgUnitID = "OrgUnitID";

    public const string P_OrgUnitCode = "OrgUnitCode";

    public const string P_OrgUnitType = "OrgUnitType";

    public const string P_TargetID = "TargetID";

    public const string METADATA_NAME = "VALRELIO.Auth.Biz.BizObjPermission";

    public BizObjPermission(string typeName) : base(typeName) {}

    /// <summary>
    /// Reached only through subclass constructors, since the class is abstract. It gives the base
    /// entity this class's own metadata name.
    /// </summary>
    public BizObjPermission() : base("VALRELIO.Auth.Biz.BizObjPermission") {}

    protected BizObjPermission(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// 组织编号
    /// </summary>
    public long OrgUnitID
    {
      get { return this.GetLong(P_OrgUnitID); }
      set { this.SetLong(P_OrgUnitID, value); }
    }

    /// <summary>
    /// 组织代码
    /// </summary>
    public string OrgUnitCode
    {
      get { return this.GetString(P_OrgUnitCode); }
      set { this.SetString(P_OrgUnitCode, value); }
    }

    /// <summary>
    /// 组织类型
    /// </summary>
    public int OrgUnitType
    {
      // The type is a bare int, and this class defines no set of allowed values.
      get { return this.GetInteger(P_OrgUnitType); }
      set { this.SetInteger(P_OrgUnitType, value); }
    }

    /// <summary>
    /// 授权目标
    /// </summary>
    public long TargetID
    {
      // TargetID is only an id, and the target itself is not loaded here.
      get { return this.GetLong(P_TargetID); }
      set { this.SetLong(P_TargetID, value); }
    }
  }
}
