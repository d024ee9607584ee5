// Auth product (own code): kinds of a constant range stored in a rule.
namespace VALRELIO.Auth.Entity
{
    /// <summary>Kind of the bounds of a value range: dates or whole numbers.</summary>
    public enum AuthConstantType
    {
        Date = 1,
        Long = 2
    }
}
