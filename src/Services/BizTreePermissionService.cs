/*
 * Manages data-level permission rows for the entity named at construction. Each row ties an
 * organization unit (OrgUnitType plus OrgUnitID) to a permitted target (TargetID plus TargetCode).
 * GetCurrentUserPermitted turns the session user into an OR filter over the rows granted to them
 * directly or through the org units OrgUtils returns, and the lookups, the single-target check and
 * the query-filter builders all start from that filter. Writes go through AddPermissions, which
 * validates the whole batch, reads the stored rows for the same targets and compares them by org
 * unit and target, inserting only new rows and, unless appending, deleting rows no longer listed.
 * A session UserID of "0" bypasses the user filter in GetPermissionFilter and GetCurrentAuthItems.
 */
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Org.Services;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Query.Factory;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Common.Context;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Org.Entities;
using VALRELIO.Services.Identification;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALRELIO.Auth.Biz.Services
{
    /// <summary>
    /// 数据级权限操作服务类
    /// 
    /// 【注意权限实体表存储的属性】
    /// 
    ///     OrgUnitType 为组织机构类型(Dept=0, User=1, Role=2, RoleGroup=3, Post=4),
    ///     OrgUnitID 为组织机构标识,
    ///     TargetCode 为权限对象编码,
    ///     TargetID 为权限对象ID
    /// 
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TEntity"></typeparam>
    [Business("VALRELIO.Auth.Biz.BizTreePermission")]
    public abstract class BizTreePermissionService<TKey, TEntity> : AbstractBizTreePermissionService<TKey, TEntity>
        where TEntity : BizTreePermission
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="entityName"></param>
        protected BizTreePermissionService(string entityName)
            : base(entityName)
        {
        }
        #endregion

        #region 私有方法
        /// <summary>
        /// Resolves, through AuthServiceUtil, the metadata path for this permission entity's
        /// targets; GetPermissionFilter uses it as the subquery path.
        /// </summary>
        private string GetTargetEntityPath()
        {
            var queryPath = AuthServiceUtil.GetDataPermissionTargetMeta(EntityName);
            return queryPath;
        }

        private static readonly IFrameworkFacadeService target = new FrameworkFacadeService();

        /// <summary>
        /// 获取当前登陆用户，所被授权访问的所有可见对象的Filter集合，用于各种这个对象权限判断。
        /// </summary>
        /// <returns></returns>
        private static Filter GetCurrentUserPermitted()
        {
            // Every grant source adds one alternative here and they are OR'ed at the end, so a row
            // matching any one of them counts as granted to the user.
            List<Filter> Filters = new List<Filter>();

            long userID;
            // A UserID that does not parse as a long makes the filter match nothing, so
            // CheckPermission returns false and the list methods return empty results.
            if (!long.TryParse(DataContextManager.SessionContext.UserID, out userID))
            {
                //如果当前登陆用户不是合法用户，直接返回false
                return Filter.AlwaysFalse();
            }

            List<long> userPermitted = new List<long>();
            List<long> depts = new List<long>();
            List<long> roles = new List<long>();
            // OrgUtils fills the three lists in place with ids related to this user; each list is
            // then matched against its own fixed OrgUnitType value.
            OrgUtils.GetUserDeptsAndRoles(userID, userPermitted, depts, roles);

            // Empty lists are skipped so no In condition without values is built. Example: user 7
            // whose second list holds 3 and whose other lists are empty gets (OrgUnitID in [3] and
            // OrgUnitType 2) OR (OrgUnitType 1 and OrgUnitID 7).
            if (userPermitted.Count > 0)
                Filters.Add(Filter.In("OrgUnitID", userPermitted.ToArray()) & Filter.Equal("OrgUnitType", 0));

            if (depts.Count > 0)
                Filters.Add(Filter.In("OrgUnitID", depts.ToArray()) & Filter.Equal("OrgUnitType", 2));

            if (roles.Count > 0)
                Filters.Add(Filter.In("OrgUnitID", roles.ToArray()) & Filter.Equal("OrgUnitType", 3));

            //最后一个是用户自己的权限，肯定是最大权限
            Filters.Add(Filter.Equal("OrgUnitType", 1) & Filter.Equal("OrgUnitID", userID));

            //or之后的完整条件。
            Filter userFilter = Filter.Group(GroupFilterType.Or, Filters.ToArray());
            return userFilter;
        }

        /// <summary>
        /// A row passes only with a non-empty OrgUnitCode and TargetCode, a positive OrgUnitID and
        /// an OrgUnitType from 0 to 4, and null is rejected; the comparer below relies on this too,
        /// so rows failing it never compare equal.
        /// </summary>
        private static bool IsLegal(TEntity entity)
        {
            if (entity == null) return false;
            if (string.IsNullOrEmpty(entity.OrgUnitCode) || entity.OrgUnitID <= 0 || entity.OrgUnitType < 0
                || entity.OrgUnitType > 4 || string.IsNullOrEmpty(entity.TargetCode))
                return false;
            return true;
        }
        #endregion

        #region Protected
        /// <summary>
        /// 获取此用户具有访问权限的对象的编码
        /// </summary>
        /// <returns></returns>
        [Generated]
        protected override string[] GetPermittedBizObjCodeList()
        {
            // One TargetCode is returned per matching row, so a target granted through several org
            // units appears several times.
            var userFilter = GetCurrentUserPermitted();
            var r = GetEntityList(new Criteria().SetFilter(userFilter));
            return r.Select(item =>
                            {
                                return item.TargetCode;
                            }).ToArray();
        }

        /// <summary>
        /// 注册访问权限列表
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        private bool AddPermissions(TEntity[] p, bool isAppend)
        {
            // A null array, or any single illegal entry, rejects the whole batch with false before
            // anything is read or written.
            if (p == null) return false;
            //检查数据合法性
            if (p.Any(e => !IsLegal(e))) return false;

            //获取当前TargetID集合下，已经存在的授权情况。
            var bizObjIDs = p.Select(e => Filter.Equal("TargetID", e.TargetID)).ToList();
            // One OR'ed TargetID equality per entry fetches every stored row for the touched
            // targets, whichever org unit holds them; rows for other targets are never considered.
            var queryFilter = Filter.Group(GroupFilterType.Or, bizObjIDs.ToArray());
            var permissions = GetEntityList(new Criteria().SetFilter(queryFilter));

            //现在p数组是所有预授权的结果，其中一些是新增加的授权，一些是老的授权，需要验重。
            var authAdded = p.Except(permissions, new BizTreePermissionCompare()); //在p中但不在permissions中，确保不能添加相同的授权行为。
            // Except with the comparer matches on OrgUnitID, OrgUnitType and TargetID and yields
            // distinct items, so duplicates in p are inserted once. Example: p grants A and B on
            // target 10 and the stored rows are A and C on 10; authAdded is B and authRemove is C.
            // A stored row that fails IsLegal never matches, so it always lands in authRemove.
            var authRemove = permissions.Except(p, new BizTreePermissionCompare());

            //++add 
            foreach (TEntity item in authAdded)
                InsertEntity(item);

            // 如果是追加行为，那么不移除原来已经授权的对象。
            if (!isAppend)
            {
                //--remove
                foreach (TEntity item in authRemove)
                {
                    // Deletion keys on the same three fields the comparer uses, so every stored
                    // row with that org unit and target is removed, duplicates included.
                    var condition = Condition.Equal("TargetID", item.TargetID) & Condition.Equal("OrgUnitID", item.OrgUnitID)
                                                                              & Condition.Equal("OrgUnitType", item.OrgUnitType);
                    EntityServiceUtils.DeleteEntity(DataSourceName, EntityName, condition);
                }
            }

            // True is returned once the inserts and deletes have run; this method catches no
            // exceptions from them.
            return true;
        }

        /// <summary>
        /// 注册访问权限列表, 不能存在重复的权限条目
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        [Generated]
        protected override bool RegPermissions(TEntity[] p)
        {
            // Replace mode: for each TargetID present in p, stored rows not listed in p are
            // deleted, while targets absent from p keep their rows.
            return AddPermissions(p, false);
        }

        /// <summary>
        /// 往BizObject里面添加权限
        /// </summary>
        /// <param name="ObjItem"></param>
        /// <returns></returns>
        protected override bool AppendPermissions(TEntity[] ObjItem)
        {
            // Append mode: only missing rows are inserted and no stored row is deleted.
            return AddPermissions(ObjItem, true);
        }

        /// <summary>
        /// 清空此资源的全部授权
        /// </summary>
        /// <param name="TargetEntityID"></param>
        /// <returns></returns>
        [Generated]
        protected override bool ClearPermissions(string[] TargetEntityID)
        {
            // Removes every row for the given targets regardless of org unit, and reports true
            // without checking how many rows were removed.
            EntityServiceUtils.DeleteEntity(DataSourceName, EntityName, Condition.In("TargetID", TargetEntityID));
            return true;
        }

        /// <summary>
        /// 检验是否具有访问权限 
        /// </summary>
        /// <param name="TargetEntityID"></param>
        /// <returns></returns>
        [Generated]
        protected override bool CheckPermission(string TargetEntityID)
        {
            // One row granted to the current user for this exact TargetID is enough; the count
            // only needs to exceed zero.
            var userFilter = GetCurrentUserPermitted();
            var queryFilter = userFilter & Filter.Equal("TargetID", TargetEntityID);
            int cot = GetEntityListCount(new Criteria().SetFilter(queryFilter));
            return cot > 0;
        }

        /// <summary>
        /// 获取被授权访问某个资源的组织机构单元列表
        /// </summary>
        /// <returns></returns>
        [Generated]
        protected override OrgUnit[] GetPermittedOrgUnitList(string TargetEntityID)
        {
            // Not restricted to the current user: every org unit holding a row for this target is
            // returned.
            var queryFilter = Filter.Equal("TargetID", TargetEntityID);
            var ret = GetEntityList(new Criteria().SetFilter(queryFilter));
            // Only type and id are copied from each row; the org object service in the next step
            // returns the full units for them.
            var orgUnit = ret.Select(item => new OrgUnit
                                    {
                                        ObjType = item.OrgUnitType,
                                        Id = item.OrgUnitID

                                    });

            IOrgObjectService svc = ServiceFactory.GetService<IOrgObjectService>();
            OrgUnit[] list = svc.GetOrgUnitListByOrgUnit(orgUnit.ToArray());
            return list;
        }

        /// <summary>
        /// Like the code list, but returns the TargetID of each row granted to the current user,
        /// duplicates included.
        /// </summary>
        [Generated]
        protected override long[] GetPermittedBizObjIdList()
        {
            var userFilter = GetCurrentUserPermitted();
            var permissions = GetEntityList(new Criteria().SetFilter(userFilter));
            var bizObjs = permissions.Select(item => { return item.TargetID; });
            return bizObjs.ToArray();
        }

        //权限对象为entityName，以TargetEntityName作为受访问目标名称。
        //realy作为以这个权限目标下的被访问项目键，一般值为ID
        private Filter GetQueryPermissionFilter(string TargetMetaFullName, Filter UserFilter)
        {
            // Passes TargetID as the column of this permission entity that is matched against the
            // target view.
            var filter = AuthServiceUtil.GetQueryPermissionFilter(EntityName, "TargetID", TargetMetaFullName, UserFilter);
            return filter;
        }

        /// <summary>
        /// 获取当前用户对某个对象的权限条件
        /// </summary>
        /// <returns></returns>
        [Generated]
        protected override Filter GetPermissionFilter(string TargetEntityName)
        {
            // A UserID of "0" is treated as administrator and gets an always-true filter, skipping
            // every lookup below.
            bool isAdmin = SessionContext.Current.UserID == "0";
            if (isAdmin)
                return Filter.AlwaysTrue();
           
            var path = GetTargetEntityPath();
            IAdvanceFilterFactory fac = DataPermissionFilterFactory.Instance;
            Filter UserFilter = GetCurrentUserPermitted();
            // The target's metadata decides the filter shape; an unknown name or any other object
            // type keeps the always-false filter, so nothing is visible.
            var entityinfo = MetadataHelper.Instance.GetEntityInfo(TargetEntityName);

            Filter queryFilter = Filter.AlwaysFalse();
            if (entityinfo != null)
            {
                // For a business entity, target rows are limited to TargetIDs found by a subquery
                // over the path from GetTargetEntityPath using the user filter; a logical view
                // goes through AuthServiceUtil instead.
                if (entityinfo.ObjectType == RootObjectType.BusinessEntity)
                    queryFilter = fac.SubQuery(path, SubQueryOperatorType.InSubQuery, UserFilter, "TargetID", GetMetadataName());
                else if (entityinfo.ObjectType == RootObjectType.LogicalView)
                    queryFilter = GetQueryPermissionFilter(TargetEntityName, UserFilter);
            }

            return queryFilter;
        }

        [Generated]
        protected override TEntity[] GetCurrentAuthItems(string[] FullCode)
        {
            // Admin is detected as in GetPermissionFilter, but here it only drops the user
            // restriction; the code conditions still apply.
            bool isAdmin = SessionContext.Current.UserID == "0";

            List<Filter> filters = new List<Filter>();
            Filter queryFilter = Filter.AlwaysTrue();
            // Each code becomes a Like condition on TargetCode and they are OR'ed together; a null
            // or empty FullCode adds none, leaving the group with no members.
            if (FullCode != null && FullCode.Count() > 0)
            {
                FullCode.ToList().ForEach(item =>
                {
                    filters.Add(Filter.Like("TargetCode", item));
                });
            }
            queryFilter &= Filter.Group(GroupFilterType.Or, filters.ToArray());

            //如果不是管理员
            if (!isAdmin)
            {
                // For every other user the result is further limited to rows granted to them.
                var UserFilter = GetCurrentUserPermitted();
                queryFilter &= UserFilter;
            }

            var ret = GetEntityList(new Criteria().SetFilter(queryFilter));
            return ret.ToArray();
        }


        /// <summary>
        /// Maps the AuthServiceUtil result onto this module's status values. Admin and Forbid
        /// return at once with only the SubQuery copied, while Normal also carries the
        /// JoinStatement.
        /// </summary>
        protected override BizPermissionJoinFilter GetPermissionJoinFilter(string TargetEntityName)
        {
            var userFilter = GetCurrentUserPermitted();
            AuthQueryResult qr = AuthServiceUtil.GetJoinedPermissionFilter(EntityName, "TargetID", TargetEntityName, userFilter);
            BizPermissionJoinFilter ret = new BizPermissionJoinFilter();
            ret.SubQuery = qr.SubQuery;
            if (qr.Statu == ResultStatu.Admin)
            {
                ret.Statu = VALRELIO.Auth.Biz.Entities.ResultStatu.Admin;
                return ret;
            }
            else if (qr.Statu == ResultStatu.Forbid)
            {
                ret.Statu = VALRELIO.Auth.Biz.Entities.ResultStatu.Forbid;
                return ret;
            }
            ret.Statu = VALRELIO.Auth.Biz.Entities.ResultStatu.Normal;
            ret.JoinStatement = qr.JoinStatement;
            return ret;
        }
        #endregion

        #region compare
        /// <summary>
        /// For diffing, a permission row is identified by OrgUnitID, OrgUnitType and TargetID;
        /// OrgUnitCode and TargetCode are ignored.
        /// </summary>
        private sealed class BizTreePermissionCompare : IEqualityComparer<TEntity>
        {
            public bool Equals(TEntity x, TEntity y)
            {
                if (x == null) return false;
                if (y == null) return false;

                // Null or illegal rows are unequal to everything, themselves included, so Except
                // never treats them as matches.
                if (!IsLegal(x) || !IsLegal(y)) return false;

                return x.OrgUnitID == y.OrgUnitID && x.OrgUnitType == y.OrgUnitType
                    && x.TargetID == y.TargetID;
            }

            public int GetHashCode(TEntity obj)
            {
                // Illegal rows all hash to 0, which Equals makes harmless because it rejects them
                // anyway.
                if (!IsLegal(obj))
                    return 0;

                // XOR of the three field hashes, so rows that are equal under Equals hash equally.
                return obj.OrgUnitID.GetHashCode() ^ obj.OrgUnitType.GetHashCode()
                   ^ obj.TargetID.GetHashCode();
            }
        }
        #endregion
    }
}
