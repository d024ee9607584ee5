// Stand-in of the VALRELIO platform (stubs/): the module tree (table ModuleTree) and its service.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Extensions;
using VALRELIO.Services.Common.Entities;

namespace VALRELIO.Services.Common.Entities
{
    /// <summary>A module of the application; FullCode = parent's FullCode + "." + Code (a root: Code). Scope empty = every scope.</summary>
    [Serializable]
    [Version("1.0.0.0")]
    [Generated]
    [Business("VALRELIO.Services.Common.ModuleTree", MetadataRuntimeType.Entity)]
    public class ModuleTree : BaseEntity
    {
        public const string P_ID = "ID";
        public const string P_Name = "Name";
        public const string P_Code = "Code";
        public const string P_FullCode = "FullCode";
        public const string P_ParentId = "ParentId";
        public const string P_IsBizComponent = "IsBizComponent";
        public const string P_Scope = "Scope";
        public const string METADATA_NAME = "VALRELIO.Services.Common.ModuleTree";

        public ModuleTree() : base(METADATA_NAME) { }
        protected ModuleTree(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public LongKey EntityKey
        {
            get { var eKey = new LongKey(GetTypeName()); eKey.Value = ID; return eKey; }
        }

        public long ID { get { return this.GetLong(P_ID); } set { this.SetLong(P_ID, value); } }
        public string Name { get { return this.GetString(P_Name); } set { this.SetString(P_Name, value); } }
        public string Code { get { return this.GetString(P_Code); } set { this.SetString(P_Code, value); } }
        public string FullCode { get { return this.GetString(P_FullCode); } set { this.SetString(P_FullCode, value); } }
        public long ParentId { get { return this.GetLong(P_ParentId); } set { this.SetLong(P_ParentId, value); } }
        public bool IsBizComponent { get { return this.GetBoolean(P_IsBizComponent); } set { this.SetBoolean(P_IsBizComponent, value); } }
        public string Scope { get { return this.GetString(P_Scope); } set { this.SetString(P_Scope, value); } }
    }
}

namespace VALRELIO.Services.Common.Services
{
    [Business("VALRELIO.Services.Common.ModuleTree")]
    public interface IModuleTreeService : IBaseEntityService<long, ModuleTree>
    {
        /// <summary>Modules of the scope from the top: depth 1 = the roots, 2 = roots and their children..., depth &lt;= 0 = all.</summary>
        ModuleTree[] QueryModuleTreeFromRoot(int depth, string filter, string scope);

        /// <summary>The descendants of the module with that FullCode, down to depth levels below it (depth &lt;= 0 = all);
        /// the module itself is not in the result (callers list them as its sub-nodes).</summary>
        ModuleTree[] QueryModuleTreeByFilter(string fullCode, int depth, string filter, string scope);
    }

    /// <summary>Module tree service. Insert/update compute FullCode from Code and the parent (ParentId 0 = root); without Code, FullCode is kept as given.</summary>
    [Business("VALRELIO.Services.Common.ModuleTree", MetadataRuntimeType.Service)]
    public class ModuleTreeService : BaseEntityService<long, ModuleTree>, IModuleTreeService
    {
        public ModuleTreeService() : base(ModuleTree.METADATA_NAME) { }

        protected override long InsertEntity(ModuleTree entity)
        {
            SetFullCode(entity);
            return base.InsertEntity(entity);
        }

        protected override int UpdateEntity(ModuleTree entity)
        {
            SetFullCode(entity);
            return base.UpdateEntity(entity);
        }

        private void SetFullCode(ModuleTree entity)
        {
            if (string.IsNullOrEmpty(entity.Code)) return; // FullCode given as is
            var parent = entity.ParentId > 0 && entity.ParentId != entity.ID ? GetEntity(entity.ParentId) : null;
            entity.FullCode = parent == null ? entity.Code : parent.FullCode + "." + entity.Code;
        }

        public ModuleTree[] QueryModuleTreeFromRoot(int depth, string filter, string scope)
        {
            return Descendants(InScope(scope), 0, depth).ToArray();
        }

        public ModuleTree[] QueryModuleTreeByFilter(string fullCode, int depth, string filter, string scope)
        {
            var all = InScope(scope);
            var start = all.FirstOrDefault(m => m.FullCode == fullCode);
            if (start == null) return new ModuleTree[0];
            return Descendants(all, start.ID, depth).ToArray();
        }

        // The stored modules of the scope (scope null/empty: all), ordered by ID.
        private List<ModuleTree> InScope(string scope)
        {
            return GetEntityList().Where(m => string.IsNullOrEmpty(scope) || string.IsNullOrEmpty(m.Scope)
                || m.Scope.Split(',').Any(s => s.Trim() == scope)).OrderBy(m => m.ID).ToList();
        }

        // Breadth-first below parentId (0 = the top), at most depth levels (depth <= 0: no limit).
        private static List<ModuleTree> Descendants(List<ModuleTree> all, long parentId, int depth)
        {
            var result = new List<ModuleTree>();
            var level = new List<long> { parentId };
            for (int d = 1; level.Count > 0 && (depth <= 0 || d <= depth); d++)
            {
                var next = all.Where(m => level.Contains(m.ParentId) && m.ID != m.ParentId).ToList();
                next.RemoveAll(m => result.Contains(m));
                result.AddRange(next);
                level = next.Select(m => m.ID).ToList();
            }
            return result;
        }
    }
}
