/*
 * Exposes resource metadata, data, tree nodes and script functions for adapters named by an
 * adapter type and a JSON description, and writes to or clears the log. Most calls go GetAdapter,
 * then GetCtrl, which wraps the adapter in a new ResourceController, and then turn the
 * controller's AuthResEntity results into TreeNodeItem arrays or pages. The organisation tree
 * methods instead query the department, user, role and role group services directly. Their nodes
 * then pass through ManipulateByDispense, which trims them to the current user's dispense range.
 * The static type lists and readonly key strings are the only state shared across calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Core.Exceptions;
using VALRELIO.Runtime.DataService.Core;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Auth.Core;
using VALRELIO.Auth.ViewFormatter;
using VALRELIO.Auth.Biz;
using VALRELIO.Auth.Core.Adapter;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Auth.Biz.Entities;
using System.Linq;
using VALRELIO.Org.Services;
using VALRELIO.Org.Entities;
using VALRELIO.Services.Identification;

namespace VALRELIO.Auth.Biz.Services
{
    [BusinessAttribute("VALRELIO.Auth.Biz.MateDataService",  MetadataRuntimeType.Service)]
    public class MateDataServiceService : AbstractMateDataServiceService
    {
        /// <summary>
        /// Both arguments must be non-empty, or the result is null, which GetCtrl passes on as a
        /// null controller. For "EntityAdapter" the description is parsed as EntityDescript JSON
        /// and only its TypeName reaches the factory. Every other adapter type hands the raw
        /// description to the factory unchanged. The "auth" scope is passed in both branches.
        /// </summary>
        [GeneratedAttribute]
        protected override IResAdapter GetAdapter(string adapterType, string adapterDesc)
        {
            if (string.IsNullOrEmpty(adapterType) || string.IsNullOrEmpty(adapterDesc))
            {
                return null;
            }
            if (adapterType == "EntityAdapter")
            {
                Auth.Biz.Res.Entities.EntityDescript entityDes = new Auth.Biz.Res.Entities.EntityDescript();
                // ToObject receives the fresh instance and the JSON text, and its return value
                // replaces entityDes, so TypeName comes from the parsed result.
                entityDes = Auth.Serialization.JsonSerializer.ToObject<Auth.Biz.Res.Entities.EntityDescript>(entityDes, adapterDesc);
                return VALRELIO.Auth.Core.ResourceAdapterFactory.GetEntityAdapter(entityDes.TypeName, "auth");
            }
            else
            {
                return VALRELIO.Auth.Core.ResourceAdapterFactory.GetAdapter(adapterType, adapterDesc, "auth");
            }
        }

        /// <summary>
        /// Writes the text to the system log and the log file through AuthLogger; empty text or a
        /// failed write gives false.
        /// </summary>
        protected override bool WriteLog(string Log)
        {
            if (string.IsNullOrEmpty(Log)) return false;
            // Any exception from the logger is swallowed, so callers learn only true or false and
            // never the cause.
            try
            {
                VALRELIO.Auth.Biz.Utils.AuthLogger.Instance.WriteFileLog(Log);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes every log file through AuthLogger; false when a file cannot be deleted.
        /// </summary>
        protected override bool ClearLog()
        {
            try
            {
                // As in WriteLog, the exception is discarded and only the boolean reaches the
                // caller.
                VALRELIO.Auth.Biz.Utils.AuthLogger.Instance.ClearLogFiles();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Organisation types count as supported only when at least one function comes back.
        /// Because of the range check in GetScriptFunctions, a restricted administrator sees them
        /// as unsupported. Other adapters report the controller's own flag (false without one).
        /// </summary>
        protected override bool ScriptFnSupported(string AdapterType, string AdapterDesc)
        {
            // For organisation types, the answer needs the full function list, so this runs the
            // same dispense check and service queries as GetScriptFunctions.
            bool result = IsFromOrgScriptFn(AdapterType, AdapterDesc);
            if (result)
            {
                AuthResEntity[] raes = GetScriptFunctions(AdapterType, AdapterDesc);
                return raes != null && raes.Count() > 0;
            }
            // Non-organisation types build a fresh controller here. A null controller, from
            // arguments GetAdapter rejects, counts as unsupported.
            ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
            return ctrl != null && ctrl.ScriptFunctionAble;
        }

        /// <summary>
        /// Nothing is cached: each call creates a new adapter and controller, so a method that
        /// calls both GetCtrl and GetAdapter builds the adapter twice.
        /// </summary>
        protected override ResourceController GetCtrl(string AdapterType, string AdapterDesc)
        {
            IResAdapter adapter = GetAdapter(AdapterType, AdapterDesc);
            if (adapter == null)
            {
                return null;
            }
            ResourceController result = new ResourceController(adapter);
            return result;
        }

        /// <summary>
        /// Builds an entity adapter straight from a full type name in the "auth" scope, with no
        /// JSON description involved. GetScriptFunctionsByType uses it for types outside the
        /// organisation set.
        /// </summary>
        private ResourceController GetCtrlByType(string type)
        {
            IEntityAdapter adapter = ResourceAdapterFactory.GetEntityAdapter(type, "auth");
            return new ResourceController(adapter);
        }

        /// <summary>
        /// The controller's whole list is returned. When no controller can be built the result is
        /// null, not an empty list.
        /// </summary>
        protected override IList GetDataList(string AdapterType, string AdapterDesc)
        {
            ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
            if (ctrl != null)
            {
                return ctrl.GetList();
            }
            return null;
        }

        protected override IGTPPropertyInfoCollection GetMetaDataInfo(string AdapterType, string AdapterDesc)
        {
            // Exceptions from adapter construction or the metadata read are turned into null, the
            // same value returned for a description GetAdapter rejects.
            try
            {
                ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
                return ctrl == null ? null : ctrl.GetMetaInfoList();
            }
            catch (Exception)
            {
                return null;
            }
        }

        protected override IGTPPropertyInfoCollection GetMetaDataInfoByType(string FullType)
        {
            // Unlike GetMetaDataInfo there is no try/catch here, so factory or metadata exceptions
            // reach the caller.
            IEntityAdapter adapter = ResourceAdapterFactory.GetEntityAdapter(FullType, "auth");
            return adapter.GetMetaInfoList();
        }

        /// <summary>
        /// Filters organisation tree nodes against the current user's dispense range. The
        /// collection passes through untouched when the range covers all objects or the user ID is
        /// "0". Otherwise each node is tested against every org unit in the range, and the unit's
        /// ObjType decides which rule applies. A node matching several units is added once per
        /// match; checkable is written on the shared node object, so the last matching unit decides
        /// it.
        /// </summary>
        private ICollection<TreeNodeItem> ManipulateByDispense(ICollection<TreeNodeItem> col)
        {
            DispenseRange range = ServiceFactory.GetService<IDispenseRuleService>().GetCurrentDispense();
            if (range.DisObjectAll || SessionContext.Current.UserID.Equals("0"))
            {
                return col;
            }
            IList<OrgUnit> dispenseList = range.OrgRangeList;
            List<TreeNodeItem> result = new List<TreeNodeItem>();
            foreach (TreeNodeItem item in col)
            {
                foreach (OrgUnit org in dispenseList)
                {
                    string itemRelatedId = item.FullCode;
                    string orgObjId = org.Id.ToString();
                    string orgFullId = org.FullId;
                    switch (org.ObjType)
                    {
                        case DispenseObjectType.Dept:// 部门
                            {
                                if (item.Type == (int)DeptNodeTypeInt.Dept || item.Type == (int)DeptNodeTypeInt.Dummy)
                                {
                                    // Paths are "/"-separated and a trailing "/" is appended
                                    // before prefix tests so "1/5" cannot match "1/59". With unit
                                    // FullId "1/5/9": node "1/5" is an ancestor, kept but not
                                    // checkable. Node "1/5/9/12" gives "1/5/9/12/" starting with
                                    // "1/5/9/", so it is in range and checkable. Node "1/59"
                                    // passes neither test and is dropped.
                                    if (orgFullId.IndexOf(itemRelatedId + "/") == 0 && orgFullId != itemRelatedId)
                                    {
                                        item.checkable = false;	//对下级部门展示，但此时只可见
                                        result.Add(item);
                                    }
                                    else if ((itemRelatedId + "/").IndexOf(orgFullId + "/") == 0 || itemRelatedId == orgFullId)
                                    {
                                        item.checkable = true;
                                        result.Add(item);
                                    }
                                }
                                else if (item.Type == (int)DeptNodeTypeInt.Group)
                                {
                                    // 操作的，所属组
                                    if ((itemRelatedId + "/").IndexOf(orgFullId + "/") == 0)
                                    {
                                        item.checkable = true;
                                        result.Add(item);
                                    }
                                }
                                break;
                            }
                        case DispenseObjectType.Group:// 组
                            {
                                // Group grants match by exact ID only, comparing the unit's Id as
                                // text with the node ID; no path test is made.
                                if (item.Type == (int)DeptNodeTypeInt.Group && orgObjId == item.ID)
                                {
                                    item.checkable = true;
                                    result.Add(item);
                                }
                                break;
                            }
                        case DispenseObjectType.Role:// 角色
                            {
                                // Role nodes carry their group's path in FullCode, so a role is
                                // kept when that path is at or under the granted path. Role group
                                // nodes follow the same ancestor and in-range rules as
                                // departments.
                                if (item.Type == (int)RoleGroupNodeTypeInt.Role)
                                {
                                    if ((itemRelatedId + "/").IndexOf(orgFullId + "/") == 0)
                                    {
                                        item.checkable = true;
                                        result.Add(item);
                                    }
                                }
                                else if (item.Type == (int)RoleGroupNodeTypeInt.RoleGroup)
                                {
                                    if (orgFullId.IndexOf(itemRelatedId + "/") == 0 && orgFullId != itemRelatedId)
                                    {
                                        item.checkable = false;
                                        result.Add(item);
                                    }
                                    else if ((itemRelatedId + "/").IndexOf(orgFullId + "/") == 0 || itemRelatedId == orgFullId)
                                    {
                                        item.checkable = true;
                                        result.Add(item);
                                    }
                                }
                                break;
                            }
                        case DispenseObjectType.RoleGroup:// 角色组
                            {
                                if (item.Type == (int)RoleGroupNodeTypeInt.RoleGroup)
                                {
                                    // Only role groups on the path down to the granted group,
                                    // including the group itself, are kept, and they are never
                                    // checkable. A role passes when it lies in the granted group,
                                    // tested on its path as in the Role case.
                                    string scopeFullId = orgFullId + "/";
                                    if (scopeFullId.IndexOf(itemRelatedId + "/") == 0)
                                    {
                                        item.checkable = false;
                                        result.Add(item);
                                    }
                                }
                                else if (item.Type == (int)RoleGroupNodeTypeInt.Role && (itemRelatedId + "/").IndexOf(orgFullId + "/") == 0)
                                {
                                    item.checkable = true;
                                    result.Add(item);
                                }
                                break;
                            }
                    }
                }
            }
            // Distinct, with the default equality comparer, drops the repeats that multiple
            // matching units add.
            return result.Distinct().ToList();
        }

        /// <summary>
        /// Collects the child nodes of id. type decides which kinds of node may appear, and scene
        /// decides which of them apply to this parent. The four switches run one after another, so
        /// one call can add departments, users, roles and role groups in that order. For example,
        /// UserDeptAndRoleGroup with scene Dummy gives child departments and then users in the
        /// department. With scene RoleGroup the same type gives roles and then child role groups.
        /// Every result passes through the dispense filter.
        /// </summary>
        protected override TreeNodeItem[] GetOguChild(int type, long id, OguType scene)
        {
            List<TreeNodeItem> nameAndTypeCol = new List<TreeNodeItem>();
            IDeptService deptService = ServiceFactory.GetService<IDeptService>();
            IUserRelService userService = ServiceFactory.GetService<IUserRelService>();
            IRoleGroupService roleGroupService = ServiceFactory.GetService<IRoleGroupService>();
            IRoleService roleService = ServiceFactory.GetService<IRoleService>();
            // Department checkboxes appear only when the requested type includes departments.
            // Dummy departments are never checkable even then.
            bool IsShowDeptCbx = ((type == (int)VicType.Dept) || (type == (int)VicType.UserAndDept)
                || (type == (int)VicType.UserDeptAndRoleGroup));
            bool IsShowRoleGroupCbx = ((type == (int)VicType.RoleGroup) || (type == (int)VicType.UserDeptAndRoleGroup));
            switch (type)
            {
                // 部门及其下属
                case (int)VicType.Dept:
                case (int)VicType.User:
                case (int)VicType.UserAndDept:
                case (int)VicType.UserDeptAndRoleGroup:
                case (int)VicType.DeptAndUger:
                    // Child departments are fetched only under Dummy or Group scenes; other scenes
                    // add no departments.
                    if ((scene == OguType.Dummy) ||  (scene == OguType.Group))
                    {
                        List<Dept> deptData = new List<Dept>(deptService.GetChildDepts(id, true, false, false));
                        nameAndTypeCol.AddRange(deptData.Select(item => new TreeNodeItem()
                        {
                            ID = item.DeptId.ToString(),
                            Name = item.Name,
                            IsLeaf = false,
                            Type = item.NodeType == DeptNodeType.Dummy ? (int)DeptNodeTypeInt.Dummy : (int)DeptNodeTypeInt.Dept,
                            Value = item.DeptId.ToString(),
                            checkable = IsShowDeptCbx ? (item.NodeType == DeptNodeType.Dummy ? false : true) : false,
                            FullType = DeptMetaFullID,
                            FullCode = item.FullDeptId,
                            ExtType = item.NodeTypName,
                            ExtName = item.FullDeptName,
                        }));
                    }
                    break;
            }
            // 用戶及其下属
            switch (type)
            {
                case (int)VicType.User:
                case (int)VicType.UserAndDept:
                case (int)VicType.UserDeptAndRoleGroup:
                case (int)VicType.DeptAndUger:
                    // Users are fetched under Dummy, Group or User scenes. They are always
                    // checkable leaves, keyed by the QueryUser key string, with Rid taken from
                    // UserRelId.
                    if ((scene == OguType.Dummy) || (scene == OguType.Group) || (scene == OguType.User))
                    {
                        List<QueryUser> userRels = new List<QueryUser>(userService.GetUsersInDept(id,false,true,true));
                        nameAndTypeCol.AddRange(userRels.Select(item => new TreeNodeItem()
                        {
                            ID = item.UserId.ToString(),
                            Name = item.UserName,
                            IsLeaf = true,
                            Type = (int)UserOrGrp.Usr,
                            Value = item.UserId.ToString(),
                            checkable = true,
                            FullType = UserMetaFullID,
                            FullCode = item.FullDeptId,
                            Rid = item.UserRelId,
                            ExtType = item.UserSex.Value,
                            ExtName = item.UserCode,
                        }));
                    }
                    break;
            }
            switch (type)
            {
                // 角色组及其下属
                case (int)VicType.RoleGroupAndRole:
                case (int)VicType.UserDeptAndRoleGroup:
                    // Roles are leaves and carry FullGroupId as FullCode, which is the path the
                    // dispense Role rule tests.
                    if (scene == OguType.RoleGroup || scene == OguType.Role)
                    {
                        List<Role> roleData = new List<Role>(roleService.GetChildRoles(id));
                        nameAndTypeCol.AddRange(roleData.Select(item => new TreeNodeItem()
                        {
                            ID = item.RoleId.ToString(),
                            Name = item.Name,
                            IsLeaf = true,
                            Type = (int)RoleGroupNodeTypeInt.Role,
                            Value = item.RoleId.ToString(),
                            checkable = true,
                            FullType = RoleMetaFullID,
                            FullCode = item.FullGroupId,
                        }));
                    }
                    break;
            }
            switch (type)
            {
                case (int)VicType.RoleGroup:
                case (int)VicType.RoleGroupAndRole:
                case (int)VicType.UserDeptAndRoleGroup:
                    // Child role groups come only from a RoleGroup scene. Their checkbox depends
                    // on IsShowRoleGroupCbx, so RoleGroupAndRole lists groups without one.
                    if (scene == OguType.RoleGroup)
                    {
                        List<RoleGroup> roleGroupData = new List<RoleGroup>(roleGroupService.GetChildGroups(string.Empty, id));
                        nameAndTypeCol.AddRange(roleGroupData.Select(item => new TreeNodeItem()
                        {
                            ID = item.RoleGroupId.ToString(),
                            Name = item.Name,
                            IsLeaf = false,
                            Type = (int)RoleGroupNodeTypeInt.RoleGroup,
                            Value = item.RoleGroupId.ToString(),
                            checkable = IsShowRoleGroupCbx,
                            FullType = RoleGroupMetaFullID,
                            FullCode = item.FullRoleGroupId,
                        }));
                    }
                    break;
            }
            var col = ManipulateByDispense(nameAndTypeCol);
            return col.ToArray();
        }

        /// <summary>
        /// Builds the top level of the organisation tree: root departments for the department and
        /// user types, then root role groups for the role group types. UserDeptAndRoleGroup gets
        /// both. Checkbox rules match GetOguChild, and the result is trimmed by
        /// ManipulateByDispense.
        /// </summary>
        protected override TreeNodeItem[] GetOguRoot(int type)
        {
            List<TreeNodeItem> nameAndTypeCol = new List<TreeNodeItem>();
            IDeptService deptService = ServiceFactory.GetService<IDeptService>();
            IRoleGroupService roleGroupService = ServiceFactory.GetService<IRoleGroupService>();
            bool isShowCheckBox = ((type == (int)VicType.Dept) || (type == (int)VicType.UserAndDept) || (type == (int)VicType.UserDeptAndRoleGroup));
            bool isShowRoleGroupCbx = ((type == (int)VicType.RoleGroup) || (type == (int)VicType.UserDeptAndRoleGroup));
            // 部门
            if (type == (int)VicType.Dept
                || type == (int)VicType.User
                || type == (int)VicType.UserAndDept
                || type == (int)VicType.UserDeptAndRoleGroup
                || type == (int)VicType.DeptAndUger)
            {
                List<Dept> deptData = new List<Dept>(deptService.GetRootDepts(string.Empty,string.Empty));
                IEnumerable<TreeNodeItem> deptCol = deptData.Select(item => new TreeNodeItem()
                {
                    ID = item.DeptId.ToString(),
                    Name = item.Name,
                    IsLeaf = false,
                    Type = item.NodeType == DeptNodeType.Dummy ? (int)DeptNodeTypeInt.Dummy : (int)DeptNodeTypeInt.Dept,
                    Value = item.DeptId.ToString(),
                    checkable = isShowCheckBox ? (item.NodeType == DeptNodeType.Dummy ? false : true) : false,
                    FullType = DeptMetaFullID,
                    FullCode = item.FullDeptId,
                    ExtType = item.NodeTypName,
                    ExtName = item.FullDeptName,
                });
                nameAndTypeCol.AddRange(deptCol);
            }
            switch (type)
            {
                // 角色组
                case (int)VicType.RoleGroupAndRole:
                case (int)VicType.RoleGroup:
                case (int)VicType.UserDeptAndRoleGroup:
                    {
                        // Root role groups come from the service with an empty string argument, as
                        // GetRootDepts receives two above.
                        List<RoleGroup> roleGroupData = new List<RoleGroup>(roleGroupService.GetRoleRootGroups(string.Empty));
                        nameAndTypeCol.AddRange(roleGroupData.Select(item => new TreeNodeItem()
                        {
                            ID = item.RoleGroupId.ToString(),
                            Name = item.Name,
                            IsLeaf = false,
                            Type = (int)RoleGroupNodeTypeInt.RoleGroup,
                            Value = item.RoleGroupId.ToString(),
                            checkable = isShowRoleGroupCbx,
                            FullType = RoleGroupMetaFullID,
                            FullCode = item.FullRoleGroupId
                        }));
                        break;
                    }
            }
            var col = ManipulateByDispense(nameAndTypeCol);
            return col.ToArray();
        }

        /// <summary>
        /// Fetches one page through the controller with Condition and an empty second argument,
        /// then maps it onto GeneralDataPageInfo. FullType is worked out once and shared by every
        /// row. Type is always 0, and ExtType and ExtName both receive ExtData.
        /// </summary>
        private GeneralDataPageInfo _GetPageList(ResourceController ctrl, int PageSize, int PageIndx, string Condition)
        {
            AuthResEntityPageInfo result = ctrl.GetAuthResEntityPageInfo(Condition, string.Empty, PageSize, PageIndx);
            VALRELIOEntityPropertyInfoCollection metaInfo =
                ctrl.GetMetaInfoList() as VALRELIOEntityPropertyInfoCollection;
            // For example, metadata named "VALRELIO.Org.Role" with key "RoleId" gives
            // "VALRELIO.Org.Role.RoleId". Without such metadata, FullType is empty.
            string fullType = metaInfo == null
                                  ? string.Empty
                                  : string.Format("{0}.{1}", metaInfo.Name, metaInfo.KeyProperty.Name);
            GeneralDataPageInfo data = new GeneralDataPageInfo();
            data.pageIndex = result.pageIndex;
            data.pageCount = result.pageCount;
            data.data.AddRange(result.EntityList.Select(item => new TreeNodeItem()
            {
                ID = item.ID,
                Name = item.Name,
                ExtType = item.ExtData,
                ExtName = item.ExtData,
                FullType = fullType,
                Type = 0,
                Value = item.ID,
            }));
            return data;
        }

        /// <summary>
        /// Pages a type named directly, with no description and no filter condition; the adapter
        /// comes straight from the factory.
        /// </summary>
        protected override GeneralDataPageInfo GetPageedListByType(string Type, int PageSize, int PageIndx)
        {
            IEntityAdapter entityAdapter = ResourceAdapterFactory.GetEntityAdapter(Type, "auth");
            ResourceController ctrl = new ResourceController(entityAdapter);
            return _GetPageList(ctrl, PageSize, PageIndx, string.Empty);
        }

        /// <summary>
        /// The controller is built first and GetAdapter is called again only to test the
        /// description. A rejected description, such as one with an empty argument, raises the
        /// exception instead of returning null.
        /// </summary>
        protected override GeneralDataPageInfo GetPagedList(string AdapterType, string AdapterDesc, int PageSize, int PageIndx, string Condition)
        {
            ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
            IResAdapter adapter = GetAdapter(AdapterType, AdapterDesc);
            if (adapter == null)
            {
                throw new Exception("适配器描述错误");
            }
            return _GetPageList(ctrl, PageSize, PageIndx, Condition);
        }

        /// <summary>
        /// Builds the controller from a full type name and hands it to GetRoot, the same path
        /// GetRootResource takes after GetCtrl.
        /// </summary>
        protected override TreeNodeItem[] GetRootByType(string Type)
        {
            IEntityAdapter entityAdapter = ResourceAdapterFactory.GetEntityAdapter(Type, "auth");
            ResourceController ctrl = new ResourceController(entityAdapter);
            return GetRoot(ctrl);
        }

        /// <summary>
        /// Pid and NodeType pass unchanged to GetChild.
        /// </summary>
        protected override TreeNodeItem[] GetChildNode(string Type, string Pid, string NodeType)
        {
            IEntityAdapter entityAdapter = ResourceAdapterFactory.GetEntityAdapter(Type, "auth");
            ResourceController ctrl = new ResourceController(entityAdapter);
            return GetChild(ctrl, Pid, NodeType);
        }

        /// <summary>
        /// Turns the controller's root entities into checkable tree nodes. FullCode holds the
        /// entity's own Type and ParentId its parent. Metadata is read up to three times: once for
        /// the key string and again for the name and tree checks.
        /// </summary>
        private TreeNodeItem[] GetRoot(ResourceController ctrl)
        {           
            VALRELIOEntityPropertyInfoCollection metaInfo = ctrl.GetMetaInfoList() as VALRELIOEntityPropertyInfoCollection;
            string MetaFullID = metaInfo != null 
                ? string.Format("{0}.{1}", metaInfo.Name, metaInfo.KeyProperty.Name) 
                : string.Empty;

            List<AuthResEntity> entities = ctrl.GetRootResource();
            // User roots and roots of any non-tree entity are forced to leaves, so no root offers
            // children. This overwrites whatever IsLeaf the controller returned.
            if (ctrl.GetMetaInfoList().Name == "VALRELIO.Org.User")
            {
                entities.ForEach(item=>item.IsLeaf = true);
            }
            else if (!ctrl.GetMetaInfoList().TreeAble)
            {
                entities.ForEach(item => item.IsLeaf = true);
            }
            // FullType falls back to the entity's own Type when the metadata is not a
            // VALRELIOEntityPropertyInfoCollection, since no "Name.Key" string can be formed then.
            return entities.Select(item => new TreeNodeItem()
            {
                ID = item.ID,
                FullType = String.IsNullOrEmpty(MetaFullID)?item.Type:MetaFullID,
                IsLeaf=item.IsLeaf,
                Name =item.Name,
                checkable = true,
                Type = 0,
                Value = item.ID,
                FullCode = item.Type,
                ParentId = item.ParentID

            }).ToArray();
        }

        /// <summary>
        /// Same mapping as GetRoot, but children are fetched with 0 as the third argument and
        /// IsLeaf is kept as the controller set it.
        /// </summary>
        private TreeNodeItem[] GetChild(ResourceController ctrl, string Pid,string type)
        {
            VALRELIOEntityPropertyInfoCollection metaInfo = ctrl.GetMetaInfoList() as VALRELIOEntityPropertyInfoCollection;
            string MetaFullID = metaInfo != null 
                ? string.Format("{0}.{1}", metaInfo.Name, metaInfo.KeyProperty.Name) 
                : string.Empty;

            List<AuthResEntity> entities = ctrl.GetChildResources(Pid, type, 0);
 
            return entities.Select
                (item => new TreeNodeItem()
                {
                    ID = item.ID,
                    FullType = String.IsNullOrEmpty(MetaFullID) ? item.Type : MetaFullID,
                    IsLeaf = item.IsLeaf,
                    Name = item.Name,
                    checkable = true,
                    Type = 0,
                    Value = item.ID,
                    FullCode = item.Type,
                    ParentId = item.ParentID
                }).ToArray();
        }

        /// <summary>
        /// Returns null rather than an empty array when the description yields no controller, as
        /// GetRootResource does.
        /// </summary>
        protected override TreeNodeItem[] GetChildResources(string AdapterType, string AdapterDesc, string Pid, string Type)
        {
            ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
            if (ctrl == null)
            {
                return null;
            }
            return GetChild(ctrl, Pid, Type); 
        }

        protected override TreeNodeItem[] GetRootResource(string AdapterType, string AdapterDesc)
        {
            ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
            if (ctrl == null)
            {
                return null;
            }
            return GetRoot(ctrl);
        }

        /// <summary>
        /// Types that make up the user-related set. Only VALRELIO.Org.User among them is also an
        /// organisation script-function type.
        /// </summary>
        private static string[] UserArray = new[] { "Org.OrgUnit", "Org.DeptUser", "VALRELIO.Org.User" };

        /// <summary>
        /// OnlyUser is the one type that limits organisation script functions to current-user
        /// constants.
        /// </summary>
        private static string OnlyUser = "VALRELIO.Org.User";

        /// <summary>
        /// Key strings have the form "Entity.KeyProperty", for example "VALRELIO.Org.Dept.DeptId".
        /// They are assigned to tree nodes as FullType.
        /// </summary>
        private readonly string DeptMetaFullID = string.Format("{0}.{1}", "VALRELIO.Org.Dept", "DeptId");
        private readonly string RoleMetaFullID = string.Format("{0}.{1}", "VALRELIO.Org.Role", "RoleId");
        private readonly string RoleGroupMetaFullID = string.Format("{0}.{1}", "VALRELIO.Org.RoleGroup", "RoleGroupId");
        private readonly string UserMetaFullID = string.Format("{0}.{1}", "VALRELIO.Org.QueryUser", "UserRelId");

        /// <summary>
        /// "OrgAdapter" counts as organisation in every case; "EntityAdapter" counts only when its
        /// parsed TypeName is one of the four types in the single-argument overload. Any other
        /// adapter type gives false without parsing. AdapterType must not be null, since Equals is
        /// called on it.
        /// </summary>
        private static bool _IsFromOrgScriptFn(string AdapterType, string AdapterDesc)
        {
            bool result = false;
            if (AdapterType.Equals("OrgAdapter") || AdapterType.Equals("EntityAdapter"))
            {                
                Auth.Biz.Res.Entities.EntityDescript entityDes = new Auth.Biz.Res.Entities.EntityDescript();
                entityDes = Auth.Serialization.JsonSerializer.ToObject<Auth.Biz.Res.Entities.EntityDescript>(entityDes, AdapterDesc);
                result = (AdapterType.Equals("OrgAdapter"));
                result = result || (AdapterType.Equals("EntityAdapter") ? _IsFromOrgScriptFn(entityDes.TypeName) : false);
            }
            return result;

        }

        /// <summary>
        /// Matches exactly and case-sensitively, through a string switch, against the department,
        /// user, role and role group types.
        /// </summary>
        private static bool _IsFromOrgScriptFn(string Type)
        {
            bool result = false;
            switch (Type)
            {
                case "VALRELIO.Org.Dept":
                    result = true;
                    break;
                case "VALRELIO.Org.User":
                    result = true;
                    break;
                case "VALRELIO.Org.Role":
                    result = true;
                    break;
                case "VALRELIO.Org.RoleGroup":
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds script functions from the department service. With OnlyUserFn only the
        /// current-user constants are used. Otherwise the valid department level types are used,
        /// with the user constants appended when enableUserFn is set. Each entry becomes an entity
        /// whose ID comes from OrId and whose Name comes from Value.
        /// </summary>
        private List<AuthResEntity> _GetScriptFunctionFromOrg(bool enableUserFn, bool OnlyUserFn)
        {
            List<AuthResEntity> results = new List<AuthResEntity>();
            IDeptService deptService = ServiceFactory.GetService<IDeptService>();
            List<DeptLevelType> temp = new List<DeptLevelType>();
            if (OnlyUserFn)
            {
                temp.AddRange(deptService.GetCurrentUserConstants());
            }
            else
            {
                temp.AddRange(deptService.GetValidDeptLevelTypes());   
                if (enableUserFn)
                {
                    temp.AddRange(deptService.GetCurrentUserConstants());
                }
            }           
            
            if (temp != null)
            {
                // Every organisation script function is typed as the department key
                // "VALRELIO.Org.Dept.DeptId", whichever organisation type was asked for.
                var query = temp.Select(item => new AuthResEntity()
                {
                    ID = item.OrId.ToString(),
                    Name = item.Value,
                    Type = string.Format("{0}.{1}", "VALRELIO.Org.Dept", "DeptId")
                });
                results.AddRange(query);
            }
            return results;
        }

        /// <summary>
        /// Gives an empty list unless the controller supports script functions and its metadata is
        /// a VALRELIOEntityPropertyInfoCollection. Returned entities are changed in place so that
        /// Type becomes the "Name.Key" string; metadata "X" with key "Id" gives "X.Id".
        /// </summary>
        private List<AuthResEntity> _GetScriptFunction(ResourceController ctrl)
        {
            List<AuthResEntity> results = new List<AuthResEntity>();
            VALRELIOEntityPropertyInfoCollection metaInfo = ctrl.GetMetaInfoList() as VALRELIOEntityPropertyInfoCollection;
            List<AuthResEntity> entities = ctrl.ScriptFunctionAble? ctrl.GetScriptFunctions():null;
            if (metaInfo != null && entities != null)
            {
                string keyField = string.Format("{0}.{1}",
                                                metaInfo.Name,
                                                metaInfo.KeyProperty.Name);
                entities.ForEach(item => item.Type = keyField);
                results.AddRange(entities);
            }
            return results;
        }

        /// <summary>
        /// Unlike GetScriptFunctions, no dispense check is made here. "VALRELIO.Org.User" sets both
        /// flags and yields only user constants. "VALRELIO.Org.Dept" sets neither and yields only
        /// department level types.
        /// </summary>
        protected override AuthResEntity[] GetScriptFunctionsByType(string type)
        {
            if (_IsFromOrgScriptFn(type))
            {
                bool userfn = UserArray.Contains(type.ToString());
                bool onlyUserFn = type.Equals(OnlyUser);
                return _GetScriptFunctionFromOrg(userfn,onlyUserFn).ToArray();
            }
            else
            {
                ResourceController ctrl = GetCtrlByType(type);
                return _GetScriptFunction(ctrl).ToArray();
            }
        }                    

        /// <summary>
        /// For organisation types, a restricted user, meaning one whose range does not cover all
        /// objects and whose ID is not "0", gets an empty array. Otherwise the parsed TypeName
        /// picks the function set. An "OrgAdapter" whose TypeName is "Org.OrgUnit" has userfn true
        /// and onlyUserFn false, so it gets the department level types plus the user constants.
        /// </summary>
        protected override AuthResEntity[] GetScriptFunctions(string AdapterType, string AdapterDesc)
        {            
            bool result = IsFromOrgScriptFn(AdapterType, AdapterDesc);
            if (result)
            {
                //脚本函数范围处理
                DispenseRange range = ServiceFactory.GetService<IDispenseRuleService>().GetCurrentDispense();
                if (!range.DisObjectAll && !SessionContext.Current.UserID.Equals("0"))
                {
                    return new List<AuthResEntity>().ToArray();
                }
 
                Auth.Biz.Res.Entities.EntityDescript entityDes = new Auth.Biz.Res.Entities.EntityDescript();
                entityDes = Auth.Serialization.JsonSerializer.ToObject<Auth.Biz.Res.Entities.EntityDescript>(entityDes, AdapterDesc);
                // Of the organisation types, only VALRELIO.Org.User sets onlyUserFn. That type
                // receives the current-user constants alone. The other organisation types receive
                // the valid department level types.
                bool userfn = UserArray.Contains(entityDes.TypeName.ToString());
                bool onlyUserFn = entityDes.TypeName.Equals(OnlyUser);
                return _GetScriptFunctionFromOrg(userfn,onlyUserFn).ToArray();
            }
            else
            {
                ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
                if (ctrl == null)
                {
                    // A description GetCtrl rejects yields an empty array here, not null.
                    return new List<AuthResEntity>().ToArray();
                }
                return _GetScriptFunction(ctrl).ToArray();
            } 
        }

        /// <summary>
        /// Returns the controller's entities whose IDs appear in Filter. The result is null when
        /// there is no controller, the list is not a List&lt;IAuthResEntity&gt;, or anything
        /// throws.
        /// </summary>
        protected override IAuthResEntity[] GetSelectedDataList(string AdapterType, string AdapterDesc, string Filter)
        {
            ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
            try
            {
                if (ctrl != null)
                {
                    var result = ctrl.GetAuthResEntityList() as List<IAuthResEntity>;
                    if (result != null)
                    {
                        // Keeps entities whose ID is one of the comma-separated IDs in Filter.
                        result.RemoveAll(item => ("," + Filter + ",").IndexOf("," + item.ID + ",") == -1);
                        return result.ToArray();
                    }
                }
                return null;
            }
            catch 
            {
                return null;
            }
        }

        /// <summary>
        /// Exposes the static check to the base class; ScriptFnSupported and GetScriptFunctions
        /// branch on it.
        /// </summary>
        protected override bool IsFromOrgScriptFn(string AdapterType, string AdapterDesc)
        {
            return _IsFromOrgScriptFn(AdapterType, AdapterDesc);
        }

        /// <summary>
        /// Checks a description by running the calls the UI formats would need: metadata always,
        /// root resources when tree formatting is on, and the full list when grid formatting is on.
        /// The results are discarded. Any exception, including the one raised by a null controller,
        /// yields false.
        /// </summary>
        protected override bool Verify(string AdapterType, string AdapterDesc)
        {
            try
            {
                ResourceController ctrl = GetCtrl(AdapterType, AdapterDesc);
                ctrl.GetMetaInfoList();
                if (ctrl.TreeFormatAble)
                {
                    ctrl.GetRootResource();
                }
                if (ctrl.GirdFormatAble)
                {
                    ctrl.GetList();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
