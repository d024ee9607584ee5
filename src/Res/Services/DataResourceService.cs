/*
 * Stores and maintains DataResource records, and keeps the rows that depend on them in step.
 * Insert, update and save all check the resource first, reduce its three selectability flags to 1
 * or -1, and enforce a unique FullCode. They then sync the resource's module relations through
 * SaveModeRel, which compares the incoming list with the stored rows. Detail reads fill in the lob
 * Descript, the dimensions, the module names and adapter-derived flags. Batch delete removes
 * rules, relations, functions, groups and templates before the resources themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Runtime.Biz;
using VALRELIO.Runtime.EntityService.Transaction;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Services.Common.Services;
using VALRELIO.Services.Common.Entities;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Auth.Biz.Res.Tpl.Services;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Services;
using VALRELIO.Auth.Core.Adapter;
using VALRELIO.Auth.Core;
using SR = VALRELIO.Auth.Biz.StringResource.StringResource;
using VALRELIO.Auth.Serialization;
using VALRELIO.Auth.Core.MetaRes;
using System.Data;
using VALRELIO.Auth.Core.Third;
using VALRELIO.Auth.ViewFormatter;
using VALRELIO.Auth.Biz.Entities;

namespace VALRELIO.Auth.Biz.Res.Services
{
    /// <summary>
    /// 当前仅处理了Adapter级别关联的权限控制资源的操作；
    /// 具体资源类型(Adapter)的级联查询交由UI完成
    /// </summary>
    [BusinessAttribute("VALRELIO.Auth.Biz.Res.DataResource", MetadataRuntimeType.Merged)]
    public class DataResourceService : AbstractDataResourceService
    {
        /// <summary>
        /// One FrameworkFacadeService instance, held in a static field and shared by every instance
        /// of this service.
        /// </summary>
        private static readonly IFrameworkFacadeService target = new FrameworkFacadeService();

        /// <summary>
        /// Protected, so the service is obtained through the runtime's service factory rather than
        /// constructed directly; it binds to the DataResource entity name.
        /// </summary>
        protected DataResourceService()
            : base("VALRELIO.Auth.Biz.Res.DataResource")
        {
        }

        /// <summary>
        /// Lets a derived service bind the same logic to another entity name.
        /// </summary>
        protected DataResourceService(string entityName)
            : base(entityName)
        {
        }

        /// <summary>
        /// DataResource 对象非法：1:为空,2:ResModuleRel 集合为空 3:AdapterName为空 4:AdapterType为空 5:Descript为空 6:FullCode为空 7:Name为空
        /// </summary>
        /// <param name="DataRes"></param>
        /// <returns></returns>
        private static bool IsIllegalDataResource(DataResource DataRes)
        {
            // The checks short-circuit from left to right, so a null entity or null relation list
            // is never dereferenced; an empty relation list counts as illegal just like a null
            // one.
            if (DataRes == null || DataRes.ResModuleRels == null || DataRes.ResModuleRels.Count <= 0 || string.IsNullOrEmpty(DataRes.AdapterName)
               || string.IsNullOrEmpty(DataRes.AdapterType) || string.IsNullOrEmpty(DataRes.Descript) || string.IsNullOrEmpty(DataRes.FullCode) 
                || string.IsNullOrEmpty(DataRes.Name))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Turns each selectable flag into exactly 1 or -1: zero or more becomes 1, negative
        /// becomes -1 (e.g. 0 -&gt; 1, 5 -&gt; 1, -3 -&gt; -1). It also derives ImageTarget when an
        /// image property is set.
        /// </summary>
        private static void ProcessDataResource(DataResource datares)
        {
            //设置实例可选择性
            if (datares.InstanceSelectable >= 0)//标识在实例级别可以选择值
            {
                datares.InstanceSelectable = 1;
            }
            else
            {
                datares.InstanceSelectable = -1;
            }
            //设置列属性可选择性
            if (datares.ColumnsSelectable >= 0)//标识在列属性级别可以选择值
            {
                datares.ColumnsSelectable = 1;
            }
            else
            {
                datares.ColumnsSelectable = -1;
            }
            //设置条件属性可选择性
            if (datares.ConditionSelectable >= 0)//标识在条件属性级别可以选择值
            {
                datares.ConditionSelectable = 1;
            }
            else
            {
                datares.ConditionSelectable = -1;
            }
            //处理比实体型成员对象，stamp作为图片属性时，存储目标
            if (!string.IsNullOrEmpty(datares.ImageProperty))
            {
                EntityDescript ed = new EntityDescript();
                // When ImageProperty is set, Descript must hold JSON that deserializes into an
                // EntityDescript.
                ed = JsonSerializer.ToObject<EntityDescript>(ed, datares.Descript);
                string metaProperty = string.Format("{0}.{1}", ed.TypeName, datares.ImageProperty);
                // In string.Format the doubled braces stand for literal braces, so an ImageType of
                // "X" yields {"TypeName":"X"}.
                string temp = "{{\"TypeName\":\"{0}\"}}";
                datares.ImageTarget = string.Format(temp, datares.ImageType);
            }
        }

        /// <summary>
        /// Returns the new ResourceId, or -2 when the FullCode is already taken; callers must check
        /// for the negative value instead of catching an exception.
        /// </summary>
        protected override long InsertEntity(DataResource entity)
        {
            //验证数据的合法性
            if (IsIllegalDataResource(entity))
            {
                // The illegal case is narrowed so that the exception names the failing part: the
                // entity, its relation list, or, for any missing string field, no detail at all.
                if (entity == null)
                {
                    throw new AuthBizException(AuthBizException.INVALID_PARAMS, "DataResource");
                }
                else if (entity.ResModuleRels == null || entity.ResModuleRels.Count <= 0)
                {
                    throw new AuthBizException(AuthBizException.INVALID_PARAMS, "DataResource.ResModuleRels");
                }
                else
                {
                    throw new AuthBizException(AuthBizException.INVALID_PARAMS, null);
                }
            }

            // The flags are normalized before anything is persisted, so the stored row only ever
            // holds 1 or -1.
            ProcessDataResource(entity);

            //验证FullCode的合法性
            int count = GetEntityListCount(new Criteria().SetFilter(Filter.Equal("FullCode", entity.FullCode)));
            // Unlike UpdateEntity, this count also includes built-in resources, so a new resource
            // can never reuse a built-in FullCode.
            if (count > 0)
            {
                return -2;
            }

            entity.IsBuildin = false;
            entity.LastModifyTime = DateTime.Now;

            //保存ResourceID关系数据
            List<ResModuleRel> ResM = new List<ResModuleRel>();
            foreach (var eitem in entity.ResModuleRels)
            {
                ResModuleRel item = new ResModuleRel();
                item.ModuleCode = eitem.ModuleCode;
                item.ModuleName = eitem.ModuleName ?? string.Empty;
                ResM.Add(item);
            }

            entity.ResModuleRels.Clear();
            entity.ResourceId = base.InsertEntity(entity);

            // The relations are put back after the insert so SaveModeRel can link them to the
            // newly assigned ResourceId.
            foreach (var eitem in ResM)
            {
                entity.ResModuleRels.Add(eitem);
            }
            //保存资源的模块关联关系 
            if (!SaveModeRel(entity))
                throw new AuthBizException(AuthBizException.INVALID_PARAMS, null);

            return entity.ResourceId;
        }

        /// <summary>
        /// 保存DataResource与Module的关联关系
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private bool SaveModeRel(DataResource entity)
        {
            //ResModuleRels
            IList<ResModuleRel> rels = entity.ResModuleRels;
            if (rels == null || rels.Count <= 0)
                return false;

            if (entity.ResourceId <= 0)
                return false;

            List<ResModuleRel> RelList = rels.ToList<ResModuleRel>();
            // ToList copies only the list, so this also points the items in entity.ResModuleRels
            // at a stub resource that carries just the ResourceId.
            RelList.ForEach(item => item.DataResource = new DataResource() { ResourceId = entity.ResourceId });

            IResModuleRelService relService = ServiceFactory.GetService<IResModuleRelService>();
            IList<ResModuleRel> realExist = relService.GetEntityList(new Criteria().SetFilter(Filter.Equal("DataResource", entity.ResourceId)));

            //在现有的Relation中存在，但不在原有的关系列表中将是新加的关系
            var toAddList = (realExist.Count > 0) ? RelList.Where(item => !realExist.Contains(item, ResModuleRelCompare.Instance)) : RelList;

            //原有关系存在但不在现有的Relation中将需要被删除
            var toDeleteList = realExist.Where(item => !RelList.Contains(item, ResModuleRelCompare.Instance));

            foreach (var i in toAddList)
                relService.InsertEntity(i);

            foreach (var i in toDeleteList)
                relService.DeleteEntity(i.ID);

            // Returns true even when the two lists already matched and nothing was written.
            return true;
        }

        protected override int UpdateEntity(DataResource entity)
        {
            //首先验证实体的FullCode是否合法
            Criteria criteria = new Criteria();
            // Excludes the resource itself and built-in resources, so a resource may share a
            // FullCode with a built-in one. A clash throws here instead of returning -2 as on
            // insert.
            criteria.SetFilter(Filter.Equal("FullCode", entity.FullCode) & Filter.NotEqual("ResourceId", entity.ResourceId)
                & Filter.NotEqual("IsBuildin", true));
            IList<DataResource> lst = this.GetEntityList(criteria);
            if (lst.Count > 0)
                throw new Exception("重复的FULLCODE");

            entity.IsBuildin = false;
            entity.LastModifyTime = DateTime.Now;
            // The module relations are written before the base update, in the same order as in
            // SaveChanges.
            ProcessDataResource(entity);
            if (!SaveModeRel(entity))
                throw new AuthBizException(AuthBizException.INVALID_PARAMS, null);
            return base.UpdateEntity(entity);
        }

        /// <summary>
        /// 实体的保存
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        protected override int SaveChanges(DataResource entity)
        {
            //首先验证实体的FullCode是否合法
            Criteria criteria = new Criteria();
            criteria.SetFilter(Filter.Equal("FullCode", entity.FullCode) & Filter.NotEqual("ResourceId", entity.ResourceId)
                & Filter.NotEqual("IsBuildin", true));
            IList<DataResource> lst = this.GetEntityList(criteria);
            if (lst.Count > 0)
                throw new Exception("重复的FULLCODE");

            entity.IsBuildin = false;
            entity.LastModifyTime = DateTime.Now;

            DataResource source = GetEntity(entity.ResourceId);
            // The stored Descript and AdapterType are lob properties and are expanded here so the
            // comparison below sees their real content.
            EntityServiceUtils.ExpandLobProperties(this.DataSourceName, source, "Descript", "AdapterType");

            // string.Compare is case-sensitive, so a change in letter case alone also counts as a
            // modification and clears the rules.
            if ((string.Compare(entity.Descript, source.Descript) != 0) || (string.Compare(entity.AdapterType, source.AdapterType) != 0))
            {
                //若descript或者AdapterType修改，则需要清除仅属于自己的function和人员分配的基于该资源的权限，以区分新建的function的权限不会被错误指向该资源
                IFunctionsService fnSvt = ServiceFactory.GetService<IFunctionsService>();
                IList<Functions> fns = fnSvt.GetEntityList(new Criteria().SetFilter(Filter.Equal("Resource", source.ResourceId)));
                if (fns.Count > 0)
                {
                    // Only the OptRule rows of functions bound to this resource are deleted; the
                    // functions themselves remain.
                    EntityServiceUtils.DeleteEntity(this.DataSourceName, "VALRELIO.Auth.Biz.Fn.Per.OptRule",
                       Condition.In("Functions", fns.Select(item => item.FunctionId).ToArray()));
                }
                EntityServiceUtils.DeleteEntity(this.DataSourceName, "VALRELIO.Auth.Biz.Res.Per.ResourceRule", Condition.Equal("Resource", source.ResourceId));
            }

            ProcessDataResource(entity);
            if (!SaveModeRel(entity))
                throw new AuthBizException(AuthBizException.INVALID_PARAMS, null);
            return base.SaveChanges(entity);
        }

        [GeneratedAttribute]
        protected override IPagedList GetPageList(string condition, int pageSize, int pageIndex, bool needCount, bool containBuildIn, string FullCode)
        {
            Criteria criteria = new Criteria();
            Filter filter = Filter.Like("AdapterName", condition) | Filter.Like("Name", condition);
            if (!containBuildIn)
            {
                filter = filter & Filter.NotLike("FullCode", "#");
            }
            if (!string.IsNullOrEmpty(FullCode))
            {
                filter = filter & Filter.Like("FullCode", FullCode, MatchMode.Start);
            }
            criteria.SetFilter(filter);
            criteria.AddSortsDesc("LastModifyTime");
            PagedList<DataResource> result = this.GetPagedEntityList(criteria, pageSize, pageIndex, needCount);
            if (null == result)
            {
                // A null page is reported as an exception, so callers always receive a list.
                throw new NullReferenceException();
            }
            return result;
        }

        #region 集成到ResourceTree上
        
        /// <summary>
        /// 按完整编码查询资源
        /// </summary>
        /// <param name="FullCodes"></param>
        /// <returns></returns>
        protected override ResQueryItem[] QueryByFullCodes(String[] FullCodes)
        {
            // Builds an OR of prefix matches: ["01","02"] selects FullCodes starting with 01 or
            // with 02. A null or empty array leaves the filter null when it is passed to
            // SetFilter.
            Criteria criteria = new Criteria();
            Filter filter = null;
            for (int i = 0; FullCodes != null && i < FullCodes.Length; i++)
            {
                if (filter == null)
                {
                    filter = Filter.Like("FullCode", FullCodes[i], MatchMode.Start);
                }
                else
                {
                    filter = filter | Filter.Like("FullCode", FullCodes[i], MatchMode.Start);
                }
            }
            criteria.SetFilter(filter);
            IList<DataResource> queryResults = this.GetEntityList(criteria);
            // Every hit is a checkable leaf of type Resource on the resource tree.
            return queryResults.Select(item => new ResQueryItem()
            {
                id = item.ResourceId,
                name = item.Name,
                FullCode = item.FullCode,
                leaf = true,
                checkable = true,
                type = (int)ResNodeType.Resource
            }).ToArray();
        }
        #endregion


        /// <summary>
        /// Replaces the resource's relation list with the stored rows and fills each ModuleName
        /// from the module tree.
        /// </summary>
        private void BuildModRelName(DataResource r)
        {
            IResModuleRelService relService = ServiceFactory.GetService<IResModuleRelService>();
            List<ResModuleRel> rels = relService.GetEntityList(new Criteria().SetFilter(Filter.Equal("DataResource", r.ResourceId))).ToList();
            // The loaded relations replace those the entity already holds (the entity may come with
            // them), so none is listed twice. The module names are then looked up from the module
            // tree by FullCode.
            r.ResModuleRels.Clear();
            rels.ForEach(item => r.ResModuleRels.Add(item));
            if (r.ResModuleRels != null
                && r.ResModuleRels.Count > 0)
            {
                IModuleTreeService service = ServiceFactory.GetService<IModuleTreeService>();

                var filter = Filter.In("FullCode", r.ResModuleRels.Select(item => item.ModuleCode).ToArray());
                IList<ModuleTree> modules = service.GetEntityList(new Criteria().SetFilter(filter));

                //设置ModuleName
                foreach (ResModuleRel rel in r.ResModuleRels)
                {
                    // The first module with a matching FullCode supplies the name; a relation with
                    // no match keeps the name that was stored with it.
                    var ms = modules.Where(item => item.FullCode.Equals(rel.ModuleCode));
                    if (ms.Count() > 0)
                        rel.ModuleName = ms.First().Name;
                }
            }
        }

        /// <summary>
        /// Simply delegates to the base lookup.
        /// </summary>
        protected override DataResource GetEntity(KeyCriteria<long> key)
        {
            return base.GetEntity(key);
        }

        /// <summary>
        /// Order matters: Descript is expanded first because GetShowAblity parses it for entity
        /// adapters. The flags are recomputed last, so the returned values come from the adapter
        /// and not from the stored row.
        /// </summary>
        protected override DataResource GetDetail(long ID)
        {
            DataResource r = GetEntity(ID);
            EntityServiceUtils.ExpandLobProperties(this.DataSourceName, r, "Descript");
            GetDimension(r);
            BuildModRelName(r);
            GetShowAblity(r);
            return r;
        }

        protected override DataResource GetEntityWithLob(KeyCriteria<long> key, params string[] lobs)
        {
            // Also recomputes the selectability flags, so this read and GetDetail report them the
            // same way.
            DataResource r = base.GetEntityWithLob(key, lobs);
            GetShowAblity(r);
            return r;
        }

        #region 集成Adapter的检查接口和QueryCondition控制条件接口 到 ResDetail.aspx.cs
        /// <summary>
        /// An EntityAdapter resource is always instance- and column-selectable, and
        /// condition-selectable only if its metadata allows conditions. An OrgAdapter resource is
        /// selectable only per instance. Any other adapter type keeps the flags as loaded.
        /// </summary>
        private void GetShowAblity(DataResource r)
        {
            if (r.AdapterType.Equals("EntityAdapter"))
            {
                EntityDescript ed = new EntityDescript();
                // For an entity adapter, Descript must already hold the JSON type description; the
                // adapter is resolved from its TypeName.
                ed = JsonSerializer.ToObject<EntityDescript>(ed, r.Descript);
                IEntityAdapter ada = ResourceAdapterFactory.GetEntityAdapter(ed.TypeName,"auth");
                ResourceController con = new ResourceController(ada);
                IGTPPropertyInfoCollection desps = con.GetMetaInfoList();

                r.InstanceSelectable = 1;
                r.ColumnsSelectable = 1;
                r.ConditionSelectable = desps.ConditionAble ? 1 : -1;

            }
            else if (r.AdapterType.Equals("OrgAdapter"))
            {
                r.InstanceSelectable = 1;
                r.ConditionSelectable = -1;
                r.ColumnsSelectable = -1;
            }
        }
        #endregion

        #region 集成维度显示 GetDetail 或者写成一个方法
        /// <summary>
        /// Loads the dimension relations whose PrimaryFullCode is this resource's FullCode. It
        /// fetches their target resources in a single IN query and pairs them up.
        /// </summary>
        private void GetDimension(DataResource r)
        {
            if (r == null)
                return;
            //根据PrimaryFullCode查询出记录
            IResDimRelationsService resDimRelSvr = ServiceFactory.GetService<IResDimRelationsService>();
            var criteria = new Criteria();
            criteria.SetFilter(Filter.Equal("PrimaryFullCode", r.FullCode));
            IList<ResDimRelations> dimRelations = resDimRelSvr.GetEntityList(criteria);
          
            if (dimRelations.Count > 0)
            {
                //找到所有资源的FullCode
                IList<DataResource> dimRes = this.GetEntityList(new Criteria().SetFilter(Filter.In("FullCode", dimRelations.Select(item => item.DimensionFullCode).ToArray())));
                if (dimRes.Count > 0)
                {
                    // First() requires every relation's DimensionFullCode to match one of the
                    // loaded resources. The results are appended to r.Dimensions, which is not
                    // cleared first.
                    IEnumerable<ResDimension> rds = dimRelations.Select(item => new ResDimension()
                        {
                            PrimaryProperty = item.PrimaryProperty,
                            TargetDimension = dimRes.Where(t => t.FullCode == item.DimensionFullCode).First()
                        });
                    foreach (ResDimension rd in rds)
                    {
                        r.Dimensions.Add(rd);
                    }
                }
            }
        }
        #endregion

        

        /// <summary>
        /// Deletes dependent rows first: option rules, module relations, functions, groups,
        /// templates, and finally the resources. The return value is the count from the last
        /// delete.
        /// </summary>
        protected override int BatchDelete(long[] IDS)
        {
            // An empty id array returns 0 before any query runs.
            if (IDS.Count() <= 0)
                return 0;

            //删除关联的Functions
            IFunctionsService FuncService = ServiceFactory.GetService<IFunctionsService>();
            IFnGroupService GroupService = ServiceFactory.GetService<IFnGroupService>();
            ITemplateService tempSvr = ServiceFactory.GetService<ITemplateService>();

            IList<Functions> Fns = FuncService.GetEntityList(new Criteria().SetFilter(Filter.In("Resource", IDS)));
            IList<FnGroup> Groups = GroupService.GetEntityList(new Criteria().SetFilter(Filter.In("Resource", IDS)));
            IList<Template> Temps = tempSvr.GetEntityList(new Criteria().SetFilter(Filter.In("Resource", IDS)));

            List<Filter> delFilterList = new List<Filter>();
            if (Fns.Count > 0)
            {
                delFilterList.Add(Filter.In("Functions", Fns.Select(item => item.FunctionId).ToArray()));
            }

            if (Groups.Count > 0)
            {
                delFilterList.Add(Filter.In("FnGroup", Groups.Select(item => item.Id).ToArray()));
            }

            if (delFilterList.Count > 0)
            {
                // A single delete removes every option rule tied to either a function or a group.
                // For example, functions 11 and 12 with group 3 deletes the rules where Functions
                // is in (11,12) OR FnGroup is in (3).
                GroupFilter groupFilter = Filter.Group(GroupFilterType.OR, delFilterList.ToArray());
                EntityServiceUtils.DeleteEntity(this.DataSourceName, "VALRELIO.Auth.Biz.Fn.Per.OptRule", groupFilter.ToCondition());
            }

            //首先删除相应的ResModuleRel
            Filter filter = Filter.In("DataResource", IDS.ToArray());
            // The module relations are removed by resource id regardless of whether any functions
            // or groups were found.
            EntityServiceUtils.DeleteEntity(this.DataSourceName, "VALRELIO.Auth.Biz.Res.ResModuleRel", filter.ToCondition());

            if (Fns.Count > 0)
            {
                EntityServiceUtils.DeleteEntity(this.DataSourceName, "VALRELIO.Auth.Biz.Fn.Functions", Condition.In("FunctionId", Fns.Select(item => item.FunctionId).ToArray()));
            }

            if (Groups.Count > 0)
            {
                EntityServiceUtils.DeleteEntity(this.DataSourceName, "VALRELIO.Auth.Biz.Fn.FnGroup", Condition.In("Id", Groups.Select(item => item.Id).ToArray()));
            }

            if (Temps.Count > 0)
            {
                EntityServiceUtils.DeleteEntity(this.DataSourceName, "VALRELIO.Auth.Biz.Res.Tpl.Template", Condition.In("TemplateId", Temps.Select(item => item.TemplateId).ToArray()));
            }

            // METADATA_NAME supplies the entity name for the final delete of the resource rows
            // themselves.
            return EntityServiceUtils.DeleteEntity(this.DataSourceName, METADATA_NAME, Condition.In("ResourceId", IDS));
        }
    }
}
