/*
 * Serves as the base for the template service. It satisfies ITemplateService through explicit
 * interface members, and each of them forwards its arguments unchanged to a protected abstract
 * method of the same name. Ordinary handling of Template entities keyed by long is inherited from
 * BaseEntityService. A concrete subclass supplies the behaviour for batch update, batch delete,
 * accredit, paging, detail lookup and the two insert variants. Callers outside the hierarchy reach
 * these operations only through an ITemplateService reference.
 */
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Converts;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz.Service;

namespace VALRELIO.Auth.Biz.Res.Tpl.Services
{
    #region Abstract
    /// <summary>
    /// AbstractTemplateService
    /// </summary>
    [Generated]
    [VersionAttribute("1.0.0.0")]
    public abstract class AbstractTemplateService : BaseEntityService<long, VALRELIO.Auth.Biz.Res.Tpl.Entities.Template>, ITemplateService
    {
        /// <summary>
        /// Must equal the Business name on ITemplateService so the runtime resolves this class for
        /// that entity.
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Res.Tpl.Template";

        #region Init
        /// <summary>
        /// Hands the entity name to BaseEntityService, and only subclasses can construct this
        /// class.
        /// </summary>
        protected AbstractTemplateService(string entityName)
            : base(entityName)
        {
        }
        #endregion
        #region VALRELIO.Auth.Biz.Res.Tpl.Services.ITemplateService
        [Generated]
        void ITemplateService.BatchUpdateEntity(VALRELIO.Auth.Biz.Res.Tpl.Entities.Template[] t)
        {
            // Inside the class a simple name never resolves to an explicit interface member, so
            // this call binds to the protected abstract method below rather than back to itself.
            this.BatchUpdateEntity(t);
        }

        /// <summary>
        /// The array is passed on exactly as received, so handling of null or empty input belongs
        /// to the subclass.
        /// </summary>
        [Generated]
        protected abstract void BatchUpdateEntity(VALRELIO.Auth.Biz.Res.Tpl.Entities.Template[] t);

        [Generated]
        void ITemplateService.BatchDeleteEntity(long[] t)
        {
            // Keys arrive as long values, which matches the long key type given to
            // BaseEntityService.
            this.BatchDeleteEntity(t);
        }

        [Generated]
        protected abstract void BatchDeleteEntity(long[] t);

        [Generated]
        bool ITemplateService.BatchAccredit(VALRELIO.Auth.Biz.Entities.AccreditInfo Info, VALRELIO.Auth.Biz.Res.Tpl.Entities.TemplateDetails[] Details)
        {
            // Returns whatever bool the subclass produces, and no default or fallback is added
            // here.
            return this.BatchAccredit(Info,Details);
        }

        [Generated]
        protected abstract bool BatchAccredit(VALRELIO.Auth.Biz.Entities.AccreditInfo Info, VALRELIO.Auth.Biz.Res.Tpl.Entities.TemplateDetails[] Details);

        [Generated]
        IPagedList ITemplateService.GetPagedListByPoco(VALRELIO.Auth.Biz.Fn.Per.Entities.FuncPerCondition Condition, int PageIndex, int PageSize, bool NeedCount)
        {
            // PageIndex, PageSize and NeedCount are forwarded without checks, so their valid
            // ranges and whether a count is computed are left to the implementation.
            return this.GetPagedListByPoco(Condition,PageIndex,PageSize,NeedCount);
        }

        [Generated]
        protected abstract IPagedList GetPagedListByPoco(VALRELIO.Auth.Biz.Fn.Per.Entities.FuncPerCondition Condition, int PageIndex, int PageSize, bool NeedCount);

        [Generated]
        VALRELIO.Auth.Biz.Res.Tpl.Entities.Template ITemplateService.GetDetail(long Arg)
        {
            // Passes the long argument through unchanged, and the subclass decides what happens
            // when no template matches.
            return this.GetDetail(Arg);
        }

        [Generated]
        protected abstract VALRELIO.Auth.Biz.Res.Tpl.Entities.Template GetDetail(long Arg);

        [Generated]
        VALRELIO.Auth.Biz.Res.Tpl.Entities.Template ITemplateService.GetEmptyEntityByResourceId(long ResourceID)
        {
            // Forwards the resource id as given; how the returned template is filled is decided
            // entirely by the subclass.
            return this.GetEmptyEntityByResourceId(ResourceID);
        }

        [Generated]
        protected abstract VALRELIO.Auth.Biz.Res.Tpl.Entities.Template GetEmptyEntityByResourceId(long ResourceID);

        [Generated]
        long ITemplateService.UnForceInsertEntity(VALRELIO.Auth.Biz.Res.Tpl.Entities.Template tpl)
        {
            // Both insert methods share one signature, so they differ only in the override each
            // subclass provides, and each returns the long it produces.
            return this.UnForceInsertEntity(tpl);
        }

        [Generated]
        protected abstract long UnForceInsertEntity(VALRELIO.Auth.Biz.Res.Tpl.Entities.Template tpl);

        [Generated]
        long ITemplateService.ForceInsertEntity(VALRELIO.Auth.Biz.Res.Tpl.Entities.Template tpl)
        {
            // The returned long comes from the subclass, and nothing here checks it against the
            // entity's TemplateId.
            return this.ForceInsertEntity(tpl);
        }

        [Generated]
        protected abstract long ForceInsertEntity(VALRELIO.Auth.Biz.Res.Tpl.Entities.Template tpl);
        #endregion
    }
    #endregion
}
