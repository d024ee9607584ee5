// Stand-in of the VALRELIO platform (stubs/): Org/Services.Common namespaces that the component only names in `using`.
namespace VALRELIO.Org.Biz { internal static class OrgBizNamespace { } }
namespace VALRELIO.Org.Biz.Common.Service { internal static class OrgBizCommonServiceNamespace { } }
namespace VALRELIO.Org.Biz.Entities { internal static class OrgBizEntitiesNamespace { } }
namespace VALRELIO.Org.Biz.Service { internal static class OrgBizServiceNamespace { } }
namespace VALRELIO.Org.Biz.Services { internal static class OrgBizServicesNamespace { } }
namespace VALRELIO.Org.Entities.Query { internal static class OrgEntitiesQueryNamespace { } }
namespace VALRELIO.Services.Common.Biz.Services { internal static class CommonBizServicesNamespace { } }
namespace VALRELIO.Services.Common.Query { internal static class CommonQueryNamespace { } }
