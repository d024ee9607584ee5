/*
 * Serializable data holder for one accredit entry. It holds rule text, visibility metadata, four
 * flags, an adapter, a template, key and type names, a label, an image and a resource. Each
 * property reads and writes the base entity's value store under the matching P_ name constant, so
 * renaming a constant changes the stored key.
 */
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core;
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;


namespace VALRELIO.Auth.Biz.Entities
{
  /// <summary>
  /// 授权信息
  /// </summary>
  [System.Serializable]
  [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
  [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.Auth.Biz.AccreditInfo",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Bache)]
  [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
  public class AccreditInfo : SimpleEntity
  {
    /// <summary>
    /// Each P_ constant must match the name under which its property is stored, because the getters
    /// and setters find values only through these strings.
    /// </summary>
    public const string P_IDs = "IDs";

    public const string P_RuleData = "RuleData";

    public const string P_RuleXml = "RuleXml";

    public const string P_VisibleMeta = "VisibleMeta";

    public const string P_IsAll = "IsAll";

    public const string P_IsDefRes = "IsDefRes";

    public const string P_IsSetResRange = "IsSetResRange";

    public const string P_IsInherit = "IsInherit";

    public const string P_Adapter = "Adapter";

    public const string P_TemplateID = "TemplateID";

    public const string P_KeyName = "KeyName";

    public const string P_TypeName = "TypeName";

    public const string P_LabelID = "LabelID";

    public const string P_FnImage = "FnImage";

    public const string P_FnImageType = "FnImageType";

    public const string P_ResourceID = "ResourceID";

    /// <summary>
    /// This is the same string that the parameterless constructor passes and that the
    /// BusinessAttribute declares.
    /// </summary>
    public const string METADATA_NAME = "VALRELIO.Auth.Biz.AccreditInfo";

    /// <summary>
    /// Lets a caller pass a different type name to the base entity.
    /// </summary>
    public AccreditInfo(string typeName) : base(typeName) {}

    public AccreditInfo() : base("VALRELIO.Auth.Biz.AccreditInfo") {}

    /// <summary>
    /// Serialization constructor; it hands the stream data to the base entity.
    /// </summary>
    protected AccreditInfo(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// There is no setter, so callers can only work with the list the base entity returns. The
    /// value from GetList is cast through object, so if the stored list is not an
    /// IList&lt;long&gt;, the read throws InvalidCastException.
    /// </summary>
    public IList<long> IDs
    {
      get { return (IList<long>)(object)GetList(P_IDs); }
    }

    public string RuleData
    {
      get { return this.GetString(P_RuleData); }
      set { this.SetString(P_RuleData, value); }
    }

    public string RuleXml
    {
      get { return this.GetString(P_RuleXml); }
      set { this.SetString(P_RuleXml, value); }
    }

    public string VisibleMeta
    {
      get { return this.GetString(P_VisibleMeta); }
      set { this.SetString(P_VisibleMeta, value); }
    }

    public bool IsAll
    {
      get { return this.GetBoolean(P_IsAll); }
      set { this.SetBoolean(P_IsAll, value); }
    }

    public bool IsDefRes
    {
      get { return this.GetBoolean(P_IsDefRes); }
      set { this.SetBoolean(P_IsDefRes, value); }
    }

    public bool IsSetResRange
    {
      get { return this.GetBoolean(P_IsSetResRange); }
      set { this.SetBoolean(P_IsSetResRange, value); }
    }

    public bool IsInherit
    {
      get { return this.GetBoolean(P_IsInherit); }
      set { this.SetBoolean(P_IsInherit, value); }
    }

    /// <summary>
    /// Stored as a nested entity. The getter casts the untyped result to AdapterPoco, so a value of
    /// another entity type stored here throws on read.
    /// </summary>
    public AdapterPoco Adapter
    {
      get { return (AdapterPoco)(this.GetEntity(P_Adapter)); }
      set { this.SetEntity<AdapterPoco>(P_Adapter, value); }
    }

    /// <summary>
    /// TemplateID, LabelID and ResourceID are stored as plain long values, and no related object is
    /// loaded here.
    /// </summary>
    public long TemplateID
    {
      get { return this.GetLong(P_TemplateID); }
      set { this.SetLong(P_TemplateID, value); }
    }

    public string KeyName
    {
      get { return this.GetString(P_KeyName); }
      set { this.SetString(P_KeyName, value); }
    }

    public string TypeName
    {
      get { return this.GetString(P_TypeName); }
      set { this.SetString(P_TypeName, value); }
    }

    public long LabelID
    {
      get { return this.GetLong(P_LabelID); }
      set { this.SetLong(P_LabelID, value); }
    }

    public string FnImage
    {
      get { return this.GetString(P_FnImage); }
      set { this.SetString(P_FnImage, value); }
    }

    public string FnImageType
    {
      get { return this.GetString(P_FnImageType); }
      set { this.SetString(P_FnImageType, value); }
    }

    public long ResourceID
    {
      get { return this.GetLong(P_ResourceID); }
      set { this.SetLong(P_ResourceID, value); }
    }
  }
}
