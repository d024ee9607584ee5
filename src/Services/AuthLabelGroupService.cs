/*
 * Registers the concrete AuthLabelGroup service under that entity's metadata name. The
 * parameterless constructor supplies the same name, and the other lets a subclass pass its own.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Auth.Biz;
    using VALRELIO.Auth.Biz.Entities;
    using VALRELIO.Runtime.Core.Loaders;

    [Business("VALRELIO.Auth.Biz.AuthLabelGroup", MetadataRuntimeType.Instance)]
    public class AuthLabelGroupService : AbstractAuthLabelGroupService
    {
        protected AuthLabelGroupService() : base("VALRELIO.Auth.Biz.AuthLabelGroup")
        {
        }

        protected AuthLabelGroupService(string entityName) : base(entityName)
        {
        }
    }
}
