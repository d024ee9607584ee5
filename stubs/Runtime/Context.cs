// Stand-in of the VALRELIO platform (stubs/): session, caches, logging, events, business exception.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace VALRELIO.Services.Identification
{
    /// <summary>The ambient session: one process-wide value, shared with DataContextManager.SessionContext.</summary>
    [Serializable]
    public class SessionContext
    {
        public SessionContext(string userId, int lcid, string key)
        {
            UserID = userId;
            Lcid = lcid;
            SessionKey = key;
        }
        public string UserID { get; private set; }
        public int Lcid { get; private set; }
        public string SessionKey { get; private set; }
        public static SessionContext Current { get { return VALRELIO.Runtime.Common.Context.DataContextManager.SessionContext; } }
    }
}

namespace VALRELIO.Runtime.Common.Context
{
    using VALRELIO.Services.Identification;

    public interface ISessionContextAdapter
    {
        string GetSessionKey();
        SessionContext GetSessionContext();
    }

    public static class DataContextManager
    {
        private static SessionContext current;
        private static ISessionContextAdapter adapter;

        /// <summary>The set session; when none is set, the adapter's session (if an adapter is set).</summary>
        public static SessionContext SessionContext
        {
            get { return current ?? (adapter != null ? adapter.GetSessionContext() : null); }
            set { current = value; }
        }

        public static void SetSessionAdapter(ISessionContextAdapter a) { adapter = a; }
    }
}

namespace VALRELIO.Runtime.Common.Cache
{
    public interface ICache
    {
        string CacheName { get; }
        void Clear();
        bool Contains(string key);
        long Count();
        object Get(string key);
        object TryGet(string key);
        void Remove(string key);
        void Set(string key, object value);
        void Set(string key, object value, DateTime absoluteExpiration);
        void Set(string key, object value, int milliseconds);
        void Set(string key, object value, VALRELIOCacheItemPolicy policy);
    }

    /// <summary>Expiry of a cache item: a sliding span.</summary>
    public class VALRELIOCacheItemPolicy
    {
        public TimeSpan? SlidingExpiration { get; set; }
    }

    public static class CacheFactory
    {
        private static readonly Dictionary<string, MemCache> caches = new Dictionary<string, MemCache>();

        /// <summary>The named in-memory cache (one per name).</summary>
        public static ICache GetInstance(string cacheName)
        {
            lock (caches)
            {
                MemCache c;
                if (!caches.TryGetValue(cacheName, out c)) caches[cacheName] = c = new MemCache(cacheName);
                return c;
            }
        }

        /// <summary>Empties every named cache (used when the database is switched).</summary>
        public static void ClearAll() { lock (caches) foreach (var c in caches.Values) c.Clear(); }

        private class MemCache : ICache
        {
            private class Item { public object Value; public DateTime? Expires; public TimeSpan? Sliding; }
            private readonly Dictionary<string, Item> items = new Dictionary<string, Item>();
            public MemCache(string name) { CacheName = name; }
            public string CacheName { get; private set; }

            private Item Live(string key)
            {
                Item i;
                if (!items.TryGetValue(key, out i)) return null;
                if (i.Expires.HasValue && i.Expires.Value <= DateTime.Now) { items.Remove(key); return null; }
                if (i.Sliding.HasValue) i.Expires = DateTime.Now + i.Sliding.Value;
                return i;
            }
            private void Put(string key, object value, DateTime? expires, TimeSpan? sliding)
            {
                lock (items) items[key] = new Item { Value = value, Expires = sliding.HasValue ? DateTime.Now + sliding.Value : expires, Sliding = sliding };
            }

            public void Clear() { lock (items) items.Clear(); }
            public bool Contains(string key) { lock (items) return Live(key) != null; }
            public long Count() { lock (items) { foreach (var k in items.Keys.ToList()) Live(k); return items.Count; } }
            public object Get(string key) { lock (items) { var i = Live(key); return i == null ? null : i.Value; } }
            public object TryGet(string key) { return Get(key); }
            public void Remove(string key) { lock (items) items.Remove(key); }
            public void Set(string key, object value) { Put(key, value, null, null); }
            public void Set(string key, object value, DateTime absoluteExpiration) { Put(key, value, absoluteExpiration, null); }
            public void Set(string key, object value, int milliseconds) { Put(key, value, DateTime.Now.AddMilliseconds(milliseconds), null); }
            public void Set(string key, object value, VALRELIOCacheItemPolicy policy)
            {
                Put(key, value, null, policy == null ? null : policy.SlidingExpiration);
            }
        }
    }
}

namespace VALRELIO.Runtime.Common.Logging
{
    public enum LogLevel { Debug, Info, Error }

    public interface IGTPLog
    {
        void WriteExceptionLog(Exception ex);
        void WriteSystemLog(LogLevel level, string msg);
        void WriteTraceLog(LogLevel level, string msg);
    }

    /// <summary>Plain-text loggers writing to stderr.</summary>
    public static class VALRELIOLogManager
    {
        public static IGTPLog GetLogger<T>() { return new StderrLog(typeof(T).Name); }

        private class StderrLog : IGTPLog
        {
            private readonly string name;
            public StderrLog(string name) { this.name = name; }
            private void Write(string kind, string msg)
            {
                Console.Error.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + " [" + kind + "] " + name + ": " + msg);
            }
            public void WriteExceptionLog(Exception ex) { Write("Exception", ex == null ? "" : ex.ToString()); }
            public void WriteSystemLog(LogLevel level, string msg) { Write("System " + level, msg); }
            public void WriteTraceLog(LogLevel level, string msg) { Write("Trace " + level, msg); }
        }
    }
}

namespace VALRELIO.Runtime.Biz.Event.Engine
{
    public enum EventType { Async, Facade }

    /// <summary>Events go nowhere in the stand-in: no subscriber exists.</summary>
    public static class EventEngine
    {
        public static void Publish(object sender, string eventName, string methodName, string metadataName, EventType type, IDictionary<string, object> args) { }
    }
}

namespace VALRELIO.Runtime.Common
{
    /// <summary>Business exception: message = the code and its args.</summary>
    public abstract class VALRELIOBizException : Exception
    {
        private readonly string code;
        private readonly object[] args;

        protected VALRELIOBizException(string code, params object[] args) { this.code = code; this.args = args ?? new object[0]; }
        protected VALRELIOBizException(Exception inner, string code, params object[] args) : base(code, inner) { this.code = code; this.args = args ?? new object[0]; }

        public abstract string AssemblyName { get; set; }
        public abstract string ResourceName { get; set; }
        protected abstract string ErrorCodePrefix { get; }

        public override string Message
        {
            get
            {
                var flat = args.SelectMany(a => a is Array && !(a is byte[]) ? ((Array)a).Cast<object>() : new[] { a }).ToArray();
                return (string.IsNullOrEmpty(ErrorCodePrefix) ? "" : ErrorCodePrefix + ":") + code + (flat.Length > 0 ? " (" + string.Join(", ", flat) + ")" : "");
            }
        }
    }

    public class ReportableError
    {
    }
}
