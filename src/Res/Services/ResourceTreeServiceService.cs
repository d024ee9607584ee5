/*
 * Builds the child nodes of one level of the authorization resource tree. `GetNodes` turns the
 * flag value it receives into a `ResNodeType`, then runs four collectors in a fixed order. Each
 * collector appends to the same list, so the result holds module nodes first, then resources,
 * templates and dimension relations. Each collector decides from the parent node and the flags
 * whether it contributes anything, and each pulls its entities from a service obtained through
 * `ServiceFactory`.
 */
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.Core.Loaders;
using System.Collections;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Data;
using VALRELIO.Runtime.Core.Context;
using VALRELIO.Services.Common.Entities;
using VALRELIO.Org.Biz.Entities;
using VALRELIO.Auth.Biz.Res.Entities;
using VALRELIO.Auth.Biz.Entities;
using VALRELIO.Auth.Biz.Res.Services;
using VALRELIO.Auth.Biz.Res.Tpl.Services;
using VALRELIO.Runtime.Core;
using VALRELIO.Org.Biz.Services;
using VALRELIO.Services.Common.Services;

namespace VALRELIO.Auth.Biz.Res.Services {
    [Business(METADATA_NAME, MetadataRuntimeType.Web)]
    public class ResourceTreeServiceService : AbstractResourceTreeServiceService {
        #region Method

        /// <summary>
        /// A null parent, or one with an empty `FullCode`, means the root level. A collector that
        /// does not apply to the parent adds nothing.
        /// </summary>
        [Generated]
        protected override ResQueryItem[] GetNodes(ResQueryItem node, int containType) {
            // The integer is treated as a set of flags, and the collectors test individual bits
            // with `&`.
            ResNodeType type = (ResNodeType)containType;
            List<ResQueryItem> list = new List<ResQueryItem>();
            // Module nodes do not depend on the flags: they are added whenever the parent is the
            // root or a module.
            GetModuleNodes(node, type, list);
            GetResourceNodes(node, type, list);
            GetTemplateNodes(node, type, list);
            GetDimensionNodes(node, type, list);
            return list.ToArray();

        }

        /// <summary>
        /// Module nodes are always non-leaf and start unchecked.
        /// </summary>
        private void GetModuleNodes(ResQueryItem node, ResNodeType type, List<ResQueryItem> list) {
            var isRoot = node == null || string.IsNullOrEmpty(node.FullCode);
            //Root Condition
            List<ModuleTree> moduleTreeList = new List<ModuleTree>();
            // The arguments 1, null and "auth" are passed through unchanged to both the root query
            // and the filtered query.
            var moduleTreeService = ServiceFactory.GetService<IModuleTreeService>();
            if (isRoot)
                moduleTreeList.AddRange(moduleTreeService.QueryModuleTreeFromRoot(1, null, "auth"));
            else {
                // Below the root, only a module parent can have module children.
                if (node.type != (int)ResNodeType.Module)
                    return;
                moduleTreeList.AddRange(moduleTreeService.QueryModuleTreeByFilter(node.FullCode, 1, null, "auth"));
            }
            list.AddRange(moduleTreeList.Select(item => {
                var resQueryItem = new ResQueryItem() {
                    id = item.ID,
                    FullCode = item.FullCode,
                    checkable = true,
                    IsChecked = false,
                    leaf = false,
                    name = item.Name,
                    type = (int)ResNodeType.Module
                };
                // `IsBizComponent` is carried as a string property on the node, because
                // `ResQueryItem` has no dedicated field for it.
                resQueryItem.Property.Add(new TreeNodeProperty() {
                    Key = "IsBizComponent",
                    Value = item.IsBizComponent.ToString()
                });
                return resQueryItem;
            }));
        }

        private void GetResourceNodes(ResQueryItem node, ResNodeType type, List<ResQueryItem> list) {
            // Resources are listed whenever any of the resource, template or dimension bits is
            // set, because templates and dimensions hang below resource nodes.
            if ((type & (ResNodeType.Resource | ResNodeType.Template | ResNodeType.Dimension)) <= 0) return;

            var dataResourceService = ServiceFactory.GetService<IDataResourceService>();
            // A resource node is marked as a leaf only when neither templates nor dimensions were
            // requested, since only then can it have no expandable children.
            var isLeaf = (type & (ResNodeType.Template | ResNodeType.Dimension)) <= 0;

            var resModuleRelService = ServiceFactory.GetService<IResModuleRelService>();
            // At the root `fullCode` is null, so the relation query below filters on a null module
            // code.
            var fullCode = node == null ? null : node.FullCode;

            //获取业务组件下的资源
            IList<ResModuleRel> resModuleList = resModuleRelService.GetEntityList(new Criteria().SetFilter(Filter.Equal("ModuleCode", fullCode)));

            //业务组件没有绑定数据资源时候直接返回
            Filter filter = Filter.Equal("AdapterType", "OrgAdapter");
            // At the root the `AdapterType` filter above stays in force. Below the root, the code
            // filters on the resources linked to the parent's `FullCode`, whatever the parent's
            // node type.
            if (!string.IsNullOrEmpty(fullCode))
            {
                if (resModuleList.Count > 0)
                {
                    // For example, links to resource ids 3 and 7 select exactly those two
                    // resources.
                    filter = Filter.In("ResourceId", resModuleList.Select(item => item.DataResource.ResourceId).ToArray());
                }
                else 
                {
                    // A non-root parent with no linked resources gets no resource nodes.
                    return;
                } 
            }

            IList<DataResource> resList = dataResourceService.GetEntityList(new Criteria().SetFilter(filter));
            list.AddRange(resList.Select(item => new ResQueryItem() {
                id = item.ResourceId,
                FullCode = item.FullCode,
                type = (int)ResNodeType.Resource,
                name = item.Name,
                leaf = isLeaf,
                IsChecked = false,
                checkable = true,
            }));
        }

        /// <summary>
        /// Adds template leaves only when the template bit is set and the parent is a non-root
        /// resource node.
        /// </summary>
        private void GetTemplateNodes(ResQueryItem node, ResNodeType type, List<ResQueryItem> list) {
            if ((type & ResNodeType.Template) != ResNodeType.Template) return;
            if ((node == null) || string.IsNullOrEmpty(node.FullCode)) return;
            // Templates hang only below resource nodes.
            if (node.type != (int)ResNodeType.Resource) return;

            ITemplateService service = ServiceFactory.GetService<ITemplateService>();
            Criteria criteria = new Criteria();
            // Templates are matched to the parent resource node by its id, a ResourceId.
            criteria.SetFilter(Filter.Equal("Resource", node.id));
            // The namespace qualifier separates this `Template` entity from any other type with
            // the same name.
            IList<Tpl.Entities.Template> templateList = service.GetEntityList(criteria);

            list.AddRange(templateList.Select(item => new ResQueryItem() {
                id = item.TemplateId,
                FullCode = item.FullCode,
                type = (int)ResNodeType.Template,
                name = item.TemplateName,
                leaf = true,
                checkable = true,
                IsChecked = false,
            }));
        }

        /// <summary>
        /// Adds dimension relations whose `PrimaryFullCode` equals the parent's `FullCode`. The
        /// parent's node type is not checked.
        /// </summary>
        private void GetDimensionNodes(ResQueryItem node, ResNodeType type, List<ResQueryItem> list) {
            if ((type & ResNodeType.Dimension) <= 0) return;
            if ((node == null) || string.IsNullOrEmpty(node.FullCode)) return;
            IList<ResDimRelations> resDimRelList = ServiceFactory.GetService<IResDimRelationsService>().GetEntityList(new Criteria().SetFilter(Filter.Equal("PrimaryFullCode", node.FullCode)));
            // Each node's `FullCode` comes from the relation's `DimensionFullCode` and its name
            // from `PrimaryProperty`. Its id is the relation's own `Id`, not a dimension id.
            list.AddRange(resDimRelList.Select(item => new ResQueryItem() {
                FullCode = item.DimensionFullCode,
                IsChecked = false,
                checkable = true,
                leaf = true,
                name = item.PrimaryProperty,
                type = (int)ResNodeType.Dimension,
                id = item.Id
            }));
        }

        #endregion
    }
}
