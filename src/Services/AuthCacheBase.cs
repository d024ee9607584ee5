/*
 * Gives a typed facade over a named ICache. Each call turns the key into its string form through
 * IAuthCacheKey.GetKey before passing it on, and values read back are cast to Val. Subclasses
 * supply only the Cache property, which is read on every call, so they decide which underlying
 * cache instance is used.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Runtime.Common.Cache;
    using System;

    internal abstract class AuthCacheBase<Key, Val> : IAuthCache<Key, Val>, IAuthCacheTag where Key: IAuthCacheKey
    {
        protected AuthCacheBase()
        {
        }

        public bool Contains(Key key)
        {
            return this.Cache.Contains(key.GetKey());
        }

        public long Count()
        {
            return this.Cache.Count();
        }

        public Val Get(Key key)
        {
            // Keys whose GetKey strings are equal share one entry, even when they are different
            // objects.
            return (Val) this.Cache.Get(key.GetKey());
        }

        public void Remove(Key key)
        {
            this.Cache.Remove(key.GetKey());
        }

        public void Set(Key key, Val value)
        {
            this.Cache.Set(key.GetKey(), value);
        }

        public void Set(Key key, Val value, DateTime absDate)
        {
            this.Cache.Set(key.GetKey(), value, absDate);
        }

        public void Set(Key key, Val value, VALRELIOCacheItemPolicy plicy)
        {
            this.Cache.Set(key.GetKey(), value, plicy);
        }

        /// <summary>
        /// The expiry is passed on as the moment the span ends from now, so any span fits.
        /// </summary>
        public void Set(Key key, Val value, TimeSpan Expiration)
        {
            // DateTime.Now is local clock time, so a 10-minute span becomes an absolute expiry ten
            // minutes after the local time of the call.
            this.Cache.Set(key.GetKey(), value, DateTime.Now.Add(Expiration));
        }

        public Val TryGet(Key key)
        {
            return (Val) this.Cache.TryGet(key.GetKey());
        }

        public void Clear()
        {
            this.Cache.Clear();
        }

        public string CacheName
        {
            get
            {
                return this.Cache.CacheName;
            }
        }

        protected abstract ICache Cache { get; }
    }
}
