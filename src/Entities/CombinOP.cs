/*
 * Conditions are joined by and or or; the data contract serializes these as "and" and "or".
 */
using System.Runtime.Serialization;
namespace VALRELIO.Auth.Biz.Entities
{
    [DataContractAttribute()]
    enum CombinOP
    {
        [EnumMember(Value = "and")]
        and,
        [EnumMember(Value = "or")]
        or,
        Null
    }
}
