/*
 * Abstract authorization entry for a business object, holding the organizational unit's id, code
 * and integer type and the target's id and code. It has the same fields as BizObjPermission plus
 * TargetCode, keyed by the same P_ strings. The two classes share no base other than BaseEntity.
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
  /// 业务对象授权信息
  /// </summary>
  [System.Serializable]
  [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
  [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.Auth.Biz.BizTreePermission",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Normal)]
  [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
  public abstract class BizTreePermission : BaseEntity
  {
    public const string P_OrgUnitID = "OrgUnitID";

    public const string P_OrgUnitCode = "OrgUnitCode";

    public const string P_OrgUnitType = "OrgUnitType";

    public const string P_TargetID = "TargetID";

    public const string P_TargetCode = "TargetCode";

    public const string METADATA_NAME = "VALRELIO.Auth.Biz.BizTreePermission";

    public BizTreePermission(string typeName) : base(typeName) {}

    /// <summary>
    /// Runs only from subclass constructors, because the class is abstract.
    /// </summary>
    public BizTreePermission() : base("VALRELIO.Auth.Biz.BizTreePermission") {}

    protected BizTreePermission(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// 组织编号
    /// </summary>
    public long OrgUnitID
    {
      // OrgUnitID and OrgUnitCode are set independently, and nothing here checks that they name
      // the same unit.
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
      get { return this.GetInteger(P_OrgUnitType); }
      set { this.SetInteger(P_OrgUnitType, value); }
    }

    /// <summary>
    /// 授权目标
    /// </summary>
    public long TargetID
    {
      // TargetID and TargetCode are stored separately, and the setters do not keep them in step.
      get { return this.GetLong(P_TargetID); }
      set { this.SetLong(P_TargetID, value); }
    }

    /// <summary>
    /// 授权目标代码
    /// </summary>
    public string TargetCode
    {
      get { return this.GetString(P_TargetCode); }
      set { this.SetString(P_TargetCode, value); }
    }
  }
}
