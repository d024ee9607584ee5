/*
 * Queries the module tree service once and keeps the result in a static list shared by every
 * caller, with a second check inside the lock so concurrent first callers query only once.
 */
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Services.Common.Entities;
using VALRELIO.Services.Common.Query;
using VALRELIO.Services.Common.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALRELIO.Auth.Biz.Services
{
    class ModuleTreeCache
    {
        private static readonly List<ModuleTree> tree = new List<ModuleTree>();
        private static readonly object _lock = new object();

        public static List<ModuleTree> GetModuleTree()
        {
            if (tree.Count <= 0)
            {
                lock (_lock)
                {
                    // Rechecked under the lock because another thread may have filled the list
                    // while this one waited.
                    if (tree.Count > 0)
                        return tree;

                    IModuleTreeService svc = ServiceFactory.GetService<IModuleTreeService>();
                    var arr = svc.QueryModuleTreeFromRoot(-1, null, "auth");
                    // An empty query result leaves the list empty, so the next call queries again.
                    tree.AddRange(arr);
                }
            }
            // Callers receive the shared list itself rather than a copy, so any change they make
            // is seen by every later caller.
            return tree;
        }
    }
}
