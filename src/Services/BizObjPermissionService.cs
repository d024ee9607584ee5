/*
 * Stores and queries object-level permission rows, each linking a TargetID to an org unit given by
 * OrgUnitID and OrgUnitType. All writes go through AddPermissions, which checks every row with
 * IsLegal and compares the input with the stored rows using BizObjPermissionCompare.
 * RegPermissions replaces the set stored for the given targets, while AppendPermissions only adds
 * to it. Reads first build a filter for the current user with GetCurrentUserPermitted. That filter
 * is then used to count rows, list rows, or become a subquery or join over another entity's data.
 */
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
    using System.Collections.Generic;
    using System.Linq;
    using VALRELIO.Services.Identification;


    /// <summary>
    /// <see cref="IBizObjPermissionService"/> 的实体服务抽象实现类
    /// </summary>
    /// <typeparam name="TKey">实体数据的主键类型</typeparam>
    /// <typeparam name="TEntity">实体类型</typeparam>
    [Business("VALRELIO.Auth.Biz.BizObjPermission", MetadataRuntimeType.Composite)]
    public abstract class BizObjPermissionService<TKey, TEntity> : AbstractBizObjPermissionService<TKey, TEntity>
        where TEntity : BizObjPermission
    {
        private static readonly IFrameworkFacadeService target = new FrameworkFacadeService();

        /// <summary>
        /// 获取数据权限目标实体的存储路径。
        /// </summary>
        /// <returns></returns>
        private string GetTargetEntityPath()
        {
            // Resolves the storage path from this service's EntityName; GetPermissionFilter uses
            // it as the source of its subquery.
            string Path = AuthServiceUtil.GetDataPermissionTargetMeta(this.EntityName);
            return Path;
        }

        /// <summary>
        /// 检查实体合法性
        /// </summary>
        /// <param name="entity">实体</param>
        /// <returns>实体合理性。</returns>
        private static bool IsLegal(TEntity entity)
        {
            // A null row is illegal, so AddPermissions rejects the whole array and the comparer
            // treats the row as unequal to everything.
            if (entity == null)
            {
                return false;
            }

            // A row needs a non-empty code, a positive OrgUnitID and an OrgUnitType from 0 to 4
            // inclusive; for example, OrgUnitType 5 or OrgUnitID 0 fails.
            if (string.IsNullOrEmpty(entity.OrgUnitCode) || entity.OrgUnitID <= 0 || entity.OrgUnitType < 0 || entity.OrgUnitType > 4)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取当前用户的过滤条件。
        /// </summary>
        /// <returns></returns>
        private Filter GetCurrentUserPermitted()
        {
            var Group = new List<Filter>();
            long Id;

            // A session UserID that does not parse as a long gets a filter matching no rows, so
            // every read built on this filter returns nothing.
            if (!long.TryParse(DataContextManager.SessionContext.UserID, out Id))
            {
                return Filter.AlwaysFalse();
            }
            var DeptList = new List<long>();
            var CUserList = new List<long>();
            var RoleList = new List<long>();
            // Fills the three lists for this user; each non-empty list becomes one clause that
            // pairs its ids with a fixed OrgUnitType.
            OrgUtils.GetUserDeptsAndRoles(Id, DeptList, CUserList, RoleList);
            if (DeptList.Count > 0)
            {
                Group.Add(Filter.In("OrgUnitID", DeptList.ToArray()) & Filter.Equal("OrgUnitType", 0));
            }
            if (CUserList.Count > 0)
            {
                Group.Add(Filter.In("OrgUnitID", CUserList.ToArray()) & Filter.Equal("OrgUnitType", 2));
            }
            if (RoleList.Count > 0)
            {
                Group.Add(Filter.In("OrgUnitID", RoleList.ToArray()) & Filter.Equal("OrgUnitType", 3));
            }
            // The user's own clause is always added, so the OR group is never empty. Example: user
            // 42 in departments 3 and 4, with no other links, gives (OrgUnitID in 3,4 and
            // OrgUnitType 0) or (OrgUnitType 1 and OrgUnitID 42).
            Group.Add(Filter.Equal("OrgUnitType", 1) & Filter.Equal("OrgUnitID", Id));
            return Filter.Group(GroupFilterType.Or, Group.ToArray());
        }

        /// <summary>
        /// 添加权限
        /// </summary>
        /// <param name="obj">权限实体集合</param>
        /// <param name="isAppend">传入true表示为纯粹追加权限。</param>
        /// <remarks>重复添加权限没有关系。</remarks>
        /// <returns>是否成功执行</returns>
        private bool AddPermissions(TEntity[] obj, bool isAppend)
        {
            // A null array or any illegal item fails the whole call before anything is written.
            if (obj == null)
            {
                return false;
            }
            if (obj.Any(item => !IsLegal(item)))
            {
                return false;
            }
            ////得到可能会重复值
            var filter = Filter.In("TargetID", obj.Select(item => item.TargetID).ToArray());
            // Loads every stored row for the targets named in the input; this is the set the input
            // is compared against.
            var permissions = this.GetEntityList(new Criteria().SetFilter(filter));

            // Rows that are in the input but not yet stored are new. Except also drops duplicates
            // within the input, so a row given twice is inserted once.
            var entities = obj.Except(permissions, new BizObjPermissionCompare());

            // Stored rows for these targets that the input no longer lists. A stored illegal row
            // never compares equal to anything, so it always lands here.
            var needDeleteEntities = permissions.Except(obj, new BizObjPermissionCompare());

            foreach (var item in entities)
            {
                this.InsertEntity(item);
            }

            // Only registration deletes. Example: for target T1 with input (OrgUnitID 5, type 0)
            // and stored rows (5, 0) and (7, 3), nothing is inserted and (7, 3) is removed;
            // AppendPermissions would keep it.
            if (!isAppend)
            {
                foreach (var item in needDeleteEntities)
                {
                    // Deletes by the same three fields the comparer matches on, so every stored
                    // copy of that grant is removed.
                    var condition = Condition.Equal("TargetID", item.TargetID) & Condition.Equal("OrgUnitID", item.OrgUnitID) & Condition.Equal("OrgUnitType", item.OrgUnitType);
                    EntityServiceUtils.DeleteEntity(this.DataSourceName, this.EntityName, condition);
                }
            }
            return true;
        }

        /// <summary>
        /// 给权限目标实体注册权限。
        /// </summary>
        /// <param name="obj">权限实体集合</param>
        /// <returns>是否成功执行</returns>
        [Generated]
        protected override bool RegPermissions(TEntity[] obj)
        {
            return this.AddPermissions(obj, false);
        }

        /// <summary>
        /// 追加权限值。
        /// </summary>
        /// <param name="ObjItem">权限实体集合</param>
        /// <returns>是否成功执行</returns>
        protected override bool AppendPermissions(TEntity[] ObjItem)
        {
            return this.AddPermissions(ObjItem, true);
        }

        /// <summary>
        /// 清除权限
        /// </summary>
        /// <param name="TargetEntityID">权限目标实体ID集合</param>
        /// <returns>是否成功执行</returns>
        [Generated]
        protected override bool ClearPermissions(string[] TargetEntityID)
        {
            // Removes every row for the listed targets, whatever their org unit, and the result is
            // always true.
            EntityServiceUtils.DeleteEntity(this.DataSourceName, this.EntityName, Condition.In("TargetID", TargetEntityID));
            return true;
        }

        /// <summary>
        /// 检查某一个权限目标实体，是否对当前用户授权
        /// </summary>
        /// <param name="TargetEntityID">A string value of TargetEntityID.
        /// 权限目标实体的ID</param>
        /// <returns>传址返回是否存在权限。</returns>
        [Generated]
        protected override bool CheckPermission(string TargetEntityID)
        {
            // Returns true when at least one row grants this target to the user through any of the
            // user's clauses; a non-numeric session user always gets false.
            var filter = this.GetCurrentUserPermitted() & Filter.Equal("TargetID", TargetEntityID);
            var q = this.GetEntityListCount(new Criteria().SetFilter(filter));
            return q > 0;
        }

        /// <summary>
        /// 获取对指定权限目标实体授权的组织机构列表。
        /// </summary>
        /// <param name="TargetEntityID">权限目标实体ID</param>
        /// <returns>得到的组织机构列表。</returns>
        [Generated]
        protected override OrgUnit[] GetPermittedOrgUnitList(string TargetEntityID)
        {
            var filter = Filter.Equal("TargetID", TargetEntityID);
            var value = this.GetEntityList(new Criteria().SetFilter(filter));
            // Only the type and id are set on these stubs; the org service turns them into the
            // returned org units.
            var query = value.Select(item => new OrgUnit
            {
                ObjType = item.OrgUnitType,
                Id = item.OrgUnitID
            });
            var service = ServiceFactory.GetService<IOrgObjectService>();
            var result = service.GetOrgUnitListByOrgUnit(query.ToArray());
            return result;
        }

        /// <summary>
        /// 获取存在权限访问的权限目标实体的编码集合。
        /// </summary>
        /// <returns>遵循当前用户权限过滤的权限目标实体编码集合</returns>
        [Generated]
        protected override long[] GetPermittedBizObjIdList()
        {
            var filter = this.GetCurrentUserPermitted();
            var entities = this.GetEntityList(new Criteria().SetFilter(filter));
            // Produces one id per matching row, so a target granted through several org units
            // appears more than once.
            var query = entities.Select(item => item.TargetID);
            return query.ToArray();
        }

        /// <summary>
        /// 获取指定实体名称获取其对应的数据权限过滤条件。
        /// </summary>
        /// <param name="TargetEntityName">The name of the TargetEntity</param>
        /// <returns>与指定实体关联以后的权限过滤条件.</returns>
        [Generated]
        protected override Filter GetPermissionFilter(string TargetEntityName)
        {
            // A session user id of "0" skips all checks and gets a filter that matches everything.
            bool isAdmin = VALRELIO.Services.Identification.SessionContext.Current.UserID == "0";
            if (isAdmin)
            {
                return Filter.AlwaysTrue();
            }
            string TargetPath = GetTargetEntityPath();
            IAdvanceFilterFactory factory = DataPermissionFilterFactory.Instance;
            Filter UserFilter = GetCurrentUserPermitted();
            IEntityInfo TargetMeta = MetadataHelper.Instance.GetEntityInfo(TargetEntityName);
            // The result stays always-false when the target metadata is missing or is neither an
            // entity nor an entity query, so an unknown target exposes no rows.
            Filter Result = Filter.AlwaysFalse();
            if (TargetMeta != null)
            {
                if (TargetMeta.ObjectType == RootObjectType.Entity)
                {
                    // Restricts the target to rows whose key is among the TargetID values of the
                    // permission rows that match the user filter.
                    Result = factory.SubQuery(TargetPath, SubQueryOperatorType.In, UserFilter, "TargetID", this.GetMetadataName());
                }
                else if (TargetMeta.ObjectType == RootObjectType.EntityQuery)
                {
                    // Entity queries are passed to AuthServiceUtil, with TargetID as the field
                    // that links the two.
                    Result = GetQueryPermissionFilter(TargetEntityName, UserFilter);
                }
            }
            return Result;
        }

        private Filter GetQueryPermissionFilter(string TargetMetaFullName, Filter UserFilter)
        {
            Filter Result = AuthServiceUtil.GetQueryPermissionFilter(this.EntityName, "TargetID", TargetMetaFullName, UserFilter);
            return Result;
        }

        /// <summary>
        /// 获取指定实体名称的数据权限的获取的连接条件。
        /// </summary>
        /// <param name="TargetEntityName">The name of the Entity</param>
        /// <remarks>与指定实体关联以后的权限过滤条件.</remarks>
        /// <returns></returns>
        protected override BizPermissionJoinFilter GetPermissionJoinFilter(string TargetEntityName)
        {
            Filter UserFilter = GetCurrentUserPermitted();
            // AuthServiceUtil decides between admin, forbid and normal, and its status is mapped
            // onto the entity enum. SubQuery is copied in every case, but JoinStatement only when
            // the status is normal.
            AuthQueryResult result = AuthServiceUtil.GetJoinedPermissionFilter(this.EntityName, "TargetID", TargetEntityName, UserFilter);
            BizPermissionJoinFilter jf = new BizPermissionJoinFilter();
            jf.SubQuery = result.SubQuery;
            if (result.Statu == ResultStatu.Admin)
            {
                jf.Statu = VALRELIO.Auth.Biz.Entities.ResultStatu.Admin;
                return jf;
            }
            if (result.Statu == ResultStatu.Forbid)
            {
                jf.Statu = VALRELIO.Auth.Biz.Entities.ResultStatu.Forbid;
                return jf;
            }
            jf.Statu = VALRELIO.Auth.Biz.Entities.ResultStatu.Normal;
            jf.JoinStatement = result.JoinStatement;
            return jf;
        }

        /// <summary>
        /// 初始化 <see cref="BizObjPermissionService{TKey, TEntity}"/> 类。
        /// </summary>
        /// <param name="entityName">实体名称。</param>
        protected BizObjPermissionService(string entityName)
            : base(entityName)
        {
        }

        /// <summary>
        /// Two rows count as the same grant when OrgUnitID, OrgUnitType and TargetID all match.
        /// Illegal rows are unequal even to themselves and all hash to 0, which keeps Equals and
        /// GetHashCode consistent for Except.
        /// </summary>
        private sealed class BizObjPermissionCompare : IEqualityComparer<TEntity>
        {
            public bool Equals(TEntity x, TEntity y)
            {
                if (!IsLegal(x) || !IsLegal(y))
                {
                    return false;
                }
                return x.OrgUnitID == y.OrgUnitID && x.OrgUnitType == y.OrgUnitType && x.TargetID == y.TargetID;
            }

            public int GetHashCode(TEntity obj)
            {
                if (!IsLegal(obj))
                {
                    return 0;
                }
                return obj.OrgUnitID.GetHashCode() ^ obj.OrgUnitType.GetHashCode() ^ obj.TargetID.GetHashCode();
            }
        }
    }
}
