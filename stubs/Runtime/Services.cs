// Stand-in of the VALRELIO platform (stubs/): service interfaces, BaseEntityService over SQLite, ServiceFactory, type catalog.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;
using VALRELIO.Runtime.DataService;

namespace VALRELIO.Runtime.Biz.Service
{
    public interface IService { }
    public interface IStronglyTypedService { }
    public interface IBusinessService { }
    public interface IGTPEntityService { }
    public interface IGTPEntityService<TKey, TEntity> { }

    public interface IEntityServiceConfig
    {
        string DataSourceName { get; }
        string EntityName { get; }
    }

    public interface IPagedList
    {
        IList Entities { get; }
        int TotalCount { get; }
    }

    /// <summary>One page of entities; PageIndex is 1-based (below 1 = all rows).</summary>
    [Serializable]
    public class PagedList<T> : IPagedList
    {
        public PagedList(List<T> entities, int count, int pageSize, int pageIndex)
        {
            Entities = entities ?? new List<T>();
            TotalCount = count;
        }
        public List<T> Entities { get; private set; }
        public int TotalCount { get; private set; }
        IList IPagedList.Entities { get { return Entities; } }
    }

    public interface IQueryService
    {
        IList GetEntityList(Criteria criteria);
        int GetEntityListCount(Criteria criteria);
        object GetEntity(object id);
        IPagedList GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool needCount);
    }

    public interface IQueryEntityService
    {
        IList GetEntityList(Criteria criteria);
        int GetEntityListCount(Criteria criteria);
        object GetEntityByIdString(string id);
        IPagedList GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool needCount);
    }

    public interface IBaseEntityService : IQueryService, IGTPEntityService, IStronglyTypedService, IService, IEntityServiceConfig { }

    public interface IQueryService<TKey, TEntity>
    {
        TEntity GetLastEntity(string entityName, Criteria criteria);
        IList<TEntity> GetEntityList(Criteria criteria);
        int GetEntityListCount(Criteria criteria);
        IPagedList GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool needCount);
        TEntity GetEntityWithLob(TKey id, params string[] lobs);
    }

    public interface IBaseEntityService<TKey, TEntity> : IQueryService<TKey, TEntity>, IGTPEntityService<TKey, TEntity>, IStronglyTypedService, IService, IEntityServiceConfig
    {
        TKey InsertEntity(TEntity entity);
        int UpdateEntity(TEntity entity);
        int SaveChanges(TEntity entity);
        int DeleteEntity(TKey id);
        TEntity GetEntity(TKey id);
    }

    /// <summary>Base of the platform's business services.</summary>
    public abstract class VALRELIOService : IService, IBusinessService
    {
        protected abstract string GetMetadataName();
    }

    /// <summary>Entity service over the SQLite store: the table (or view) of the entity's metadata name.</summary>
    public abstract class BaseEntityService<TKey, TEntity> : VALRELIOService, IBaseEntityService<TKey, TEntity>, IQueryService<TKey, TEntity>,
        IGTPEntityService<TKey, TEntity>, IBaseEntityService, IQueryService, IGTPEntityService, IQueryEntityService, IStronglyTypedService, IEntityServiceConfig
        where TEntity : VALRELIOEntity
    {
        private readonly string entityName;
        private EntityMeta meta;

        protected BaseEntityService(string entityName) { this.entityName = entityName; }

        public string DataSourceName { get { return "default"; } }
        public string EntityName { get { return entityName; } }
        protected override string GetMetadataName() { return entityName; }

        internal EntityMeta Meta
        {
            get
            {
                if (meta == null)
                {
                    var m = entityName == null ? null : EntityMeta.Find(entityName);
                    meta = m != null && typeof(TEntity).IsAssignableFrom(m.Type) ? m : EntityMeta.Of(typeof(TEntity));
                }
                return meta;
            }
        }

        private static long ToLong(object key) { return key == null ? 0 : Convert.ToInt64(key, System.Globalization.CultureInfo.InvariantCulture); }
        private static TKey FromLong(long key) { return (TKey)Convert.ChangeType(key, Nullable.GetUnderlyingType(typeof(TKey)) ?? typeof(TKey)); }

        protected virtual TKey InsertEntity(TEntity entity) { return FromLong(Store.Insert(Meta, entity)); }
        protected virtual int UpdateEntity(TEntity entity) { return Store.Update(Meta, entity); }
        protected virtual int SaveChanges(TEntity entity) { return Store.Save(Meta, entity); }
        protected virtual int DeleteEntity(KeyCriteria<TKey> key) { return Store.Delete(Meta, ToLong(key.Key)); }
        protected virtual TEntity GetEntity(KeyCriteria<TKey> key) { return (TEntity)Store.Get(Meta, ToLong(key.Key), 0); }
        protected TEntity GetEntity(TKey id) { return GetEntity(new KeyCriteria<TKey>(id)); }

        /// <summary>All columns are read already; the named LOB columns are reloaded.</summary>
        protected virtual TEntity GetEntityWithLob(KeyCriteria<TKey> key, params string[] lobs)
        {
            var e = GetEntity(key);
            if (e != null && lobs != null && lobs.Length > 0) VALRELIO.Runtime.EntityService.EntityServiceUtils.ExpandLobProperties(DataSourceName, e, lobs);
            return e;
        }

        protected IList<TEntity> GetEntityList() { return GetEntityList(null); }
        protected IList<TEntity> GetEntityList(Criteria criteria) { return Store.List<TEntity>(Meta, criteria); }
        protected int GetEntityListCount(Criteria criteria) { return Store.Count(Meta, criteria); }

        /// <summary>pageIndex is 1-based; pageIndex &lt; 1 or pageSize &lt; 1 gives all rows. Count is -1 unless needCount.</summary>
        protected PagedList<TEntity> GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool needCount)
        {
            bool all = pageIndex < 1 || pageSize < 1;
            var list = Store.List<TEntity>(Meta, criteria, all ? 0 : pageSize, all ? 0 : (pageIndex - 1) * pageSize);
            int count = needCount ? (all ? list.Count : Store.Count(Meta, criteria)) : -1;
            return new PagedList<TEntity>(list, count, pageSize, pageIndex);
        }

        /// <summary>The row with the highest key among those matching.</summary>
        protected virtual TEntity GetLastEntity(string entityName, Criteria criteria)
        {
            var row = Store.Select(Meta, criteria, 1, 0, true).FirstOrDefault();
            return row == null ? null : (TEntity)Store.Load(Meta, row, 0, null);
        }

        TKey IBaseEntityService<TKey, TEntity>.InsertEntity(TEntity entity) { return InsertEntity(entity); }
        int IBaseEntityService<TKey, TEntity>.UpdateEntity(TEntity entity) { return UpdateEntity(entity); }
        int IBaseEntityService<TKey, TEntity>.SaveChanges(TEntity entity) { return SaveChanges(entity); }
        int IBaseEntityService<TKey, TEntity>.DeleteEntity(TKey id) { return DeleteEntity(new KeyCriteria<TKey>(id)); }
        TEntity IBaseEntityService<TKey, TEntity>.GetEntity(TKey id) { return GetEntity(new KeyCriteria<TKey>(id)); }

        TEntity IQueryService<TKey, TEntity>.GetLastEntity(string entityName, Criteria criteria) { return GetLastEntity(entityName, criteria); }
        IList<TEntity> IQueryService<TKey, TEntity>.GetEntityList(Criteria criteria) { return GetEntityList(criteria); }
        int IQueryService<TKey, TEntity>.GetEntityListCount(Criteria criteria) { return GetEntityListCount(criteria); }
        IPagedList IQueryService<TKey, TEntity>.GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool needCount) { return GetPagedEntityList(criteria, pageSize, pageIndex, needCount); }
        TEntity IQueryService<TKey, TEntity>.GetEntityWithLob(TKey id, params string[] lobs) { return GetEntityWithLob(new KeyCriteria<TKey>(id), lobs); }

        IList IQueryService.GetEntityList(Criteria criteria) { return (IList)GetEntityList(criteria); }
        int IQueryService.GetEntityListCount(Criteria criteria) { return GetEntityListCount(criteria); }
        object IQueryService.GetEntity(object id) { return GetEntity(new KeyCriteria<TKey>(FromLong(ToLong(id)))); }
        IPagedList IQueryService.GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool needCount) { return GetPagedEntityList(criteria, pageSize, pageIndex, needCount); }

        IList IQueryEntityService.GetEntityList(Criteria criteria) { return (IList)GetEntityList(criteria); }
        int IQueryEntityService.GetEntityListCount(Criteria criteria) { return GetEntityListCount(criteria); }
        object IQueryEntityService.GetEntityByIdString(string id)
        {
            long k;
            return long.TryParse(id, out k) ? GetEntity(new KeyCriteria<TKey>(FromLong(k))) : null;
        }
        IPagedList IQueryEntityService.GetPagedEntityList(Criteria criteria, int pageSize, int pageIndex, bool needCount) { return GetPagedEntityList(criteria, pageSize, pageIndex, needCount); }
    }

    /// <summary>The service of a metadata name that has no service class of its own (query entities, plain entities).</summary>
    internal sealed class GenericEntityService<TEntity> : BaseEntityService<long, TEntity> where TEntity : VALRELIOEntity
    {
        public GenericEntityService(string entityName) : base(entityName) { }
    }

    /// <summary>Finds the services of the loaded VALRELIO assemblies.</summary>
    public static class ServiceFactory
    {
        private static readonly Dictionary<object, object> services = new Dictionary<object, object>();

        private static object Instance(Type t)
        {
            lock (services)
            {
                object s;
                if (!services.TryGetValue(t, out s)) services[t] = s = Activator.CreateInstance(t, true);
                return s;
            }
        }

        /// <summary>The one instance of the non-abstract [Business] class implementing T (null if none).</summary>
        public static T GetService<T>()
        {
            lock (services)
            {
                object s;
                if (services.TryGetValue(typeof(Tuple<T>), out s)) return (T)s;
            }
            var candidates = TypeCatalog.Types().Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                && t.IsDefined(typeof(BusinessAttribute), false) && typeof(T).IsAssignableFrom(t)).ToList();
            candidates = candidates.Where(t => !candidates.Any(o => o != t && t.IsAssignableFrom(o))).OrderBy(t => t.FullName, StringComparer.Ordinal).ToList();
            if (candidates.Count == 0) return default(T);
            var found = Instance(candidates[0]);
            lock (services) services[typeof(Tuple<T>)] = found;
            return (T)found;
        }

        /// <summary>The service of a metadata name: its [Business] service class, else a generic service over the entity class of that name.</summary>
        public static IService GetService(string name)
        {
            var own = TypeCatalog.Types().FirstOrDefault(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters && typeof(IService).IsAssignableFrom(t)
                && typeof(IEntityServiceConfig).IsAssignableFrom(t) && Attribute.GetCustomAttribute(t, typeof(BusinessAttribute), false) is BusinessAttribute b && b.Name == name);
            if (own != null) return (IService)Instance(own);
            var et = TypeCatalog.FindEntity(name);
            if (et == null || et.IsAbstract) return null;
            lock (services)
            {
                object s;
                if (!services.TryGetValue(name, out s))
                    services[name] = s = Activator.CreateInstance(typeof(GenericEntityService<>).MakeGenericType(et), name);
                return (IService)s;
            }
        }

        public static IQueryEntityService GetQueryService(string name) { return GetService(name) as IQueryEntityService; }

        public static string GetServiceDataSourceName(string entityName) { return "default"; }
    }

    /// <summary>The assemblies on the platform: this one first, then the loaded ones that reference it (VALRELIO.*.dll of the base
    /// directory are loaded first as plug-ins).</summary>
    internal static class TypeCatalog
    {
        private static List<Type> types;
        private static int assemblyCount;
        private static readonly Dictionary<string, Type> entities = new Dictionary<string, Type>();

        private static bool pluginsLoaded;

        public static List<Assembly> Assemblies()
        {
            var own = typeof(TypeCatalog).Assembly;
            var dir = AppContext.BaseDirectory;
            if (!pluginsLoaded && !string.IsNullOrEmpty(dir) && Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir, "VALRELIO.*.dll"))
                {
                    var n = Path.GetFileNameWithoutExtension(f);
                    if (AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == n)) continue;
                    try { Assembly.Load(AssemblyName.GetAssemblyName(f)); } catch (Exception) { try { Assembly.LoadFrom(f); } catch (Exception) { } }
                }
            pluginsLoaded = true;
            var list = new List<Assembly> { own };
            // The assemblies that build on the platform: those that reference this one, whatever their name.
            list.AddRange(AppDomain.CurrentDomain.GetAssemblies().Where(a => a != own && !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == own.GetName().Name))
                .GroupBy(a => a.GetName().Name).Select(g => g.First()).OrderBy(a => a.GetName().Name, StringComparer.Ordinal));
            return list;
        }

        public static List<Type> Types()
        {
            lock (entities)
            {
                var asms = Assemblies();
                if (types == null || asms.Count != assemblyCount)
                {
                    var all = new List<Type>();
                    foreach (var a in asms)
                    {
                        try { all.AddRange(a.GetTypes()); }
                        catch (ReflectionTypeLoadException ex) { all.AddRange(ex.Types.Where(t => t != null)); }
                    }
                    types = all;
                    assemblyCount = asms.Count;
                    entities.Clear();
                }
                return types;
            }
        }

        /// <summary>The entity (or entity enum) class of a metadata name, or null.</summary>
        public static Type FindEntity(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var all = Types();
            lock (entities)
            {
                Type t;
                if (entities.TryGetValue(name, out t)) return t;
                var found = all.Where(x => x.IsClass && (typeof(VALRELIOEntity).IsAssignableFrom(x) || typeof(VALRELIOEnum).IsAssignableFrom(x))
                    && EntityMeta.MetadataNameOf(x) == name).ToList();
                t = found.FirstOrDefault(x => !x.IsAbstract) ?? found.FirstOrDefault();
                if (t != null) entities[name] = t;
                return t;
            }
        }
    }
}
