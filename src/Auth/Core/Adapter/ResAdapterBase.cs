// Auth product (own code): shared behaviour of the resource adapters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Auth.ViewFormatter;

namespace VALRELIO.Auth.Core.Adapter
{
    /// <summary>
    /// Default behaviour for adapters: no rows, roots or children, and no script functions.
    /// Subclasses override only what they serve.
    /// </summary>
    internal abstract class ResAdapterBase : IResAdapter
    {
        protected ResAdapterBase(string scope)
        {
            Scope = scope;
        }

        /// <summary>
        /// Kept for nested lookups; OrgAdapter passes it on to EntityAdapter.Create.
        /// </summary>
        public string Scope { get; private set; }
        public abstract bool TreeAble { get; }
        public abstract bool GridAble { get; }
        public virtual bool ScriptFunctionAble { get { return false; } }

        public abstract IGTPPropertyInfoCollection GetMetaInfoList();

        public virtual IList GetList()
        {
            return new List<object>();
        }

        public virtual List<AuthResEntity> GetRoots()
        {
            return new List<AuthResEntity>();
        }

        public virtual List<AuthResEntity> GetChildren(string pid, string type)
        {
            return new List<AuthResEntity>();
        }

        /// <summary>A tree is walked from its roots (each node once); otherwise the roots are the whole set.</summary>
        public virtual List<AuthResEntity> GetAll()
        {
            List<AuthResEntity> result = new List<AuthResEntity>();
            HashSet<string> seen = new HashSet<string>();
            // Breadth-first walk that starts from GetRoots.
            Queue<AuthResEntity> todo = new Queue<AuthResEntity>(GetRoots());
            while (todo.Count > 0)
            {
                AuthResEntity e = todo.Dequeue();
                // The key joins Type and ID, so a department and a user with the same number are
                // both kept, while a node reached twice is listed once.
                if (!seen.Add(e.Type + "|" + e.ID)) continue;
                result.Add(e);
                // Children are asked for only on a tree and only for nodes that are not leaves.
                if (TreeAble && !e.IsLeaf)
                {
                    foreach (AuthResEntity c in GetChildren(e.ID, e.Type)) todo.Enqueue(c);
                }
            }
            return result;
        }

        public virtual List<AuthResEntity> GetPage(string condition, string sort, int pageSize, int pageIndex, out int total)
        {
            // Paging runs in memory over GetAll. The condition is a case-insensitive substring of
            // Name, and rows with no name are dropped when a condition is given.
            IEnumerable<AuthResEntity> all = GetAll();
            if (!string.IsNullOrEmpty(condition))
                all = all.Where(e => e.Name != null && e.Name.IndexOf(condition, StringComparison.OrdinalIgnoreCase) >= 0);
            if (!string.IsNullOrEmpty(sort))
                all = all.OrderBy(e => sort == "ID" ? e.ID : e.Name, StringComparer.Ordinal);
            List<AuthResEntity> list = all.ToList();
            // Counts every match before paging; for example, 25 matches with pageSize 10 and
            // pageIndex 3 skip 20 and return 5.
            total = list.Count;
            // pageIndex is 1-based like the platform's paged lists; below 1 (or pageSize below 1) gives all.
            return pageSize < 1 || pageIndex < 1 ? list : list.Skip((pageIndex - 1) * pageSize).Take(pageSize).ToList();
        }

        public virtual List<AuthResEntity> GetScriptFunctions()
        {
            return new List<AuthResEntity>();
        }
    }
}
