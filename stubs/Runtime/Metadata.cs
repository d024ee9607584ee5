// Stand-in of the VALRELIO platform (stubs/): entity metadata read off the classes and the database, metadata engine, biz forms.
//
// Public API for tests and hosts:
//   MetadataHelper.Instance.SetExtData(entityName, key, value)     ExtData of an entity (e.g. "TargetEntityPath").
//   MetadataEngineFactory.Register(name, obj)                      objects answered by MetadataEngineFactory.Engine.GetObject<T>(name).
using System;
using System.Collections.Generic;
using System.Linq;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.Metadata.Model;
using VALRELIO.Runtime.Metadata.Model.Entity;
using VALRELIO.Runtime.Metadata.Model.Query;
using VALRELIO.Runtime.Metadata.Model.Table;

namespace VALRELIO.Runtime.Metadata.Model
{
    /// <summary>Stored entities are Entity (= BusinessEntity), query rows are View (= LogicalView = EntityQuery).</summary>
    public enum RootObjectType { Entity = 0, BusinessEntity = 0, View = 1, LogicalView = 1, EntityQuery = 1 }

    public interface IPropertyInfo { string Name { get; } }
    public interface IEntityKeyInfo { IPropertyInfo KeyProperty { get; } }

    public interface IEntityInfo
    {
        string FullName { get; }
        RootObjectType ObjectType { get; }
        IEntityKeyInfo EntityKey { get; }
        EntityExtData ExtData { get; }
    }

    /// <summary>Extension values of an entity (registered by the host).</summary>
    public class EntityExtData
    {
        private readonly Dictionary<string, string> values;
        internal EntityExtData(Dictionary<string, string> values) { this.values = values; }
        public string GetValue(string key) { string v; return values != null && values.TryGetValue(key, out v) ? v : null; }
    }
}

namespace VALRELIO.Runtime.Metadata.Model.Table
{
    public interface ISortedColumnInfo { string ColumnName { get; } }
    public interface IPrimaryKeyInfo { IEnumerable<ISortedColumnInfo> Columns { get; } }
    public interface ITableInfo
    {
        string DbTableName { get; }
        IPrimaryKeyInfo PrimaryKey { get; }
    }
}

namespace VALRELIO.Runtime.Metadata.Model.Entity
{
    public interface IPersistentPropertyInfo : IPropertyInfo { string ColumnName { get; } }
    public interface IPersistentEntityInfo : IEntityInfo
    {
        ITableInfo Table { get; }
        IList<IPropertyInfo> Properties { get; }
        IPropertyInfo[] GetAllProperties();
    }
}

namespace VALRELIO.Runtime.Metadata.Model.Query
{
    public interface IQueryEntityInfo : IEntityInfo
    {
        IEntityInfo Entity { get; }
        string EntityAlias { get; }
    }
}

namespace VALRELIO.Runtime.DataObject
{
    /// <summary>Metadata of the entity classes: names, key, table/view, columns (table and column names unquoted).</summary>
    public class MetadataHelper
    {
        private static readonly MetadataHelper instance = new MetadataHelper();
        private readonly Dictionary<string, Dictionary<string, string>> extData = new Dictionary<string, Dictionary<string, string>>();

        public static MetadataHelper Instance { get { return instance; } }

        public void SetExtData(string entityName, string key, string value)
        {
            lock (extData)
            {
                Dictionary<string, string> d;
                if (!extData.TryGetValue(entityName, out d)) extData[entityName] = d = new Dictionary<string, string>();
                d[key] = value;
            }
        }

        public IEntityInfo GetEntityInfo(string fullName) { return Info(EntityMeta.Find(fullName)); }
        public IEntityInfo GetEntityInfo(Type entityType) { return entityType == null ? null : Info(EntityMeta.Of(entityType)); }
        public IPersistentEntityInfo GetPersistentEntityInfo(string fullName) { return Info(EntityMeta.Find(fullName)); }

        /// <summary>Query info of a query view (Entity = the stored entity behind it) or of a stored entity (Entity = itself).</summary>
        public IQueryEntityInfo GetQueryEntityInfo(string fullName) { return Info(EntityMeta.Find(fullName)); }

        private Info Info(EntityMeta m)
        {
            if (m == null) return null;
            Dictionary<string, string> d;
            lock (extData) extData.TryGetValue(m.Name, out d);
            return new Info(m, new EntityExtData(d), this);
        }

        internal IEntityInfo BehindQuery(EntityMeta m)
        {
            if (!m.IsQuery) return Info(m);
            string name = m.Name.EndsWith("Query", StringComparison.Ordinal) ? m.Name.Substring(0, m.Name.Length - 5) : m.Name;
            while (name.Length > 0 && name != m.Name)
            {
                var e = EntityMeta.Find(name);
                if (e != null && !e.IsQuery) return Info(e);
                int cut = name.Length - 1;
                while (cut > 0 && !char.IsUpper(name[cut]) && name[cut] != '.') cut--;
                if (cut <= 0 || name[cut] == '.') break;
                name = name.Substring(0, cut);
            }
            return null;
        }
    }

    internal class Info : IPersistentEntityInfo, IQueryEntityInfo, IEntityKeyInfo, ITableInfo, IPrimaryKeyInfo
    {
        private readonly EntityMeta m;
        private readonly MetadataHelper helper;

        public Info(EntityMeta m, EntityExtData ext, MetadataHelper helper) { this.m = m; ExtData = ext; this.helper = helper; }

        public string FullName { get { return m.Name; } }
        public RootObjectType ObjectType { get { return m.IsQuery ? RootObjectType.View : RootObjectType.Entity; } }
        public IEntityKeyInfo EntityKey { get { return m.Key == null ? null : this; } }
        public EntityExtData ExtData { get; private set; }
        public IPropertyInfo KeyProperty { get { return m.Key == null ? null : new Prop(m.Key.Name); } }
        public ITableInfo Table { get { return this; } }
        public string DbTableName { get { return m.Table; } }
        public IPrimaryKeyInfo PrimaryKey { get { return this; } }
        public IEnumerable<ISortedColumnInfo> Columns { get { return m.Key == null ? new ISortedColumnInfo[0] : new ISortedColumnInfo[] { new Prop(m.Key.Name) }; } }
        public IList<IPropertyInfo> Properties { get { return GetAllProperties().ToList(); } }

        /// <summary>The class's column properties that the table/view has (all of them when it does not exist yet).</summary>
        public IPropertyInfo[] GetAllProperties()
        {
            var cols = m.Columns;
            return m.Props.Where(p => cols.Count == 0 || cols.Contains(p.Name)).Select(p => (IPropertyInfo)new Prop(p.Name)).ToArray();
        }

        public IEntityInfo Entity { get { return helper.BehindQuery(m); } }
        public string EntityAlias { get { return m.Table; } }
        public override string ToString() { return m.Name; }

        private class Prop : IPersistentPropertyInfo, ISortedColumnInfo
        {
            public Prop(string name) { Name = name; }
            public string Name { get; private set; }
            public string ColumnName { get { return Name; } }
            public override string ToString() { return Name; }
        }
    }
}

namespace VALRELIO.Runtime.Metadata.Engine
{
    public interface IMetadataEngine
    {
        T GetObject<T>(string name);
    }

    /// <summary>Answers the metadata objects that the host registered.</summary>
    public class MetadataEngine : IMetadataEngine
    {
        private readonly Dictionary<string, object> objects = new Dictionary<string, object>();
        public void Register(string name, object obj) { lock (objects) objects[name] = obj; }
        public T GetObject<T>(string name)
        {
            object o;
            lock (objects) if (name != null && objects.TryGetValue(name, out o) && o is T) return (T)o;
            return default(T);
        }
    }

    public static class MetadataEngineFactory
    {
        private static readonly MetadataEngine engine = new MetadataEngine();
        public static IMetadataEngine Engine { get { return engine; } }
        public static void Register(string name, object obj) { engine.Register(name, obj); }
    }
}

namespace VALRELIO.Runtime.Metadata.Model.BizForm
{
    public class BizFormInfo
    {
        public string Name { get; set; }
        public string MasterEntityName { get; set; }
    }
}

namespace VALRELIO.Runtime.Metadata.Model.BizComponent
{
    public enum AuthItemLabel { Normal = 0, 特殊应用 = 1 }
}
