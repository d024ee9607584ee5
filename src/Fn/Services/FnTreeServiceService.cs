/*
 * Builds the child nodes of an authorization tree made of modules, function templates, function
 * groups and functions. GetNodes reads containType as OptType flags and runs four collectors in a
 * fixed order, each appending FuncQueryItem nodes to one shared list. Results therefore come back
 * as modules, then templates, then groups, then functions. A null node or an empty FullCode means
 * the root, where only modules are returned; below that, the node's type and the flags decide
 * which collectors add anything. The data comes from the module tree, template, group and function
 * services, fetched through ServiceFactory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.Biz;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.EntityService;
using VALRELIO.Runtime.DataObject;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Fn.Tpl.Entities;
using VALRELIO.Auth.Biz.Fn.Tpl.Services;
using VALRELIO.Auth.Biz.Fn.Entities;

using VALRELIO.Services.Common.Entities;
using VALRELIO.Services.Common.Services;

namespace VALRELIO.Auth.Biz.Fn.Services {
/// <summary>
/// 功能树服务，按模块、功能模板、功能组和功能返回树节点。
/// </summary>
[Version("1.0.0.0")]
[Generated]
public abstract class AbstractFnTreeServiceService: VALRELIOService, IFnTreeServiceService
    {
		protected const string METADATA_NAME = "VALRELIO.Auth.Biz.Fn.FnTreeService";
		#region Methods ##
		[Generated]
		protected abstract FuncQueryItem[] GetNodes(FuncQueryItem node,
                                          int containType);
		#endregion

		/// <summary>
		/// Gives the base service this class's metadata name.
		/// </summary>
		protected override string GetMetadataName()
		{
			return METADATA_NAME;
		}

		#region ## Interface Invoker ##
		[Generated]
		FuncQueryItem[] IFnTreeServiceService.GetNodes(FuncQueryItem node,
                                          int containType)
		{ 
		return GetNodes(node, containType);
		}
		#endregion
}

[Business("VALRELIO.Auth.Biz.Fn.FnTreeService", MetadataRuntimeType.Simple)]
public class FnTreeServiceService : AbstractFnTreeServiceService {
    [Generated]
    protected override FuncQueryItem[] GetNodes(FuncQueryItem node,
                                          int containType)
    {
        var list = new List<FuncQueryItem>();
        // containType is a bit set of OptType flags, and each collector tests its own flags. For
        // example, a module node with Module|Function yields its child modules that contain
        // functions, then the module's functions that are in no group; templates and groups are
        // skipped because their flags are absent.
        var type = (OptType)containType;
        
        GetModuleNodes(node, type, list);
        GetFnTemplate(node, type, list);
        GetFnGroup(node, type, list);
        GetFunction(node, type, list);
        return list.ToArray();
    }

    private void GetModuleNodes(FuncQueryItem node, OptType type, List<FuncQueryItem> list)
    {
        var moduleSvc = ServiceFactory.GetService<IModuleTreeService>();
        // Fetched by name and cast with as, so fnSvc is null when the service is not an
        // IQueryEntityService; the module filter below is then skipped.
        var fnSvc = ServiceFactory.GetService("VALRELIO.Auth.Biz.Fn.FunctionsQuery") as IQueryEntityService;
        var ModuleNodes = new List<ModuleTree>();

        // Root request: modules are read from the root of the "auth" module tree.
        if (node == null || string.IsNullOrEmpty(node.FullCode))
        {
            var subnodes = moduleSvc.QueryModuleTreeFromRoot(1,null,"auth");
            ModuleNodes.AddRange(subnodes);
        }
        else
        {
            // Only module nodes have module children; for templates, groups and functions this
            // returns without adding anything.
            if (node.type != (long)OptType.Module) return;
            var subnodes = moduleSvc.QueryModuleTreeByFilter(node.FullCode,1, null, "auth");
            ModuleNodes.AddRange(subnodes);
        }

        // With the Function flag set, a module is dropped when no function's FullCode matches its
        // own under a Like filter with MatchMode.Left. This costs one count query per module.
        if ((type & OptType.Function) > 0 && null != fnSvc)
            ModuleNodes.RemoveAll(module =>
                {
                    return fnSvc.GetEntityListCount(new Criteria().SetFilter(
                                Filter.Like("FullCode", module.FullCode, null, MatchMode.Left))) <= 0;
                });

        list.AddRange(
                     ModuleNodes.Select(item => {
                         var moduleNode = new FuncQueryItem()
                                           {
                                               id = item.ID,
                                               FullCode = item.FullCode,
                                               checkable = true,
                                               IsChecked = false,
                                               leaf = false,
                                               name = item.Name,
                                               type = (int)OptType.Module
                                           };
                         // IsBizComponent is carried in the node's property list as its string
                         // form.
                         moduleNode.Property.Add(new TreeNodeProperty() { Key = "IsBizComponent", 
                                                                          Value = item.IsBizComponent.ToString() });                    
                         return moduleNode;
                     })
              );
    }

    private void GetFnTemplate(FuncQueryItem node, OptType type, List<FuncQueryItem> list)
    {
        //如果不需要功能模板不需要查找子节点
        if ((type & OptType.FnTemplate) != OptType.FnTemplate) return;

        if (node == null || string.IsNullOrEmpty(node.FullCode)) return;

        // Template nodes are always leaves.
        bool isLeaf = true;

        // Templates are looked up by ModuleCode equal to the node's FullCode without checking
        // node.type, so any non-root node queried with the FnTemplate flag is searched.
        IFnTemplateService tplSvc = ServiceFactory.GetService<IFnTemplateService>();
        //首先模块向下层查功能模板，不包括其他的
        var fnTemplates = tplSvc.GetEntityList(new Criteria().SetFilter(
                                           Filter.Equal("ModuleCode",node.FullCode)));
        list.AddRange(fnTemplates.Select(item => { return new FuncQueryItem() 
                                                      { id = item.Id, 
                                                        FullCode = item.FullCode, 
                                                        type = (int)OptType.FnTemplate, 
                                                        name = item.Name, 
                                                        leaf = isLeaf
                                                        , checkable = true
                                                        , IsChecked = false
                                                      };
        }));
    }

    private void GetFnGroup(FuncQueryItem node, OptType type, List<FuncQueryItem> list)
    {
        if (node == null || string.IsNullOrEmpty(node.FullCode))
            return;

        //如果不需要功能组不需要查找子节点
        if ((type & (OptType.FuncGroup | OptType.Group)) <= 0) return;
        // A group node can only be expanded when functions are also requested, so its leaf value
        // is the inverse of the Function flag.
        bool ContainFn = (type & OptType.Function) == OptType.Function;

        //如果不是模块也不需要查找下一级节点
        if (node.type != (long)OptType.Module) return;

        var grpSvc = ServiceFactory.GetService<IFnGroupService>();

        //首先模块向下层查功能组，不包括其他的
        var fnGroups = grpSvc.GetEntityList(new Criteria().SetFilter(
                                           Filter.Equal("Code", node.FullCode)));
        // Every group found has Code equal to the module's FullCode, so all group nodes share the
        // module's FullCode; GetFunction finds a group's functions by node.id instead. GroupType 0
        // becomes OptType.Group and any other value becomes OptType.FuncGroup.
        list.AddRange(fnGroups.Select(item =>
            {
                var fnnode = new FuncQueryItem()
                    {
                        type = item.GroupType == 0 ? (int)OptType.Group : (int)OptType.FuncGroup,
                        subtype = 0,  //保留作为功能组类型
                        name = item.Name,
                        IsChecked = false,
                        leaf = !ContainFn,
                        FullCode = item.Code,
                        id = item.Id,
                        checkable = item.IsSelectAble,
                    };
                // Resource holds the ResourceId as text, or an empty string when the group has
                // none; GroupType is also stored as text.
                fnnode.Property.Add(new TreeNodeProperty()
                { 
                    Key = "Resource",
                    Value = null != item.Resource ? item.Resource.ResourceId.ToString() : "" 
                });
                fnnode.Property.Add(new TreeNodeProperty()
                {
                    Key = "GroupType",
                    Value = item.GroupType.ToString()
                });
                return fnnode;
            }));
    }

    private void GetFunction(FuncQueryItem node, OptType type, List<FuncQueryItem> list)
    {
        if (node == null || string.IsNullOrEmpty(node.FullCode))
            return;

        //功能没有子节点
        if ((type & OptType.Function) != OptType.Function) return;
        // When the Module flag is also set, a module node lists only functions whose FnGroup is
        // null; otherwise it lists every function with that ModuleCode.
        bool ContainModule = (type & OptType.Module) == OptType.Module;

        var fnSvc = ServiceFactory.GetService<IFunctionsService>();
        var functions = new List<Functions>();

        // Any other node type, including templates and Group nodes, leaves the list empty and adds
        // nothing.
        if (node.type == (long)OptType.Module)  //本模块中的功能
        {
            if (ContainModule)   //只取不属于功能组的功能
                functions = fnSvc.GetEntityList(new Criteria().SetFilter(
                                            Filter.Equal("ModuleCode", node.FullCode) & Filter.IsNull("FnGroup")))
                                      .ToList();
            else
                functions = fnSvc.GetEntityList(new Criteria().SetFilter(
                                            Filter.Equal("ModuleCode", node.FullCode)))
                                      .ToList();
        }
        else if (node.type == (long)OptType.FuncGroup)     //本组中的功能
        {
            // Membership is matched by comparing each function's FnGroup with the group node's id.
            functions = fnSvc.GetEntityList(new Criteria().SetFilter(
                                        Filter.Equal("FnGroup", node.id)))
                                  .ToList();
        }
        list.AddRange(functions
                            .Select(item =>
                            {
                                // Function nodes are always checkable leaves, named by
                                // DisplayName.
                                return new FuncQueryItem()
                                           {
                                               id = item.FunctionId,
                                               FullCode = item.FullCode,
                                               checkable = true,
                                               IsChecked = false,
                                               leaf = true,
                                               name = item.DisplayName,
                                               type = (int)OptType.Function
                                           };
                            }));
    }

}
}
