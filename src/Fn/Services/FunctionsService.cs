/*
 * Manages function-point records: it validates and normalizes them before they are stored, keeps
 * FullCode unique, registers batches together with their resources and groups, and answers paged
 * and tree-style queries. Insert and both update paths share IsIllegalFunction and ProcessData.
 * Updates also pass through ProcessFn, which may delete operation rules and reloads the resource.
 * BatchRegFunction resolves or creates each resource and group, then calls SaveChanges or
 * InsertEntity, so registered functions go through the same checks. Queries go through the named
 * FunctionsQuery service, the group and module services, or a SQL helper, and deletes remove a
 * function's operation rules before the function itself.
 */
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Text;
using VALRELIO.Runtime.Common.Helper;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.EntityService;
using VALRELIO.Runtime.EntityService.Conditions;
using VALRELIO.Runtime.EntityService.Data;
using VALRELIO.Runtime.Core;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Auth.Biz.BizException;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Services;
using VALRELIO.Auth.Biz.Fn.Entities;
using VALRELIO.Auth.Biz.Fn.Utils;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Tpl.Entities;
using VALRELIO.Auth.Biz.Res.Tpl.Services;

using VALRELIO.Auth.Biz.Fn.Per.Services;
using VALRELIO.Services.Common.Services;

namespace VALRELIO.Auth.Biz.Fn.Services
{
    /// <summary>
    /// 功能点业务类FunctionsService的具体实现类
    /// </summary>
    [Business("VALRELIO.Auth.Biz.Fn.Functions", MetadataRuntimeType.MDRT_CSharp)]
    public class FunctionsService: AbstractFunctionsService
    {
        private static readonly IFrameworkFacadeService target = new FrameworkFacadeService();

        /// <summary>
        /// Returns true when the entity is null, has an empty DisplayName, FullCode or ModuleCode,
        /// or has no Resource. Insert, update and save all throw INVALID_PARAMS on true before they
        /// read or write anything.
        /// </summary>
        private static bool IsIllegalFunction(Functions entity)
        {
            if (entity == null
             || string.IsNullOrEmpty(entity.DisplayName)
             || string.IsNullOrEmpty(entity.FullCode)
             || string.IsNullOrEmpty(entity.ModuleCode)
             || entity.Resource == null
            )
                return true;
            else
                return false;
        }

        /// <summary>
        /// Returns -2 instead of throwing when any stored function, built-in or not, already uses
        /// the same FullCode; otherwise returns the id from the base insert. Unlike the update
        /// path, it neither reloads the Resource nor checks groups.
        /// </summary>
        protected override long InsertEntity(Functions entity)
        {
            if (IsIllegalFunction(entity))
            {
                throw new AuthBizException(AuthBizException.INVALID_PARAMS);
            }

            // Any id the caller set is cleared before the base insert.
            entity.FunctionId = 0;

            Criteria c = new Criteria();

            c.SetFilter(Filter.Equal("FullCode", entity.FullCode));

            IList<Functions> l = GetEntityList(c);

            if (l.Count > 0)
            {
                // 重复的功能点全码;
                return -2;
            }

            // A group with a negative Id is treated as no group and stored as null.
            if (entity.FnGroup == null ||  entity.FnGroup.Id < 0)
                entity.FnGroup = null;
            
			if (!entity.IsBuildIn)
				entity.IsBuildIn = false;

            entity.LastModifyTime = System.DateTime.Now;

            // The three selectable flags are normalized just before the base insert.
            ProcessData(entity);

            return base.InsertEntity(entity);
        }

        /// <summary>
        /// Collapses each selectable flag to 1 or -1: zero or any positive value becomes 1 and any
        /// negative value becomes -1, so 0 gives 1, 5 gives 1 and -3 gives -1.
        /// </summary>
        private static void ProcessData(Functions entity)
        {
            if(entity.ColumnsSelectable >= 0)
                entity.ColumnsSelectable = 1;
            else
                entity.ColumnsSelectable = -1;

            if (entity.ConditionSelectable >= 0)
                entity.ConditionSelectable = 1;
            else
                entity.ConditionSelectable = -1;

            if (entity.InstanceSelectable >= 0)
                entity.InstanceSelectable = 1;
            else
                entity.InstanceSelectable = -1;
        }

        /// <summary>
        /// Shared by UpdateEntity and SaveChanges. It checks for a duplicate FullCode, refreshes
        /// LastModifyTime, may drop operation rules, normalizes the flags and swaps Resource for
        /// the stored resource loaded by its id. It returns the same instance it was given.
        /// </summary>
        private Functions ProcessFn(Functions entity)
        {
            Criteria c = new Criteria();

            // This duplicate check skips the function's own row and any built-in row, so an
            // updated record may share a FullCode with a built-in function, although InsertEntity
            // would refuse that.
            c.SetFilter(Filter.Equal("FullCode", entity.FullCode) & Filter.NotEqual("FunctionId", entity.FunctionId) & Filter.NotEqual("IsBuildIn", true));

            IList<Functions> l = GetEntityList(c);

            if (l.Count > 0)
            {
                // 重复的功能点全码;
                throw new AuthBizException(AuthBizException.DITTO_FULLCODE);
            }

			entity.LastModifyTime = System.DateTime.Now;

            if (entity.FnGroup != null)
            {
                #region 处理资源
                // Reads the stored record so the check below compares the group and resource as
                // they are now, not as submitted; the stored record must exist, or this throws.
                Functions stored = GetEntity(entity.FunctionId);

                // When the stored resource differs from the stored group's resource, existing
                // operation rules for this function point are deleted so none refer to the old
                // pairing. A function that had no group yet has no such pairing.
                if (stored.FnGroup != null && stored.FnGroup.Resource != null
                    && stored.Resource.ResourceId != stored.FnGroup.Resource.ResourceId)
                {
                    // For a stored group whose GroupType is 1, the submitted resource must have
                    // AdapterType "#BoolAdapter"; otherwise IDENTICALLY_RESOURCE_REQUIRE is thrown
                    // before any rule is deleted.
                    if (stored.FnGroup.GroupType == 1)
                    {
                        IDataResourceService Is = ServiceFactory.GetService<IDataResourceService>();
                        // Looks up the submitted Resource's id, not the stored one.
                        DataResource dr = Is.GetEntity(entity.Resource.ResourceId);
                        if (dr.AdapterType != "#BoolAdapter")
                        {
                            throw new AuthBizException(AuthBizException.IDENTICALLY_RESOURCE_REQUIRE);
                        }
                    }
                    IOptRuleService Ios = ServiceFactory.GetService<IOptRuleService>();

                    Condition c1 = Condition.Equal("Functions", stored.FunctionId);
                    // Removes every OptRule row whose Functions field equals this function's id,
                    // using the rule service's data source.
                    EntityServiceUtils.DeleteEntity(Ios.DataSourceName, "VALRELIO.Auth.Biz.Fn.Per.OptRule", c1);
                }
                #endregion
            }

            ProcessData(entity);

            IDataResourceService Irs = ServiceFactory.GetService<IDataResourceService>();

            // Replaces the submitted Resource with the loaded one, so only the ResourceId comes
            // from the caller.
            entity.Resource = Irs.GetEntity(entity.Resource.ResourceId);
            
            return entity;
        }

        /// <summary>
        /// Validates the entity, then passes the result of ProcessFn to the base update; exceptions
        /// from ProcessFn propagate unchanged.
        /// </summary>
        protected override int UpdateEntity(Functions entity)
        {
            if (IsIllegalFunction(entity))
            {
                throw new AuthBizException(AuthBizException.INVALID_PARAMS);
            }

            Functions functions = ProcessFn(entity);
            return base.UpdateEntity(functions);
        }

        /// <summary>
        /// Follows the same path as UpdateEntity but ends in the base SaveChanges; BatchRegFunction
        /// uses it for functions that already exist.
        /// </summary>
        protected override int SaveChanges(Functions entity)
        {
            if (IsIllegalFunction(entity))
            {
                throw new AuthBizException(AuthBizException.INVALID_PARAMS);
            }

            Functions functions = ProcessFn(entity);

            return base.SaveChanges(functions);
        }

        /// <summary>
        /// Returns the FunctionsQuery rows matching f, newest LastModifyTime first, or null when
        /// the named service is not an IQueryEntityService.
        /// </summary>
        protected FunctionsQuery[] ListFuncByFilter(Filter f)
        {
            Criteria c = new Criteria();

            c.SetFilter(f);
            c.AddSortsDesc("LastModifyTime"); // 按照最后修改时间降序排列

            IService myService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.FunctionsQuery");
            if (myService is IQueryEntityService)
            {
                IQueryEntityService s = myService as IQueryEntityService;
                // The cast assumes the query service returns an IList<FunctionsQuery>.
                IList<FunctionsQuery> l = (IList<FunctionsQuery>)s.GetEntityList(c);
                return l.ToArray();
            }
            return null;
        }

        /// <summary>
        /// Builds the filter for a paged FunctionsQuery list: FunctionId &gt; 0, then either a
        /// group match or a FullCode prefix, plus an optional text search.
        /// </summary>
        protected override IPagedList GetPageList(string FullCode, string condition, int pageSize, int pageIndex, bool needCount, string FnGrpid, int OptTypeEnum)
        {
            Criteria c = new Criteria();

            OptType optType = (OptType)OptTypeEnum;

            long lFnGrpid;

            // An unparsable FnGrpid leaves lFnGrpid at 0, so the group modes then match FnGroup =
            // 0.
            long.TryParse(FnGrpid, out lFnGrpid);

            Filter f = Filter.GreatThan("FunctionId", 0);

            // In the two group modes FullCode is ignored. In any other mode, a non-empty FullCode
            // limits results to codes that start with it.
            if (optType == OptType.VirtualGrp || optType == OptType.Group)
            {
                f &= Filter.Equal("FnGroup", lFnGrpid);
            }
            else if(!string.IsNullOrEmpty(FullCode))
            {
                f &= Filter.Like("FullCode", FullCode, MatchMode.Start);
            }
         
            if (!string.IsNullOrEmpty(condition))
            {
                // The search term is wrapped in % and matched against FullCode or DisplayName, so
                // "abc" becomes "%abc%".
                string s = string.Format("%{0}%", condition);

                Filter f1 = Filter.Like("FullCode", s, MatchMode.Anywhere);
                f1 |= Filter.Like("DisplayName", s, MatchMode.Anywhere);

                f &= f1;
            }

            c.SetFilter(f);
            
            IService myService = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.FunctionsQuery");
            if (myService is IQueryEntityService)
            {
                IQueryEntityService s = myService as IQueryEntityService;

                IPagedList pagedList = s.GetPagedEntityList(c, pageSize, pageIndex, needCount);

                // A query service that yields no paged list raises NULL_SERVICE naming the query
                // entity, whereas a service of the wrong kind returns null at the end.
                if (null == pagedList)
                {
                    throw new AuthBizException(new System.NullReferenceException(), AuthBizException.NULL_SERVICE, "VALRELIO.Auth.Biz.Fn.FunctionsQuery");
                }
                else
                    return pagedList;
            }
            
            return null;
        }

        /// <summary>
        /// Registers each function as built-in. It first resolves the resource by FullCode and the
        /// group by code and name, inserting whichever does not exist yet, then updates or inserts
        /// the function by its FullCode. Items are handled one at a time in array order.
        /// </summary>
        protected override void BatchRegFunction(Functions[] functions)
        {
            IDataResourceService Irs = ServiceFactory.GetService<IDataResourceService>();
            IFnGroupService Ifs = ServiceFactory.GetService<IFnGroupService>();

            Dictionary<string, DataResource> dr = new Dictionary<string, DataResource>();
            // 资源全码

            Dictionary<string, FnGroup> fg = new Dictionary<string, FnGroup>();
            // 功能分组编码|名称

            IList<Label> l = ServiceFactory.GetService<ILabelService>().GetEntityList(null);
            // Loads all labels once; ToDictionary throws if two labels share a LabelId.
            Dictionary<long, Label> labelsById = l.ToDictionary(lab => lab.LabelId);

            foreach (Functions funcx in functions)
            {
                // Each function must carry a Label whose LabelId is among the loaded labels, or
                // the dictionary lookup throws KeyNotFoundException.
                funcx.Label = labelsById[funcx.Label.LabelId];
                DataResource drx = funcx.Resource;

                // dr maps FullCode to resolved resources, so each distinct resource is looked up
                // or inserted once per batch.
                if (!dr.ContainsKey(drx.FullCode))
                {
                    Criteria c = new Criteria();

                    c.SetFilter(Filter.Equal("FullCode", funcx.Resource.FullCode));

                    IList<DataResource> drl = Irs.GetEntityList(c);

                    if (drl.Count > 0)
                    {
                        // An existing resource keeps the submitted object but takes the stored
                        // ResourceId.
                        drx.ResourceId = drl[0].ResourceId;
                    }
                    else
                    {
                        long id = Irs.InsertEntity(drx);

                        drx.ResourceId = id;

                        // A newly inserted resource is reloaded, so the object kept in dr reflects
                        // the stored row.
                        drx = Irs.GetEntity(id);
                    }

                    dr.Add(drx.FullCode, drx);
                }
                else
                {
                    drx = dr[drx.FullCode];
                }

                if (funcx.FnGroup != null)
                {
                    FnGroup fgx = funcx.FnGroup;

                    // The group gets a reference holding only the resolved resource id, so a newly
                    // created group points at the same resource as the function.
                    fgx.Resource = new DataResource()
                    {
                        ResourceId = drx.ResourceId
                    };

                    // The key joins code and name with "|", so code "sys" and name "System" give
                    // "sys|System".
                    string key = funcx.FnGroup.Code + "|" + funcx.FnGroup.Name;

                    if (!fg.ContainsKey(key))
                    {
                        Criteria c = new Criteria();
                        // The group is matched by both its code and its name.
                        c.SetFilter(Filter.Equal("Code", funcx.FnGroup.Code) & Filter.Equal("Name", funcx.FnGroup.Name));

                        IList<FnGroup> l1 = Ifs.GetEntityList(c);

                        // An existing group contributes only its Id, while a new one is inserted
                        // and then reloaded.
                        if (l1.Count > 0)
                        {
                            fgx.Id = l1[0].Id;
                        }
                        else
                        {
                            long id = Ifs.InsertEntity(fgx);

                            fgx.Id = id;

                            fgx = Ifs.GetEntity(id);
                        }
                    }
                    else
                    {
                        fgx = fg[key];
                    }

                    funcx.FnGroup = fgx;
                }

                funcx.Resource = drx;

                funcx.IsBuildIn = true;

                Criteria c1 = new Criteria();
                c1.SetFilter(Filter.Equal("FullCode", funcx.FullCode));

                var l2 = this.GetEntityList(c1);

                // When a function with the same FullCode exists, the submitted one takes its id
                // and is saved through ProcessFn; otherwise InsertEntity adds it.
                if (l2.Count > 0)
                {
                    funcx.FunctionId = l2[0].FunctionId;
                    SaveChanges(funcx);
                }
                else
                {
                    InsertEntity(funcx);
                }
            }
        }

        /// <summary>
        /// Sets FnGroup to GroupID on every function whose id is in ids, in one bulk update. It
        /// bypasses ProcessFn, so LastModifyTime is not touched and no operation rules are removed.
        /// </summary>
        protected override void BatchUpdateGroupName(long[] ids, long GroupID)
        {
            Dictionary<string, object> updateValues = new Dictionary<string, object>();
            updateValues.Add("FnGroup", GroupID);
          
            EntityServiceUtils.UpdateEntity(DataSourceName, METADATA_NAME, updateValues, Condition.In("FunctionId", ids));
        }


        /// <summary>
        /// Returns ungrouped functions under the given codes first, followed by groups under them.
        /// </summary>
        protected override FuncQueryItem[] QueryByFullCodes(string[] FullCodes)
        {
            List<FuncQueryItem> l = new List<FuncQueryItem>();

            l.AddRange(GetFuncWithoutGrp(FullCodes));

            l.AddRange(GetGrpByFullCode(FullCodes));

            return l.ToArray();
        }

        /// <summary>
        /// Matches module tree entries whose FullCode equals any of the given codes exactly, and
        /// maps them to leaf items of type Module.
        /// </summary>
        private IEnumerable<FuncQueryItem> GetModuleByFullCode(IEnumerable<string> FullCodes)
        {
            List<FuncQueryItem> l = new List<FuncQueryItem>();

            Filter f = Filter.Group(GroupFilterType.OR, 
                FullCodes.Select(code => Filter.Equal("FullCode", code)).ToArray());

            var ms = ServiceFactory.GetService<IModuleTreeService>();

            var l1 = ms.GetEntityList(new Criteria().SetFilter(f));

            l.AddRange(l1.Select(item => new FuncQueryItem()
            {
                FullCode = item.FullCode,
                id = item.ID,
                name = item.Name,
                leaf = true,
                type = (int)OptType.Module,
                subtype = 1
            }));

            return l;
        }

        /// <summary>
        /// Appends "." to each code and matches it as a prefix of the group Code, ORed across
        /// codes, so "sys" finds "sys.user" but neither "sys" itself nor "system.x".
        /// </summary>
        private IEnumerable<FuncQueryItem> GetGrpByFullCode(IList<string> FullCodes)
        {
            Criteria c = new Criteria();

            List<FuncQueryItem> s = new List<FuncQueryItem>();

            Filter f = null;

            for (int i = 0; i < FullCodes.Count; i++)
            {
                if(null == f)
                    f = Filter.Like("Code", string.Format("{0}.", FullCodes[i]), MatchMode.Start);
                else
                    f |= Filter.Like("Code", string.Format("{0}.", FullCodes[i]), MatchMode.Start);
            }

            c.SetFilter(f);

            s.AddRange(ServiceFactory.GetService<IFnGroupService>().GetEntityList(c).Distinct().Select(item => new FuncQueryItem()
            {
                id = item.Id,
                name = item.Name,
                FullCode = item.Code,
                type = (int)OptType.Group,
                leaf = false,
                subtype = 1
            }));

            return s;
        }

        /// <summary>
        /// Uses the same prefix rule as GetGrpByFullCode but on function FullCode, and each prefix
        /// match is also limited to functions with no FnGroup.
        /// </summary>
        private IEnumerable<FuncQueryItem> GetFuncWithoutGrp(IList<string> FullCodes)
        {
            Criteria c = new Criteria();

            List<FuncQueryItem> l = new List<FuncQueryItem>();
            
            Filter f = null;

            for (int i = 0; i < FullCodes.Count; i++)
            {
                if (null == f)
                {
                    f = Filter.Like("FullCode", string.Format("{0}.", FullCodes[i]), MatchMode.Start) & Filter.IsNull("FnGroup");
                }
                else
                {
                    f |= Filter.Like("FullCode", string.Format("{0}.", FullCodes[i]), MatchMode.Start) & Filter.IsNull("FnGroup");
                }
            }

            c.SetFilter(f);

            l.AddRange(this.GetEntityList(c).Select(item => new FuncQueryItem()
            {
                id = item.FunctionId,
                name = item.DisplayName,
                FullCode = item.FullCode,
                type = (int)OptType.Function,
                leaf = true,
                subtype = 1
            }));

            return l;
        }

        /// <summary>
        /// Loads the function and replaces each reference that is present with its fully loaded
        /// form: resource and group through GetDetail, label and template through GetEntity.
        /// Missing references stay null.
        /// </summary>
        protected override Functions GetDetail(long ID)
        {
            Functions f = GetEntity(ID);

            // 功能点可能没有资源和模块;
            IFnGroupService fnGroupService = ServiceFactory.GetService<IFnGroupService>();

            IDataResourceService resourceService = ServiceFactory.GetService<IDataResourceService>();

            if(f.Resource != null)
                f.Resource = resourceService.GetDetail(f.Resource.ResourceId);
            
            if (f.FnGroup != null)
                f.FnGroup = fnGroupService.GetDetail(f.FnGroup.Id);

            if (f.Label != null)
                f.Label = ServiceFactory.GetService<ILabelService>().GetEntity(f.Label.LabelId);

            if(f.Template != null)
                f.Template = ServiceFactory.GetService<ITemplateService>().GetEntity(f.Template.TemplateId);
            
            return f;
        }

        /// <summary>
        /// Deletes the operation rules of the given functions first, so no rule is left pointing at
        /// a removed function. It then deletes the functions and returns the count from that second
        /// delete.
        /// </summary>
        protected override int BatchDelete(long[] IDS)
        {
            IOptRuleService Ios = ServiceFactory.GetService<IOptRuleService>();

            Condition c1 = Condition.In("Functions", IDS);
            EntityServiceUtils.DeleteEntity(Ios.DataSourceName, "VALRELIO.Auth.Biz.Fn.Per.OptRule", c1);

            Condition c = Condition.In("FunctionId", IDS);

            return EntityServiceUtils.DeleteEntity(this.DataSourceName, METADATA_NAME, c);
        }

        /// <summary>
        /// Clears FnGroup for the given functions in one bulk update, leaving their rules and
        /// LastModifyTime as they are.
        /// </summary>
        protected override void BatchRemoveGroup(long[] IDs)
        {


            Dictionary<string, object> updateValues = new Dictionary<string, object>();
            updateValues.Add("FnGroup", null);

            EntityServiceUtils.UpdateEntity(this.DataSourceName, METADATA_NAME, updateValues, Condition.In("FunctionId", IDs));

        }

        protected override FuncQueryItem[] GetReleVantFunctions(long[] IDs)
        {
            List<FuncQueryItem> l = new List<FuncQueryItem>();

            // The empty case returns early because removing the trailing comma below would call
            // Remove(-1, 1) on an empty builder and throw.
            if (IDs.Length <= 0)
            {
                return l.ToArray();
            }

            StringBuilder sb = new StringBuilder();
            foreach (long id in IDs)
            {
                sb.AppendFormat("{0},", id);
            }

            // Ids [3, 7] are first joined as "3,7,", and dropping the trailing comma gives "3,7"
            // for the SQL helper, which is called with "default".
            sb.Remove(sb.Length - 1, 1);

            var dt = FunctionSqlUtils.GetReleVantFunctions(sb.ToString(), "default");

            foreach (DataRow item in dt.Rows)
            {
                // Each row becomes a checkable, unchecked leaf Function item, with F_FUNCTION_ID
                // converted by ObjectExtension.ToLong with 0 as its second argument.
                FuncQueryItem f = new FuncQueryItem()
                {
                    checkable = true,
                    IsChecked = false,
                    leaf = true,
                    subtype = 1,
                    type = (int)OptType.Function,
                    id = Org.Services.ObjectExtension.ToLong(item["F_FUNCTION_ID"], 0),
                    FullCode = item["F_FULL_CODE"].ToString(),
                    name = item["F_DISPLAY_NAME"].ToString()
                };
                l.Add(f);
            }

            return l.ToArray();
        }

        /// <summary>
        /// Binds the service to the same entity name as the Business attribute; the other
        /// constructor lets a derived type supply its own.
        /// </summary>
        protected FunctionsService() : base("VALRELIO.Auth.Biz.Fn.Functions") { }

        protected FunctionsService(string entityName) : base(entityName) { }
    }
}
