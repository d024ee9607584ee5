/*
 * Defines the abstract base for permission services over BizObjPermission entities and sends each
 * permission call to a protected abstract method that a subclass must supply. A call through the
 * non-generic IBizObjPermissionService is cast to the generic IBizObjPermissionService<TKey,
 * TEntity> and forwarded there. That explicit generic member then calls the protected method of
 * the same name, so both interfaces end in one implementation. The operations register, append and
 * clear permission records, check one target entity ID, list permitted org units or business
 * object IDs, and build query or join filters for a metadata name.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Auth.Biz;
    using VALRELIO.Auth.Biz.Entities;
    using VALRELIO.Runtime.Biz.Query;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Core.Loaders;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// TEntity is constrained to BizObjPermission, which lets the non-generic members accept
    /// base-type arrays and cast each item down to TEntity.
    /// </summary>
    [VALRELIO.Runtime.Core.Loaders.VersionAttribute("1.0.0.0")]
    [Generated]
    public abstract class AbstractBizObjPermissionService<TKey, TEntity> : BaseEntityService<TKey, TEntity>, IBizObjPermissionService, IBaseEntityService, IQueryService, IGTPEntityService, IBizObjPermissionService<TKey, TEntity>, IBaseEntityService<TKey, TEntity>, IQueryService<TKey, TEntity>, IGTPEntityService<TKey, TEntity>, IStronglyTypedService, IService, IEntityServiceConfig where TEntity: BizObjPermission
    {
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.BizObjPermission";

        protected AbstractBizObjPermissionService(string entityName) : base(entityName)
        {
        }

        /// <summary>
        /// Both interfaces reach this method, and a null array passed to the non-generic member
        /// arrives here as null.
        /// </summary>
        [Generated]
        protected abstract bool RegPermissions(TEntity[] ObjItem);

        [Generated]
        protected abstract bool ClearPermissions(string[] TargetEntityID);

        [Generated]
        protected abstract bool CheckPermission(string TargetEntityID);

        [Generated]
        protected abstract VALRELIO.Org.Entities.OrgUnit[] GetPermittedOrgUnitList(string TargetEntityID);

        [Generated]
        protected abstract long[] GetPermittedBizObjIdList();

        [Generated]
        protected abstract Filter GetPermissionFilter(string MetaFullName);

        [Generated]
        protected abstract bool AppendPermissions(TEntity[] ObjItem);

        [Generated]
        protected abstract BizPermissionJoinFilter GetPermissionJoinFilter(string MetaFullName);

        /// <summary>
        /// A null array stays null. An item that is a BizObjPermission but not a TEntity makes the
        /// cast throw InvalidCastException before the subclass is called.
        /// </summary>
        [Generated]
        bool IBizObjPermissionService.RegPermissions(BizObjPermission[] ObjItem)
        {
            // The items are converted one by one, so a base-type array of TEntity items is accepted.
            return ((IBizObjPermissionService<TKey, TEntity>) this).RegPermissions(ObjItem == null ? null : System.Array.ConvertAll(ObjItem, item => (TEntity) item));
        }

        [Generated]
        bool IBizObjPermissionService.ClearPermissions(string[] TargetEntityID)
        {
            // Non-generic calls pass through the generic interface rather than straight to the
            // protected method, so a subclass that reimplements the generic interface also
            // receives them.
            return ((IBizObjPermissionService<TKey, TEntity>) this).ClearPermissions(TargetEntityID);
        }

        [Generated]
        bool IBizObjPermissionService.CheckPermission(string TargetEntityID)
        {
            return ((IBizObjPermissionService<TKey, TEntity>) this).CheckPermission(TargetEntityID);
        }

        [Generated]
        VALRELIO.Org.Entities.OrgUnit[] IBizObjPermissionService.GetPermittedOrgUnitList(string TargetEntityID)
        {
            return ((IBizObjPermissionService<TKey, TEntity>) this).GetPermittedOrgUnitList(TargetEntityID);
        }

        [Generated]
        long[] IBizObjPermissionService.GetPermittedBizObjIdList()
        {
            return ((IBizObjPermissionService<TKey, TEntity>) this).GetPermittedBizObjIdList();
        }

        [Generated]
        Filter IBizObjPermissionService.GetPermissionFilter(string MetaFullName)
        {
            return ((IBizObjPermissionService<TKey, TEntity>) this).GetPermissionFilter(MetaFullName);
        }

        [Generated]
        bool IBizObjPermissionService.AppendPermissions(BizObjPermission[] ObjItem)
        {
            // Same item conversion as in RegPermissions.
            return ((IBizObjPermissionService<TKey, TEntity>) this).AppendPermissions(ObjItem == null ? null : System.Array.ConvertAll(ObjItem, item => (TEntity) item));
        }

        [Generated]
        BizPermissionJoinFilter IBizObjPermissionService.GetPermissionJoinFilter(string MetaFullName)
        {
            // Like the other non-generic members, this only casts and forwards, and the result
            // comes unchanged from the subclass's GetPermissionJoinFilter.
            return ((IBizObjPermissionService<TKey, TEntity>) this).GetPermissionJoinFilter(MetaFullName);
        }

        [Generated]
        bool IBizObjPermissionService<TKey, TEntity>.RegPermissions(TEntity[] ObjItem)
        {
            // Inside the class this.RegPermissions binds to the protected abstract method, because
            // an explicit interface member is only reachable through an interface-typed reference,
            // so this call does not recurse.
            return this.RegPermissions(ObjItem);
        }

        [Generated]
        bool IBizObjPermissionService<TKey, TEntity>.ClearPermissions(string[] TargetEntityID)
        {
            return this.ClearPermissions(TargetEntityID);
        }

        [Generated]
        bool IBizObjPermissionService<TKey, TEntity>.CheckPermission(string TargetEntityID)
        {
            return this.CheckPermission(TargetEntityID);
        }

        [Generated]
        VALRELIO.Org.Entities.OrgUnit[] IBizObjPermissionService<TKey, TEntity>.GetPermittedOrgUnitList(string TargetEntityID)
        {
            return this.GetPermittedOrgUnitList(TargetEntityID);
        }

        [Generated]
        long[] IBizObjPermissionService<TKey, TEntity>.GetPermittedBizObjIdList()
        {
            return this.GetPermittedBizObjIdList();
        }

        [Generated]
        Filter IBizObjPermissionService<TKey, TEntity>.GetPermissionFilter(string MetaFullName)
        {
            return this.GetPermissionFilter(MetaFullName);
        }

        [Generated]
        bool IBizObjPermissionService<TKey, TEntity>.AppendPermissions(TEntity[] ObjItem)
        {
            return this.AppendPermissions(ObjItem);
        }

        [Generated]
        BizPermissionJoinFilter IBizObjPermissionService<TKey, TEntity>.GetPermissionJoinFilter(string MetaFullName)
        {
            // Same binding as above: the protected method is called, not this interface member
            // again.
            return this.GetPermissionJoinFilter(MetaFullName);
        }
    }
}
