/*
 * Manages data-access templates, which tie a data resource to access rules, flags and detail rows.
 * On insert, update and save, GetXml builds an AccreditInfo from the template, its resource's
 * metadata and its details. AuthorizeInfo converts that into the stored TemplateRuleXml. Detail
 * rows are replaced by deleting them all and inserting the current list. Template names must be
 * unique within a resource, and ProcessDefaultTemplate leaves the saved template as the only
 * default of its resource. Deletion is refused while any function references a template; otherwise
 * OptRule and ResourceRule references are cleared before the template rows are removed.
 */
using System;
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Res.Services;
using System.Linq;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Fn.Per.Entities;
using System.Text;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Auth.Serialization;
using VALRELIO.Auth.ViewFormatter;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Service;
using VALRELIO.Runtime.DataObject.Entity;
using Condition = VALRELIO.Runtime.EntityService.Conditions.Condition;


namespace VALRELIO.Auth.Biz.Res.Tpl.Services
{
    /// <summary>
    /// 模板业务逻辑
    /// </summary>
    [Business("VALRELIO.Auth.Biz.Res.Tpl.Template", MetadataRuntimeType.EntityService)]
    public class TemplateService : AbstractTemplateService
    {
        /// <summary>
        /// One static facade, shared by all instances, inserts detail rows in bulk and updates
        /// template batches.
        /// </summary>
        private static readonly IFrameworkFacadeService facade = new FrameworkFacadeService();

        protected TemplateService() : base("VALRELIO.Auth.Biz.Res.Tpl.Template")
        {
        }

        /// <summary>
        /// Lets a derived service bind to another entity name; the default constructor binds the
        /// template entity.
        /// </summary>
        protected TemplateService(string entityName) : base(entityName)
        {
        }

        /// <summary>
        /// 为template创建xml
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        private static string GetXml(Template entity)
        {
            // A template with no resource yields an empty string, and callers pass that on to
            // AuthorizeInfo unchanged.
            if (entity.Resource != null)
            {
                //获取数据对象描述
                if (string.IsNullOrEmpty(entity.Resource.Descript) || string.IsNullOrEmpty(entity.Resource.AdapterType))
                {
                    //详细资源信息
                    entity.Resource = ServiceFactory.GetService<IDataResourceService>().GetDetail(entity.Resource.ResourceId);
                }
                //数据对象元数据描述
                string adapterDescript = entity.Resource.Descript;
                // The match must be at position 0, so only a descript that starts with the Org
                // type name is changed, and Replace then prefixes every such TypeName with '#';
                // for example {"TypeName":"Org.Dept"} becomes {"TypeName":"#Org.Dept"}. Only the
                // local copy put into the adapter changes; entity.Resource.Descript keeps its
                // original text.
                if (entity.Resource.AdapterType == "OrgAdapter" && adapterDescript.IndexOf("{\"TypeName\":\"Org.") == 0)
                {
                    adapterDescript = adapterDescript.Replace("\"TypeName\":\"Org.", "\"TypeName\":\"#Org.");
                }
                // Rule data is passed as the raw string; the template's details are supplied
                // separately to TransToXml at the end.
                AccreditInfo info = new AccreditInfo
                {
                    Adapter = new AdapterPoco
                    {
                        Descript = adapterDescript,
                        Type = entity.Resource.AdapterType
                    },
                    IsAll = entity.IsAll,
                    IsDefRes = entity.IsDefault,
                    IsInherit = entity.Inherit,
                    VisibleMeta = entity.VisibleMetadata,
                    RuleData = entity.TemplateRuleData
                };
                // Image fields are set only when both ImageProperty and ImageType are non-empty.
                // FnImage joins the type name from the unmodified descript with the property, so
                // TypeName "Emp" and ImageProperty "Photo" give "Emp.Photo".
                if (!string.IsNullOrEmpty(entity.Resource.ImageProperty) && !string.IsNullOrEmpty(entity.Resource.ImageType))
                {
                    EntityDescript desc = new EntityDescript();
                    var imgDesc = JsonSerializer.ToObject(desc, entity.Resource.Descript);
                    info.FnImage = string.Format("{0}.{1}", imgDesc.TypeName, entity.Resource.ImageProperty);
                    info.FnImageType = entity.Resource.ImageType;
                    info.ResourceID = entity.Resource.ResourceId;
                }
                // For org adapters the key and type names both come from the adapter descript, so
                // they carry the '#' prefix added above when it applied.
                if (info.Adapter.Type.Equals("OrgAdapter"))
                {
                    EntityDescript desc = new EntityDescript();
                    var orgDesc = JsonSerializer.ToObject(desc, info.Adapter.Descript);
                    info.KeyName = orgDesc.TypeName;
                    info.TypeName = orgDesc.TypeName;
                }
                else
                {
                    // For other adapters the metadata is resolved from the adapter type and the
                    // original descript. KeyName becomes the first VALRELIOEntityPropertyInfo
                    // marked IsKey, qualified by the metadata name; if none is found, KeyName
                    // stays unset.
                    var metaData = ServiceFactory.GetService<IMateDataServiceService>().GetMetaDataInfo(entity.Resource.AdapterType, entity.Resource.Descript);
                    info.TypeName = metaData.Name;
                    foreach (IGTPPropertyInfo item in metaData)
                    {
                        if (item is VALRELIOEntityPropertyInfo)
                        {
                            var itemInfo = item as VALRELIOEntityPropertyInfo;
                            if (itemInfo.IsKey)
                            {
                                info.KeyName = string.Format("{0}.{1}", metaData.Name, itemInfo.Name);
                                break;
                            }
                        }
                    }
                }
                // TemplateDetails is dereferenced here, so a template with a resource must carry a
                // non-null detail list.
                return LimiteExpressionUtil.TransToXml(info, entity.TemplateDetails.ToArray()).InnerXml;
            }
            return string.Empty;
        }

        #region 增删改

        /// <summary>
        /// 处理默认模板
        /// </summary>
        /// <param name="t"></param>
        private void ProcessDefaultTemplate(Template t)
        {
            // A null template, one without a resource or one that is not default is ignored, and
            // no rows change.
            if (t != null && t.Resource != null && t.IsDefault)
            {
                //同一资源下其他模板置为非默认
                long resourceId = t.Resource.ResourceId;

                var dictionary = new Dictionary<string, object>();
                dictionary.Add("IsDefault", false);
                // Every other template of the same resource is set to non-default; the template
                // itself is excluded by id, so its own flag is kept.
                Condition condition = Condition.Equal("Resource", resourceId) & Condition.Not(Condition.Equal("TemplateId", t.TemplateId));
                EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, dictionary, condition);
            }
        }

        protected override long InsertEntity(Template entity)
        {
            // A fresh GUID replaces any incoming Code on each insert, and FullCode becomes
            // ModuleCode.Code, e.g. "M1" and a GUID give "M1.<guid>". No name check and no default
            // handling happen on this path.
            entity.Code = Guid.NewGuid().ToString();
            entity.FullCode = string.Format("{0}.{1}", entity.ModuleCode, entity.Code);
            entity.TemplateRuleXml = AuthorizeInfo.GetAuthorizeInfoJsonString(GetXml(entity));
            return base.InsertEntity(entity);
        }

        /// <summary>
        /// Resource must be non-null because its id is read for the name check. FullCode is rebuilt
        /// from the existing Code.
        /// </summary>
        protected override int UpdateEntity(Template entity)
        {
            entity.FullCode = string.Format("{0}.{1}", entity.ModuleCode, entity.Code);
            List<Filter> query = new List<Filter>();
            query.Add(Filter.Equal("TemplateName", entity.TemplateName));
            query.Add(Filter.Equal("Resource", entity.Resource.ResourceId));
            // Excluding the template's own id lets it keep its current name; any other template of
            // the same resource with this name raises DITTO_TEMPLATE_NAME.
            query.Add(Filter.NotEqual("TemplateId", entity.TemplateId));
            Criteria criteria = new Criteria().SetFilter(Filter.Group(GroupFilterType.And, query.ToArray()));
            IList<Template> list = GetEntityList(criteria);
            if (list.Count > 0)
            {
                throw new AuthBizException(AuthBizException.DITTO_TEMPLATE_NAME);
            }
            entity.TemplateRuleXml = AuthorizeInfo.GetAuthorizeInfoJsonString(GetXml(entity));
            // Stored details are deleted first, and then the current list is inserted; an empty or
            // null list leaves the template with no details.
            EntityServiceUtils.DeleteEntity(DataSourceName, "VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails", Condition.Equal("Template", entity.TemplateId));
            if (entity.TemplateDetails != null && entity.TemplateDetails.Count > 0)
            {
                facade.InsertEntityList(entity.TemplateDetails.ToArray());
            }
            int ret = base.UpdateEntity(entity);
            // Demoting other defaults comes after the template's own row has been updated.
            this.ProcessDefaultTemplate(entity);
            return ret;
        }   

        /// <summary>
        /// Applies the same name rule as UpdateEntity but throws a plain Exception. Resource and
        /// TemplateDetails must be non-null.
        /// </summary>
        protected override int SaveChanges(Template entity)
        {
            entity.FullCode = string.Format("{0}.{1}", entity.ModuleCode, entity.Code);
            var filter = Filter.Equal("TemplateName", entity.TemplateName) & Filter.Equal("Resource", entity.Resource.ResourceId) & Filter.NotEqual("TemplateId", entity.TemplateId);
            if (GetEntityList(new Criteria().SetFilter(filter)).Count > 0)
            {
                throw new Exception("同一种数据对象模版名称不能重复");
            }
            var data = new List<VALRELIO.Auth.Biz.Entities.LimiteExpression>();
            if (!string.IsNullOrEmpty(entity.TemplateRuleData))
            {
                // Rule data is parsed into expressions only to decide whether any rule exists.
                data.AddRange(LimiteExpressionUtil.BuildExp(entity.TemplateRuleData));
            }
            // With no parsed expressions and no details the stored rule is cleared; for example,
            // empty rule data and zero details give an empty TemplateRuleXml without calling
            // GetXml.
            if (data.Count <= 0 && entity.TemplateDetails.Count() <= 0)
            {
                entity.TemplateRuleXml = string.Empty;
            }
            else
            {
                entity.TemplateRuleXml = AuthorizeInfo.GetAuthorizeInfoJsonString(GetXml(entity));
            }
            // Each detail is pointed at a new Template that holds only this template's id, so the
            // inserted rows reference it by key.
            entity.TemplateDetails.ToList().ForEach(item => item.Template = new Template { TemplateId = entity.TemplateId });
            // Order matters: old details are removed, the template is saved, and only then are the
            // current details inserted.
            EntityServiceUtils.DeleteEntity(DataSourceName, "VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails", Condition.Equal("Template", entity.TemplateId));
            int ret = base.SaveChanges(entity);
            facade.InsertEntityList(entity.TemplateDetails.ToArray<AbstractEntity>());
            this.ProcessDefaultTemplate(entity);
            return ret;
        }

        protected override void BatchUpdateEntity(Template[] t)
        {
            // Each parallel step writes only its own item's FullCode.
            t.AsParallel().ForAll(item => item.FullCode = string.Format("{0}.{1}", item.ModuleCode, item.Code));
            Filter filter = null;
            // ORs one clause per item: the item's name, and an id other than its own. Any match
            // fails the whole batch, and this check is not limited to one resource.
            t.ToList().ForEach(item => filter = filter == null ? Filter.Equal("TemplateName", item.TemplateName) & Filter.NotEqual("TemplateId", item.TemplateId) : filter | Filter.Equal("TemplateName", item.TemplateName) & Filter.NotEqual("TemplateId", item.TemplateId));
            // An empty array builds no filter, skips the query and goes straight to the batch
            // update.
            IList<Template> list = filter == null ? new List<Template>() : GetEntityList(new Criteria().SetFilter(filter));
            if (list.Count > 0)
            {
                throw new Exception("模版重名");
            }
            facade.UpdateEntityList(t);
        }

        /**
         * 模板的删除沿用模板1.0的时候的逻辑
         * 传进来的数组中只要不能删除的数据，整批都不能被删除
         */
        private bool CanDelete(long[] t, bool throwException = true)
        {
            var funcService = ServiceFactory.GetService<VALRELIO.Auth.Biz.Fn.Services.IFunctionsService>();
            var cri = new Criteria().SetFilter(Filter.In("Template", t.ToArray()));
            // The count covers all given ids together, so one referenced template blocks the whole
            // batch.
            int count = funcService.GetEntityListCount(cri);
            if (count > 0)
            {
                if (throwException)
                {
                    //找出默认的模板应用到的功能
                    var list = funcService.GetEntityList(new Criteria().SetFilter(Filter.In("Template", t.ToArray())));
                    // The error message lists each referenced template's name followed by ';',
                    // e.g. "A;B;". The ids come from the referencing functions.
                    var templateIds = list.Select(item => item.Template).Select(item => item.TemplateId);
                    var templateList = GetEntityList(new Criteria().SetFilter(Filter.In("TemplateId", templateIds.ToArray())));
                    StringBuilder msg = new StringBuilder();
                    templateList.Select(item => item.TemplateName).ToList().ForEach(item => msg.AppendFormat("{0};", item));
                    throw new AuthBizException(AuthBizException.IS_DEFAULT_TEMPLATE, msg.ToString());
                }
                else
                {
                    // This path is reached only when throwException is false. Every caller here
                    // uses the default and relies on the exception.
                    return false;
                }
            }
            return true;
        }

        protected override void BatchDeleteEntity(long[] t)
        {
            Filter filter = Filter.In("TemplateId", t);
            // The check runs before anything is deleted, so a refused batch leaves both rules and
            // templates untouched.
            CanDelete(t);
            DeleteByFilter(filter);
        }

        /// <summary>
        /// 批量授权：把同一访问范围（规则数据、全部、继承、可见元数据及明细）写到 Info.IDs 的每个模板，
        /// 做法同 OptRuleService.BatchAccredit 对规则：旧明细删除，明细按模板各复制一份（ID 置 0）插入。
        /// </summary>
        protected override bool BatchAccredit(AccreditInfo Info, TemplateDetails[] Details)
        {
            // A null Info or an empty id list returns false with no changes.
            if (Info == null || Info.IDs.Count <= 0) return false;
            // Duplicates are removed so the existence count can match; ids [5,5,7] become [5,7],
            // and the query must return 2.
            long[] ids = Info.IDs.Distinct().ToArray();
            // Every template must exist; otherwise nothing is changed.
            if (GetEntityListCount(new Criteria().SetFilter(Filter.In("TemplateId", ids))) != ids.Length) return false;
            foreach (long id in ids)
            {
                // GetDetail loads the full resource that GetXml needs.
                Template t = GetDetail(id);
                t.TemplateRuleData = Info.RuleData ?? string.Empty;
                t.IsAll = Info.IsAll;
                t.Inherit = Info.IsInherit;
                t.VisibleMetadata = Info.VisibleMeta ?? string.Empty;
                t.TemplateDetails.Clear();
                for (int i = 0; Details != null && i < Details.Length; i++)
                {
                    // Each template gets its own clone of every detail. A clone that is not a
                    // TemplateDetails is skipped.
                    TemplateDetails item = Details[i].Clone() as TemplateDetails;
                    if (item == null) continue;
                    item.Template = new Template { TemplateId = id };
                    // Id 0 marks the clone as a new row, and a null ContainType becomes an empty
                    // string.
                    item.ID = 0;
                    item.ContainType = item.ContainType ?? string.Empty;
                    t.TemplateDetails.Add(item);
                }
                // Same rule as SaveChanges: without rule data and details the stored rule is empty.
                string xml = string.IsNullOrEmpty(t.TemplateRuleData) && t.TemplateDetails.Count <= 0
                    ? string.Empty : AuthorizeInfo.GetAuthorizeInfoJsonString(GetXml(t));
                // Only these columns and LastModifyTime are written. Name, code and default flag
                // stay unchanged, and default handling is not run.
                var dictionary = new Dictionary<string, object>();
                dictionary.Add("TemplateRuleData", t.TemplateRuleData);
                dictionary.Add("TemplateRuleXml", xml);
                dictionary.Add("IsAll", t.IsAll);
                dictionary.Add("Inherit", t.Inherit);
                dictionary.Add("VisibleMetadata", t.VisibleMetadata);
                dictionary.Add("LastModifyTime", DateTime.Now);
                EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, dictionary, Condition.Equal("TemplateId", id));
                // Details are replaced per template, in the same delete-then-insert order as
                // SaveChanges.
                EntityServiceUtils.DeleteEntity(DataSourceName, "VALRELIO.Auth.Biz.Res.Tpl.TemplateDetails", Condition.Equal("Template", id));
                if (t.TemplateDetails.Count > 0)
                {
                    facade.InsertEntityList(t.TemplateDetails.ToArray<AbstractEntity>());
                }
            }
            return true;
        }

        #endregion 增删改

        #region 查询

        protected override IPagedList GetPagedListByPoco(VALRELIO.Auth.Biz.Fn.Per.Entities.FuncPerCondition Condition, int PageIndex, int PageSize, bool NeedCount)
        {
            // FullCode must start with the module's full code. A non-empty Filter text must also
            // appear anywhere in the resource name or in the template name.
            Filter filter = Filter.Like("FullCode", Condition.ResModuleFullCode, null, MatchMode.Start);
            if (!string.IsNullOrEmpty(Condition.Filter))
            {
                filter &= Filter.Like("Resource_Name", Condition.Filter, null, MatchMode.Anywhere) |
                          Filter.Like("TemplateName", Condition.Filter, null, MatchMode.Anywhere);
            }
            //如果资源模块类型为数据对象，则需要看下他的
            if (Condition.ResModuleID > 0)
            {
                // Type Resource filters by resource id and type Template by template id. Other
                // types add no extra filter.
                if (Condition.ResModuleType == (int)ResNodeType.Resource)
                {
                    filter &= Filter.Equal("Resource_ResourceId", Condition.ResModuleID);
                }
                else if (Condition.ResModuleType == (int)ResNodeType.Template)
                {
                    filter &= Filter.Equal("TemplateId", Condition.ResModuleID);
                }
            }
            Criteria criteria = new Criteria().SetFilter(filter);
            // Paging goes through the separate TemplateQuery service; if that service does not
            // resolve to an IQueryEntityService, null is returned. Note that PageSize is passed
            // before PageIndex.
            var service = ServiceFactory.GetService("VALRELIO.Auth.Biz.Res.Tpl.TemplateQuery") as VALRELIO.Runtime.Biz.Service.IQueryEntityService;
            if (service == null)
            {
                return null;
            }
            return service.GetPagedEntityList(criteria, PageSize, PageIndex, NeedCount);
        }

        protected override Template GetDetail(long ID)
        {
            // The shallow resource reference is replaced by its full detail, and the large text
            // fields are expanded so that the rule data, rule XML and visible metadata are filled.
            Template t = GetEntity(ID);
            if (t.Resource != null)
            {
                t.Resource = ServiceFactory.GetService<IDataResourceService>().GetDetail(t.Resource.ResourceId);
            }
            EntityServiceUtils.ExpandLobProperties(DataSourceName, t, "TemplateRuleData", "TemplateRuleXml", "VisibleMetadata");
            return t;
        }

        protected override Template GetEmptyEntityByResourceId(long ResourceID)
        {
            // Builds an unsaved template (id 0, Status -1) prefilled from the resource. ModuleCode
            // takes the resource's FullCode, and the three selectable flags are copied from the
            // resource.
            var resource = ServiceFactory.GetService<IDataResourceService>().GetDetail(ResourceID);
            return new Template
            {
                Resource = resource,
                ModuleCode = resource.FullCode,
                TemplateRuleData = string.Empty,
                FullCode = string.Empty,
                Code = string.Empty,
                Inherit = false,
                TemplateId = 0,
                IsAll = false,
                IsDefault = false,
                TemplateName = string.Empty,
                TemplateRuleXml = string.Empty,
                VisibleMetadata = string.Empty,
                ColumnsSelectable = resource.ColumnsSelectable,
                ConditionSelectable = resource.ConditionSelectable,
                InstanceSelectable = resource.InstanceSelectable,
                IsBuildIn = false,
                Suspend = false,
                Status = -1,
                LastModifyTime = DateTime.Now
            };
        }

        #endregion 查询

        #region (B/S)应用开发框架2.0提供的增删改方法

        /// <summary>
        /// A new template has no id yet, so any existing template with the same name and resource
        /// is a conflict.
        /// </summary>
        protected override long UnForceInsertEntity(Template tpl)
        {
            List<Filter> query = new List<Filter>();
            query.Add(Filter.Equal("TemplateName", tpl.TemplateName));
            query.Add(Filter.Equal("Resource", tpl.Resource.ResourceId));
            Criteria criteria = new Criteria().SetFilter(Filter.Group(GroupFilterType.And, query.ToArray()));
            IList<Template> list = GetEntityList(criteria);
            if (list.Count > 0)
            {
                throw new AuthBizException(AuthBizException.DITTO_TEMPLATE_NAME);
            }
            tpl.TemplateRuleXml = AuthorizeInfo.GetAuthorizeInfoJsonString(GetXml(tpl));
            long ret = InsertEntity(tpl);
            // The stored row is reloaded by its new id before the other templates of the resource
            // are demoted.
            ProcessDefaultTemplate(GetEntity(ret));
            return ret;
        }

        protected override long ForceInsertEntity(Template tpl)
        {
            string name = tpl.TemplateName;
            long resourceId = tpl.Resource.ResourceId;
            Criteria criteria = new Criteria().SetFilter(Filter.Equal("TemplateName", name) & Filter.Equal("Resource", resourceId));
            IList<Template> list = GetEntityList(criteria);
            // Overwriting needs exactly one existing template with this name and resource; zero or
            // several raise INVALID_PARAMS.
            if (list == null || list.Count != 1)
            {
                throw new AuthBizException(AuthBizException.INVALID_PARAMS);
            }
            Template entity = list.First();

            // Taking the existing id makes SaveChanges overwrite that row and replace its details.
            tpl.TemplateId = entity.TemplateId;
            tpl.TemplateRuleXml = AuthorizeInfo.GetAuthorizeInfoJsonString(GetXml(tpl));
            if (SaveChanges(tpl) > 0)
            {
                ProcessDefaultTemplate(GetEntity(tpl.TemplateId));
                return tpl.TemplateId;
            }
            // Returns 0 when SaveChanges reports no affected rows.
            return 0;
        }

        protected override int DeleteEntity(KeyCriteria<long> key)
        {
            // Throws when any function references this template, before anything is changed.
            CanDelete(new long[] { key.Key });
            //删除模板
            Template t = GetEntity(key);
            DeleteRelation(new Template[] { t });
            return base.DeleteEntity(key);
        }

        #endregion (B/S)应用开发框架2.0提供的增删改方法

        #region 内部方法

        //按条件删除数据
        private void DeleteByFilter(Filter f)
        {
            //找出所有的删除项目
            var data = GetEntityList(new Criteria().SetFilter(f));
            // Rule references are cleared before the template rows are deleted.
            DeleteRelation(data);
            //删除数据模版
            EntityServiceUtils.DeleteEntity(DataSourceName, METADATA_NAME, f.ToCondition());
        }

        //删除关系
        private void DeleteRelation(IEnumerable<Template> t)
        {
            //清除操作规则的模板引用
            var optRuleValues = new Dictionary<string, object>();
            // Sets Template to null on every OptRule row that references any of the templates;
            // ResourceRule rows are cleared the same way below.
            optRuleValues.Add("Template", null);
            EntityServiceUtils.UpdateEntity(DataSourceName, "VALRELIO.Auth.Biz.Fn.Per.OptRule", optRuleValues, Condition.In("Template", t.Select(item => item.TemplateId).ToArray()));
            //清除资源操作规则的模板引用
            var resRuleValues = new Dictionary<string, object>();
            resRuleValues.Add("Template", null);
            EntityServiceUtils.UpdateEntity(DataSourceName, "VALRELIO.Auth.Biz.Res.Per.ResourceRule", resRuleValues, Condition.In("Template", t.Select(item => item.TemplateId).ToArray()));
        }

        #endregion 内部方法
    }
}
