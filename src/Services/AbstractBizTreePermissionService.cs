namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Auth.Biz.Entities;
    using VALRELIO.Org.Entities;
    using VALRELIO.Org.Services;
    using VALRELIO.Runtime.Biz.Query;
    using VALRELIO.Runtime.Biz.Query.Factory;
    using VALRELIO.Runtime.Biz.Service;
    using VALRELIO.Runtime.Common.Context;
    using VALRELIO.Runtime.Core.Loaders;
    using VALRELIO.Runtime.DataObject;
    using VALRELIO.Runtime.EntityService;
    using VALRELIO.Runtime.EntityService.Conditions;
    using VALRELIO.Runtime.Metadata.Model;
    using VALRELIO.Runtime.Metadata.Model.DataBase;
    using VALRELIO.Runtime.Metadata.Model.Entity;
    using System;

    /// <summary>
    /// <see cref="IBizTreePermissionService"/> 的实体服务 接口。
    /// </summary>
    [Version("1.0.0.0")]
    [Generated]
    public abstract class AbstractBizTreePermissionService<TKey, TEntity> : BaseEntityService<TKey, TEntity>, IBizTreePermissionService, IBizTreePermissionService<TKey, TEntity>
            where TEntity : BizTreePermission
    {
        /// <summary>
        /// 元数据名称。
        /// </summary>
        protected const string METADATA_NAME = "VALRELIO.Auth.Biz.BizTreePermission";

        /// <summary>
        /// 授权。
        /// </summary>
        /// <param name="AuthItem">授权的实体集合</param>
        /// <returns>是否成功执行</returns>
        [Generated]
        protected abstract bool RegPermissions(TEntity[] AuthItem);

        /// <summary>
        /// 清除权限
        /// </summary>
        /// <param name="TargetEntityID">权限目标实体ID集合</param>
        /// <returns>是否成功执行</returns>
        [Generated]
        protected abstract bool ClearPermissions(string[] TargetEntityID);

        /// <summary>
        /// 检查权限
        /// 检查某一个权限目标实体，是否对当前用户授权
        /// </summary>
        /// <param name="TargetEntityID">A string value of TargetEntityID.
        ///  权限目标实体的ID</param>
        /// <returns>传址返回是否存在权限。</returns>
        [Generated]
        protected abstract bool CheckPermission(string TargetEntityID);

        /// <summary>
        /// 获取组织机构列表
        /// </summary>
        /// <param name="TargetEntityID">权限目标实体ID</param>
        /// <returns>组织机构列表</returns>
        [Generated]
        protected abstract OrgUnit[] GetPermittedOrgUnitList(string TargetEntityID);

        /// <summary>
        /// 获取存在权限访问的权限目标实体的编码集合
        /// </summary>
        /// <returns>遵循当前用户权限过滤的权限目标实体编码集合</returns>
        [Generated]
        protected abstract string[] GetPermittedBizObjCodeList();

        /// <summary>
        /// 获取存在权限访问的权限目标实体的Id集合
        /// </summary>
        /// <returns>遵循当前用户权限过滤的权限目标实体的Id集合.</returns>
        [Generated]
        protected abstract long[] GetPermittedBizObjIdList();

        /// <summary>
        /// 获取权限过滤条件
        /// 获取指定实体名称获取其对应的数据权限过滤条件。
        /// </summary>
        /// <param name="TargetEntityName">The name of the TargetEntity</param>
        /// <returns>与指定实体关联以后的权限过滤条件.</returns>
        [Generated]
        protected abstract Filter GetPermissionFilter(string TargetEntityName);

        /// <summary>
        /// 添加权限
        /// </summary>
        /// <param name="ObjItem">权限实体集合</param>
        /// <remarks>重复添加权限没有关系。</remarks>
        /// <returns>是否成功执行</returns>
        [Generated]
        protected abstract bool AppendPermissions(TEntity[] ObjItem);

        /// <summary>
        /// 获取当前权限。
        /// </summary>
        /// <param name="FullCode">代码集合</param>
        /// <returns>当前实体对象</returns>
        [Generated]
        protected abstract TEntity[] GetCurrentAuthItems(string[] FullCode);

        /// <summary>
        /// 获取权限连接条件。
        ///  获取指定实体名称的数据权限的获取的连接条件。
        /// </summary>
        /// <param name="TargetEntityName">The name of the Entity</param>
        /// <remarks>与指定实体关联以后的权限过滤条件.</remarks>
        /// <returns></returns>
        [Generated]
        protected abstract BizPermissionJoinFilter GetPermissionJoinFilter(string TargetEntityName);

        /// <summary>
        /// 初始化 <see cref="AbstractBizTreePermissionService{TKey, TEntity}"/> 类。
        /// </summary>
        /// <param name="entityName">实体名称</param>
        protected AbstractBizTreePermissionService(string entityName)
            : base(entityName)
        {
        }

        /// <summary>
        /// The explicit non-generic interface members convert the base-type arrays item by item
        /// to TEntity[], so a plain BizTreePermission[] of TEntity items is accepted.
        /// </summary>
        [Generated]
        bool IBizTreePermissionService.RegPermissions(BizTreePermission[] AuthItem)
        {
            return this.RegPermissions(AuthItem == null ? null : Array.ConvertAll(AuthItem, item => (TEntity)item));
        }

        [Generated]
        bool IBizTreePermissionService.ClearPermissions(String[] TargetEntityID)
        {
            return this.ClearPermissions(TargetEntityID);
        }

        [Generated]
        bool IBizTreePermissionService.CheckPermission(String TargetEntityID)
        {
            return this.CheckPermission(TargetEntityID);
        }

        [Generated]
        VALRELIO.Org.Entities.OrgUnit[] IBizTreePermissionService.GetPermittedOrgUnitList(String TargetEntityID)
        {
            return this.GetPermittedOrgUnitList(TargetEntityID);
        }

        [Generated]
        String[] IBizTreePermissionService.GetPermittedBizObjCodeList()
        {
            return this.GetPermittedBizObjCodeList();
        }

        [Generated]
        Int64[] IBizTreePermissionService.GetPermittedBizObjIdList()
        {
            return this.GetPermittedBizObjIdList();
        }

        [Generated]
        VALRELIO.Runtime.Biz.Query.Filter IBizTreePermissionService.GetPermissionFilter(String TargetEntityName)
        {
            return this.GetPermissionFilter(TargetEntityName);
        }

        [Generated]
        bool IBizTreePermissionService.AppendPermissions(BizTreePermission[] ObjItem)
        {
            return this.AppendPermissions(ObjItem == null ? null : Array.ConvertAll(ObjItem, item => (TEntity)item));
        }

        [Generated]
        BizTreePermission[] IBizTreePermissionService.GetCurrentAuthItems(String[] FullCode)
        {
            // Always succeeds, because TEntity derives from BizTreePermission and reference arrays
            // are covariant. Writing a base-typed element into the returned array later throws
            // ArrayTypeMismatchException.
            return (BizTreePermission[])(object)this.GetCurrentAuthItems(FullCode);
        }

        [Generated]
        BizPermissionJoinFilter IBizTreePermissionService.GetPermissionJoinFilter(String TargetEntityName)
        {
            return this.GetPermissionJoinFilter(TargetEntityName);
        }

        #region IBizTreePermissionService<TKey,TEntity> 成员

        /// <summary>
        /// [VALRELIO]授权
        ///  授权。
        /// </summary>
        /// <param name="AuthItem">授权的实体集合</param>
        /// <returns>是否成功执行</returns>
        [Generated]
        bool IBizTreePermissionService<TKey, TEntity>.RegPermissions(TEntity[] AuthItem)
        {
            // The generic interface members forward to the abstract methods without casting, so
            // the concrete subclass decides all behaviour for both interface views.
            return this.RegPermissions(AuthItem);
        }

        /// <summary>
        /// [VALRELIO]清除权限
        /// 清除权限
        /// </summary>
        /// <param name="TargetEntityID">权限目标实体ID集合</param>
        /// <returns>是否成功执行</returns>
        [Generated]
        bool IBizTreePermissionService<TKey, TEntity>.ClearPermissions(string[] TargetEntityID)
        {
            return this.ClearPermissions(TargetEntityID);
        }

        /// <summary>
        /// [VALRELIO]检查权限
        /// 检查某一个权限目标实体，是否对当前用户授权
        /// </summary>
        /// <param name="TargetEntityID">A string value of TargetEntityID.
        ///  权限目标实体的ID</param>
        /// <returns>传址返回是否存在权限。</returns>
        [Generated]
        bool IBizTreePermissionService<TKey, TEntity>.CheckPermission(string TargetEntityID)
        {
            return this.CheckPermission(TargetEntityID);
        }

        /// <summary>
        /// [VALRELIO]获取组织列表
        /// 获取组织机构列表
        /// </summary>
        /// <param name="TargetEntityID">权限目标实体ID</param>
        /// <returns>组织机构列表</returns>
        [Generated]
        VALRELIO.Org.Entities.OrgUnit[] IBizTreePermissionService<TKey, TEntity>.GetPermittedOrgUnitList(string TargetEntityID)
        {
            return this.GetPermittedOrgUnitList(TargetEntityID);
        }

        /// <summary>
        /// [VALRELIO]获取实体集合
        /// 获取存在权限访问的权限目标实体的编码集合
        /// </summary>
        /// <returns>遵循当前用户权限过滤的权限目标实体编码集合</returns>
        [Generated]
        string[] IBizTreePermissionService<TKey, TEntity>.GetPermittedBizObjCodeList()
        {
            // Codes and IDs are separate abstract members, so a subclass must keep the two lists
            // consistent itself.
            return this.GetPermittedBizObjCodeList();
        }

        /// <summary>
        /// [VALRELIO]获取实体的Id集合
        /// 获取存在权限访问的权限目标实体的Id集合
        /// </summary>
        /// <returns>遵循当前用户权限过滤的权限目标实体的Id集合.</returns>
        [Generated]
        long[] IBizTreePermissionService<TKey, TEntity>.GetPermittedBizObjIdList()
        {
            return this.GetPermittedBizObjIdList();
        }

        /// <summary>
        /// [VALRELIO]获取实体的权限过滤
        /// 获取权限过滤条件
        /// 获取指定实体名称获取其对应的数据权限过滤条件。
        /// </summary>
        /// <param name="TargetEntityName">The name of the TargetEntity</param>
        /// <returns>与指定实体关联以后的权限过滤条件.</returns>
        [Generated]
        Filter IBizTreePermissionService<TKey, TEntity>.GetPermissionFilter(string TargetEntityName)
        {
            return this.GetPermissionFilter(TargetEntityName);
        }

        /// <summary>
        /// [VALRELIO]添加权限
        /// 添加权限
        /// </summary>
        /// <param name="ObjItem">权限实体集合</param>
        /// <remarks>重复添加权限没有关系。</remarks>
        /// <returns>是否成功执行</returns>
        [Generated]
        bool IBizTreePermissionService<TKey, TEntity>.AppendPermissions(TEntity[] ObjItem)
        {
            return this.AppendPermissions(ObjItem);
        }

        /// <summary>
        /// [VALRELIO]获取当前授权
        /// 获取当前权限。
        /// </summary>
        /// <param name="FullCode">代码集合</param>
        /// <returns>当前实体对象</returns>
        [Generated]
        TEntity[] IBizTreePermissionService<TKey, TEntity>.GetCurrentAuthItems(string[] FullCode)
        {
            return this.GetCurrentAuthItems(FullCode);
        }

        /// <summary>
        /// [VALRELIO]获取权限连接条件
        /// 获取权限连接条件。
        /// 获取指定实体名称的数据权限的获取的连接条件。
        /// </summary>
        /// <param name="TargetEntityName">The name of the Entity</param>
        /// <remarks>与指定实体关联以后的权限过滤条件.</remarks>
        /// <returns></returns>
        [Generated]
        BizPermissionJoinFilter IBizTreePermissionService<TKey, TEntity>.GetPermissionJoinFilter(string TargetEntityName)
        {
            // The value is forwarded unchanged.
            return this.GetPermissionJoinFilter(TargetEntityName);
        }

        #endregion
    }
}
