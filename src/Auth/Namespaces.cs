// Auth product (own code): namespaces of the product that the files import but take no type from.
namespace VALRELIO.Auth.Biz.StringResource
{
    /// <summary>Texts of the component (named only through the alias SR in DataResourceService).</summary>
    public static class StringResource
    {
    }
}

namespace VALRELIO.Auth.Core.Connector
{
    internal static class ConnectorNamespace { }
}

namespace VALRELIO.Auth.Core.MetaRes
{
    internal static class MetaResNamespace { }
}

namespace VALRELIO.Auth.Core.Third
{
    internal static class ThirdNamespace { }
}
