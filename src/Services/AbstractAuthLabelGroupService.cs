/*
 * Declares the abstract service base for the AuthLabelGroup entity with long keys. It adds no
 * behavior: it holds the metadata name constant and passes the entity name given to its
 * constructor on to BaseEntityService.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Auth.Biz;
    using VALRELIO.Auth.Biz.Entities;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Core.Loaders;

    [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    [Generated]
    public abstract class AbstractAuthLabelGroupService : BaseEntityService<long, AuthLabelGroup>, IAuthLabelGroupService, IBaseEntityService<long, AuthLabelGroup>, IQueryService<long, AuthLabelGroup>, IGTPEntityService<long, AuthLabelGroup>, IStronglyTypedService, IService, IEntityServiceConfig
    {
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.AuthLabelGroup";

        protected AbstractAuthLabelGroupService(string entityName) : base(entityName)
        {
        }
    }
}
