/*
 * Declares internal cache contracts for permission data. Keys expose a string through GetKey, and
 * IAuthCache is a typed cache over such keys with several ways to set expiry.
 */
using System;
using VALRELIO.Runtime.Common.Cache;
using VALRELIO.Runtime.Common.Config;
using VALRELIO.Runtime.Common.Log;

namespace VALRELIO.Auth.Biz.Services
{
    enum DetailOpEnum
    {
        In,     //所在成员
        Function //功能
    }

    /// <summary>
    /// 权限缓存标识
    /// </summary>
    interface IAuthCacheKey
    {
        string GetKey();
    }

    /// <summary>
    /// 权限缓存接口设计
    /// </summary>
    /// 
    /// <typeparam name="Key">缓存键</typeparam>
    /// <typeparam name="Val">缓存值</typeparam>
    interface IAuthCache<in Key, Val>: IAuthCacheTag where Key: IAuthCacheKey
    {
        /// <summary>
        /// Key is declared contravariant, so a cache typed for a base key type also accepts derived
        /// key types.
        /// </summary>
        Val Get(Key Cachekey);
        void Set(Key Cachekey, Val value);
        /// <summary>
        /// Three overloads take the expiry as an absolute DateTime, a cache item policy, or a
        /// relative TimeSpan.
        /// </summary>
        void Set(Key Cachekey, Val value, DateTime span);
        void Set(Key Cachekey, Val value, VALRELIOCacheItemPolicy plicy);
        void Set(Key Cachekey, Val value, TimeSpan Expiration);
        Val TryGet(Key Cachekey);
        void Clear();
        void Remove(Key Cachekey);
        bool Contains(Key Cachekey);
        long Count();
        String CacheName { get; }
    }
}
