/*
 * Entity that links an id, a Label entity and an integer authorization value. It is built on
 * BaseEntity rather than SimpleEntity and registered as Normal rather than Bache.
 */
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Runtime.Core;
using System;
using System.Runtime.Serialization;


namespace VALRELIO.Auth.Biz.Entities
{
  [System.Serializable]
  [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
  [VALRELIO.Runtime.Core.Loaders.BusinessAttribute("VALRELIO.Auth.Biz.AuthLabelGroup",VALRELIO.Runtime.Core.Loaders.MetadataRuntimeType.Normal)]
  [VALRELIO.Runtime.Core.Loaders.GeneratedAttribute()]
  public class AuthLabelGroup : BaseEntity
  {
    public const string P_Id = "Id";

    public const string P_Value = "Value";

    public const string P_Label = "Label";

    public const string METADATA_NAME = "VALRELIO.Auth.Biz.AuthLabelGroup";

    public AuthLabelGroup(string typeName) : base(typeName) {}

    public AuthLabelGroup() : base("VALRELIO.Auth.Biz.AuthLabelGroup") {}

    protected AuthLabelGroup(SerializationInfo info, StreamingContext context) : base(info, context) {}

    /// <summary>
    /// Builds a new LongKey on each read from the entity's type name and the current Id, so a key
    /// taken earlier keeps the Id it had at that moment.
    /// </summary>
    public LongKey EntityKey
    {
      get { return new LongKey(this.GetTypeName()) { Value = Id }; }
    }

    /// <summary>
    /// 编号
    /// </summary>
    public long Id
    {
      get { return this.GetLong(P_Id); }
      set { this.SetLong(P_Id, value); }
    }

    /// <summary>
    /// Label is a nested entity. The getter casts, so a different entity stored under Label throws
    /// on read.
    /// </summary>
    public Label Label
    {
      get { return (Label)(this.GetEntity(P_Label)); }
      set { this.SetEntity<Label>(P_Label, value); }
    }

    /// <summary>
    /// 授权值
    /// </summary>
    public int Value
    {
      get { return this.GetInteger(P_Value); }
      set { this.SetInteger(P_Value, value); }
    }
  }
}
