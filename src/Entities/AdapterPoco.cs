/*
 * Small serializable entity with two strings, Type and Descript, held in the base entity's value
 * store under the P_ names. AccreditInfo keeps one as its Adapter property.
 */
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core;
using System;
using System.Text;
using System.Runtime.Serialization;


namespace VALRELIO.Auth.Biz.Entities
{
  /// <summary>
  /// 授权适配项
  /// </summary>
  [System.Serializable]
  [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
  [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.Auth.Biz.AdapterPoco",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Bache)]
  [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
  public class AdapterPoco : SimpleEntity
  {
    public const string P_Type = "Type";

    public const string P_Descript = "Descript";

    public const string METADATA_NAME = "VALRELIO.Auth.Biz.AdapterPoco";

    public AdapterPoco(string typeName) : base(typeName) {}

    /// <summary>
    /// Passes the same name as METADATA_NAME and the BusinessAttribute.
    /// </summary>
    public AdapterPoco() : base("VALRELIO.Auth.Biz.AdapterPoco") {}

    protected AdapterPoco(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// Type is a plain string, and nothing in this class restricts its values.
    /// </summary>
    public string Type
    {
      get { return this.GetString(P_Type); }
      set { this.SetString(P_Type, value); }
    }

    public string Descript
    {
      get { return this.GetString(P_Descript); }
      set { this.SetString(P_Descript, value); }
    }
  }
}
