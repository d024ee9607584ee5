namespace VALRELIO.Auth.Biz.Util
{
    /// <summary>
    /// Placeholder: MateDataServices.cs imports this namespace but uses no type from it (the helpers are in VALRELIO.Auth.Biz.Utils).
    /// </summary>
    internal static class UtilNamespace
    {
    }
}
