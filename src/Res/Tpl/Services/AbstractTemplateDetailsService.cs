/*
 * Declares the strongly typed contract for template details and its layered implementation.
 * ITemplateDetailsService adds no members to IRuleDetailsService for TemplateDetails, and
 * AbstractTemplateDetailsService takes all of its behaviour from RuleDetailsService.
 * TemplateDetailsService is the registered implementation that binds the entity name.
 */
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.Core.Loaders;

namespace VALRELIO.Auth.Biz.Res.Tpl.Services
{
    #region IService
    /// <summary>
    /// ITemplateDetailsService
    /// </summary>
    [StronglyTyped]
    [Code("VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails")]
    [Name("VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails")]
    public interface ITemplateDetailsService : VALRELIO.Auth.Biz.Services.IRuleDetailsService<VALRELIO.Auth.Biz.Res.Tpl.Entities.TemplateDetails>
    {
    }
    #endregion

    #region Abstract
    /// <summary>
    /// AbstractTemplateDetailsService
    /// </summary>
    [Generated]
    [VersionAttribute("1.0.0.0")]
    public abstract class AbstractTemplateDetailsService : VALRELIO.Auth.Biz.Services.RuleDetailsService<VALRELIO.Auth.Biz.Res.Tpl.Entities.TemplateDetails>, ITemplateDetailsService
    {
        /// <summary>
        /// This text matches the Code, Name and Business attributes, but the constructors shown do
        /// not use it, so every copy must change together.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails";

        #region Init
        /// <summary>
        /// Passes the entity name straight to RuleDetailsService, and only subclasses can call it.
        /// </summary>
        protected AbstractTemplateDetailsService(string entityName)
            : base(entityName)
        {
        }
        #endregion
    }
    #endregion

    #region Service
    /// <summary>
    /// TemplateDetailsService
    /// </summary>
    [Business("VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails", MetadataRuntimeType.ServiceImplement)]
    public class TemplateDetailsService : AbstractTemplateDetailsService
    {
        #region Init
        /// <summary>
        /// Supplies a literal equal to METADATA_NAME; both constructors are protected, so the class
        /// cannot be created with new from outside its hierarchy.
        /// </summary>
        protected TemplateDetailsService()
            : base("VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails")
        {
        }

        /// <summary>
        /// Lets a subclass bind the same details logic to a different entity name.
        /// </summary>
        protected TemplateDetailsService(string entityName)
            : base(entityName)
        {
        }
        #endregion
    }
    #endregion
}
