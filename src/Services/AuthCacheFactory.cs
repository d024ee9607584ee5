namespace VALRELIO.Auth.Biz.Services
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Hands out one cache object per cache type for the whole process.
    /// </summary>
    internal sealed class AuthCacheFactory
    {
        private static AuthCacheFactory _fact;
        private static Dictionary<Type, object> _disc = new Dictionary<Type, object>();
        public static AuthCacheFactory Instance
        {
            get
            {
                // Lazy creation with no lock; two threads arriving at once can each build an
                // instance, and the last write wins.
                return (_fact = _fact ?? new AuthCacheFactory());
            }
        }

        private AuthCacheFactory()
        {
        }

        /// <summary>
        /// T needs a public parameterless constructor for Activator; the shared dictionary is read
        /// and written under a lock, so each type gets one cache object.
        /// </summary>
        public T GetCache<T>()where T : class, IAuthCacheTag
        {
            Type key = typeof(T);
            lock (_disc)
            {
                if (!_disc.Keys.Contains(key))
                {
                    T t = Activator.CreateInstance(key) as T;
                    _disc[key] = t;
                }
                return _disc[key] as T;
            }
        }
    }
}
