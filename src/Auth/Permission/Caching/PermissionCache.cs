// Auth product (own code): lookup of the auth items that the host declared in the platform metadata.
using System;
using System.Collections.Concurrent;
using VALRELIO.Runtime.Metadata.Engine;

namespace VALRELIO.Auth.Permission.Caching
{
    public static class PermissionCache
    {
        private static readonly ConcurrentDictionary<string, BizAuthItem> items = new ConcurrentDictionary<string, BizAuthItem>();

        /// <summary>
        /// The item registered in the metadata engine under the key's function code
        /// (MetadataEngineFactory.Engine.GetObject&lt;BizAuthItem&gt;(code)); null when none.
        /// Found items are kept; unknown ones are asked again next time.
        /// </summary>
        public static BizAuthItem GetAuthItem(AuthKey key)
        {
            if (key == null || string.IsNullOrEmpty(key.FullName)) return null;
            BizAuthItem item;
            if (items.TryGetValue(key.FullName, out item)) return item;
            try
            {
                item = MetadataEngineFactory.Engine.GetObject<BizAuthItem>(key.FullName);
            }
            catch (Exception)
            {
                item = null;
            }
            if (item == null) return null;
            BizCompAuthKey bk = key as BizCompAuthKey;
            if (bk != null && string.IsNullOrEmpty(item.BizComponentName)) item.BizComponentName = bk.BizComponentName;
            if (bk != null && string.IsNullOrEmpty(item.AuthItemName)) item.AuthItemName = bk.AuthItemName;
            return items.GetOrAdd(key.FullName, item);
        }
    }
}
