// Stand-in of the VALRELIO platform (stubs/): SQLite storage, entity metadata read off the classes, CRUD engine.
//
// Public API for tests and hosts:
//   Database.Use(connectionString)  point the stand-in at another database (e.g. a fresh file per test class); the schema
//                                   scripts run again on first use and all named caches (CacheFactory) are cleared.
//                                   null = back to the default (env VALRELIO_DB, else "Data Source=valrelio.db").
//   Database.ConnectionString       the connection string in use.
// The stand-in keeps ONE open connection (process-wide), so callers run one database at a time (tests: no parallel classes).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Data.Sqlite;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.Core.Loaders;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;

namespace VALRELIO.Runtime.DataService
{
    public static class Database
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private static readonly object sync = new object();
        private static SqliteConnection connection;
        private static string connectionString;
        private static bool schemaReady;

        public static string ConnectionString
        {
            get { return connectionString ?? Environment.GetEnvironmentVariable("VALRELIO_DB") ?? "Data Source=valrelio.db"; }
        }

        /// <summary>Switch to another database: closes the connection, forgets the schema and column caches, clears the named caches.</summary>
        public static void Use(string connectionString)
        {
            lock (sync)
            {
                if (connection != null) { connection.Dispose(); connection = null; }
                SqliteConnection.ClearAllPools();
                Database.connectionString = connectionString;
                schemaReady = false;
                EntityMeta.ResetColumns();
                VALRELIO.Runtime.Common.Cache.CacheFactory.ClearAll();
            }
        }

        private static SqliteConnection Open()
        {
            if (connection == null)
            {
                connection = new SqliteConnection(ConnectionString);
                connection.Open();
            }
            if (!schemaReady)
            {
                schemaReady = true;
                RunScripts();
            }
            return connection;
        }

        /// <summary>Every embedded "*.sql" (not "*.named.sql"): the stubs assembly first, then the other assemblies on the platform.</summary>
        private static void RunScripts()
        {
            foreach (var asm in TypeCatalog.Assemblies())
                foreach (var res in asm.GetManifestResourceNames().Where(n => n.EndsWith(".sql", StringComparison.OrdinalIgnoreCase)
                    && !n.EndsWith(".named.sql", StringComparison.OrdinalIgnoreCase)).OrderBy(n => n, StringComparer.Ordinal))
                {
                    string text;
                    using (var s = asm.GetManifestResourceStream(res)) using (var r = new StreamReader(s)) text = r.ReadToEnd();
                    try { using (var cmd = new SqliteCommand(text, connection)) cmd.ExecuteNonQuery(); }
                    catch (SqliteException ex) { throw new InvalidOperationException("SQL script " + res + " of " + asm.GetName().Name + " failed: " + ex.Message, ex); }
                }
        }

        private static SqliteCommand Command(string sql, IDictionary<string, object> pars)
        {
            var cmd = new SqliteCommand(sql, Open());
            if (pars != null)
                foreach (var kv in pars)
                    cmd.Parameters.AddWithValue(kv.Key.StartsWith("@") || kv.Key.StartsWith("$") || kv.Key.StartsWith(":") ? kv.Key : "@" + kv.Key, ToDb(kv.Value) ?? DBNull.Value);
            return cmd;
        }

        internal static List<Dictionary<string, object>> Query(string sql, IDictionary<string, object> pars)
        {
            lock (sync)
            {
                var rows = new List<Dictionary<string, object>>();
                try
                {
                    using (var cmd = Command(sql, pars)) using (var r = cmd.ExecuteReader())
                        while (r.Read())
                        {
                            var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                            for (int i = 0; i < r.FieldCount; i++) row[r.GetName(i)] = r.IsDBNull(i) ? null : r.GetValue(i);
                            rows.Add(row);
                        }
                }
                catch (SqliteException ex) { throw Fail(sql, ex); }
                return rows;
            }
        }

        internal static DataTable QueryTable(string sql, IDictionary<string, object> pars)
        {
            lock (sync)
            {
                var t = new DataTable();
                try
                {
                    using (var cmd = Command(sql, pars)) using (var r = cmd.ExecuteReader())
                    {
                        for (int i = 0; i < r.FieldCount; i++) t.Columns.Add(r.GetName(i), typeof(object));
                        while (r.Read())
                        {
                            var row = t.NewRow();
                            for (int i = 0; i < r.FieldCount; i++) row[i] = r.IsDBNull(i) ? DBNull.Value : r.GetValue(i);
                            t.Rows.Add(row);
                        }
                    }
                }
                catch (SqliteException ex) { throw Fail(sql, ex); }
                return t;
            }
        }

        internal static int Execute(string sql, IDictionary<string, object> pars)
        {
            lock (sync)
            {
                try { using (var cmd = Command(sql, pars)) return cmd.ExecuteNonQuery(); }
                catch (SqliteException ex) { throw Fail(sql, ex); }
            }
        }

        /// <summary>Runs an INSERT and answers the new rowid.</summary>
        internal static long Insert(string sql, IDictionary<string, object> pars)
        {
            lock (sync)
            {
                try
                {
                    using (var cmd = Command(sql, pars)) cmd.ExecuteNonQuery();
                    using (var cmd = Command("SELECT last_insert_rowid()", null)) return Convert.ToInt64(cmd.ExecuteScalar());
                }
                catch (SqliteException ex) { throw Fail(sql, ex); }
            }
        }

        internal static object Scalar(string sql, IDictionary<string, object> pars)
        {
            lock (sync)
            {
                try { using (var cmd = Command(sql, pars)) { var v = cmd.ExecuteScalar(); return v is DBNull ? null : v; } }
                catch (SqliteException ex) { throw Fail(sql, ex); }
            }
        }

        private static Exception Fail(string sql, SqliteException ex) { return new InvalidOperationException(ex.Message + " -- SQL: " + sql, ex); }

        /// <summary>A CLR value as stored: bool 0/1, DateTime text, enum value text, entity key.</summary>
        internal static object ToDb(object v)
        {
            if (v == null || v is DBNull) return null;
            if (v is string || v is long || v is double || v is decimal) return v;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is int || v is short || v is byte || v is uint || v is ushort || v is sbyte) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            if (v is ulong) return (long)(ulong)v;
            if (v is float) return (double)(float)v;
            if (v is DateTime) return ((DateTime)v).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (v is Enum) return Convert.ToInt64(v, CultureInfo.InvariantCulture);
            if (v is char) return v.ToString();
            var en = v as VALRELIOEnum;
            if (en != null) return en.Value;
            var ent = v as VALRELIOEntity;
            if (ent != null) return EntityMeta.Of(ent.GetType()).KeyOf(ent);
            if (v is LongKey) return ((LongKey)v).Value;
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>A stored value converted to the property type.</summary>
        internal static object FromDb(object v, Type t)
        {
            if (v == null || v is DBNull) return null;
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t.IsInstanceOfType(v) && !(v is string && t == typeof(object))) return v;
            string s = v as string;
            if (t == typeof(string)) return Convert.ToString(v, CultureInfo.InvariantCulture);
            if (t == typeof(bool)) return s != null ? (s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase)) : Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
            if (t == typeof(DateTime))
            {
                DateTime d;
                if (s != null && (DateTime.TryParseExact(s, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                    || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d))) return d;
                return DateTime.MinValue;
            }
            if (typeof(VALRELIOEnum).IsAssignableFrom(t))
            {
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                return EnumFactory.ValueOf(EntityMeta.MetadataNameOf(t), Convert.ToString(v, CultureInfo.InvariantCulture));
            }
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt64(v, CultureInfo.InvariantCulture));
            if (s != null && s.Length == 0 && t.IsPrimitive) return Activator.CreateInstance(t);
            if (t == typeof(long) || t == typeof(int) || t == typeof(short)) return Convert.ChangeType(Convert.ToDecimal(v, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
            if (t.IsPrimitive || t == typeof(decimal)) return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            return v;
        }
    }

    internal class PropMeta
    {
        public string Name;
        public PropertyInfo Info;
        public Type Type;
        public bool IsRef;
    }

    internal class ChildMeta
    {
        public string Name;
        public PropertyInfo Info;
        public Type ElementType;
        public PropMeta BackRef;
    }

    /// <summary>Metadata of an entity class: name, table/view, column properties, key, references, child lists.</summary>
    internal class EntityMeta
    {
        private static readonly Dictionary<Type, EntityMeta> byType = new Dictionary<Type, EntityMeta>();
        public Type Type;
        public string Name, Table;
        public bool IsQuery;
        public List<PropMeta> Props = new List<PropMeta>();
        public PropMeta Key;
        private List<ChildMeta> children;
        private HashSet<string> columns;

        public static void ResetColumns() { lock (byType) foreach (var m in byType.Values) m.columns = null; }

        public static string MetadataNameOf(Type t)
        {
            var f = t.GetField("METADATA_NAME", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (f != null && f.IsLiteral) return (string)f.GetRawConstantValue();
            var b = (BusinessAttribute)Attribute.GetCustomAttribute(t, typeof(BusinessAttribute), false);
            return b != null ? b.Name : t.FullName;
        }

        public static EntityMeta Of(Type t)
        {
            lock (byType)
            {
                EntityMeta m;
                if (!byType.TryGetValue(t, out m)) { m = new EntityMeta(t); byType[t] = m; m.Init(); }
                return m;
            }
        }

        /// <summary>The entity class of a metadata name, or null.</summary>
        public static EntityMeta Find(string name)
        {
            var t = TypeCatalog.FindEntity(name);
            return t == null ? null : Of(t);
        }

        public static EntityMeta Get(string name)
        {
            var m = Find(name);
            if (m == null) throw new InvalidOperationException("No entity class with metadata name '" + name + "' in the loaded VALRELIO assemblies.");
            return m;
        }

        private EntityMeta(Type t)
        {
            Type = t;
            Name = MetadataNameOf(t);
            Table = SqlRenderer.LastSegment(Name);
            IsQuery = !typeof(BaseEntity).IsAssignableFrom(t);
        }

        private static bool IsColumnType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            return t == typeof(string) || t == typeof(long) || t == typeof(int) || t == typeof(short) || t == typeof(bool) || t == typeof(DateTime)
                || t == typeof(decimal) || t == typeof(double) || t == typeof(float) || t.IsEnum || typeof(VALRELIOEnum).IsAssignableFrom(t) || typeof(BaseEntity).IsAssignableFrom(t);
        }

        private static IEnumerable<PropertyInfo> PublicProperties(Type t)
        {
            var seen = new HashSet<string>();
            for (var c = t; c != null && c != typeof(VALRELIOEntity) && c != typeof(BaseEntity) && c != typeof(SimpleEntity); c = c.BaseType)
                foreach (var p in c.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (p.GetIndexParameters().Length == 0 && seen.Add(p.Name)) yield return p;
        }

        private void Init()
        {
            foreach (var p in PublicProperties(Type))
            {
                if (p.Name == "EntityKey" || p.GetGetMethod() == null || p.GetSetMethod() == null || !IsColumnType(p.PropertyType)) continue;
                Props.Add(new PropMeta { Name = p.Name, Info = p, Type = p.PropertyType, IsRef = typeof(BaseEntity).IsAssignableFrom(p.PropertyType) });
            }
            Key = FindKey();
        }

        /// <summary>The long property that EntityKey returns (probed on a fresh instance); else the first long property.</summary>
        private PropMeta FindKey()
        {
            var longs = Props.Where(p => p.Type == typeof(long)).ToList();
            var keyProp = PublicProperties(Type).FirstOrDefault(p => p.Name == "EntityKey");
            if (keyProp != null && !Type.IsAbstract && Type.GetConstructor(Type.EmptyTypes) != null)
            {
                try
                {
                    var e = Activator.CreateInstance(Type);
                    for (int i = 0; i < longs.Count; i++) longs[i].Info.SetValue(e, 1000003L * (i + 1));
                    var key = keyProp.GetValue(e);
                    var vp = key == null ? null : key.GetType().GetProperty("Value");
                    if (vp != null)
                    {
                        long v = Convert.ToInt64(vp.GetValue(key), CultureInfo.InvariantCulture);
                        for (int i = 0; i < longs.Count; i++) if (v == 1000003L * (i + 1)) return longs[i];
                    }
                }
                catch (Exception) { }
            }
            return longs.FirstOrDefault(p => string.Equals(p.Name, "ID", StringComparison.OrdinalIgnoreCase)) ?? longs.FirstOrDefault() ?? Props.FirstOrDefault();
        }

        /// <summary>IList&lt;T&gt; properties with T a BaseEntity that refers back to this entity's type.</summary>
        public List<ChildMeta> Children
        {
            get
            {
                if (children != null) return children;
                var list = new List<ChildMeta>();
                if (!IsQuery)
                    foreach (var p in PublicProperties(Type))
                    {
                        var pt = p.PropertyType;
                        if (!pt.IsGenericType || p.GetGetMethod() == null) continue;
                        var el = pt.GetGenericArguments()[0];
                        if (pt.GetGenericArguments().Length != 1 || !typeof(BaseEntity).IsAssignableFrom(el) || el.IsAbstract
                            || !typeof(IList<>).MakeGenericType(el).IsAssignableFrom(pt) && !pt.IsAssignableFrom(typeof(List<>).MakeGenericType(el))) continue;
                        var cm = Of(el);
                        var back = cm.Props.FirstOrDefault(x => x.IsRef && x.Type == Type) ?? cm.Props.FirstOrDefault(x => x.IsRef && x.Type.IsAssignableFrom(Type));
                        if (back != null) list.Add(new ChildMeta { Name = p.Name, Info = p, ElementType = el, BackRef = back });
                    }
                return children = list;
            }
        }

        /// <summary>Columns of the table/view (PRAGMA); a missing table of a stored entity is created from the class.</summary>
        public HashSet<string> Columns
        {
            get
            {
                var c = columns;
                if (c != null) return c;
                c = ReadColumns();
                if (c.Count == 0 && !IsQuery && !Type.IsAbstract)
                {
                    var defs = Props.Select(p => SqlRenderer.Quote(p.Name) + (p == Key ? " INTEGER PRIMARY KEY" : " " + SqlType(p.Type)));
                    Database.Execute("CREATE TABLE IF NOT EXISTS " + SqlRenderer.Quote(Table) + " (" + string.Join(", ", defs) + ")", null);
                    c = ReadColumns();
                }
                return columns = c;
            }
        }

        private HashSet<string> ReadColumns()
        {
            var set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var r in Database.Query("PRAGMA table_info(" + SqlRenderer.Quote(Table) + ")", null)) set.Add(Convert.ToString(r["name"]));
            return set;
        }

        private static string SqlType(Type t)
        {
            t = Nullable.GetUnderlyingType(t) ?? t;
            if (t == typeof(string) || t == typeof(DateTime) || typeof(VALRELIOEnum).IsAssignableFrom(t)) return "TEXT";
            if (t == typeof(decimal) || t == typeof(double) || t == typeof(float)) return "NUMERIC";
            return "INTEGER";
        }

        public bool HasColumn(string name) { return Columns.Contains(name); }

        /// <summary>The quoted column of a property; a name that is no column raises.</summary>
        public string Column(string property)
        {
            if (HasColumn(property)) return SqlRenderer.Quote(property);
            var alt = property.Replace('.', '_');
            if (HasColumn(alt)) return SqlRenderer.Quote(alt);
            if (Columns.Count == 0 && Props.Any(p => p.Name == property)) return SqlRenderer.Quote(property);
            throw new ArgumentException("'" + property + "' is not a column of " + (IsQuery ? "view" : "table") + " \"" + Table + "\" (entity " + Name + ")");
        }

        public long KeyOf(object e) { return Key == null || e == null ? 0 : Convert.ToInt64(Key.Info.GetValue(e) ?? 0L, CultureInfo.InvariantCulture); }

        public void SetKey(object e, long key) { Key.Info.SetValue(e, Convert.ChangeType(key, Key.Type, CultureInfo.InvariantCulture)); }

        public string KeyColumn
        {
            get
            {
                if (Key == null) throw new InvalidOperationException("Entity " + Name + " has no key property.");
                return SqlRenderer.Quote(Key.Name);
            }
        }
    }

    /// <summary>Renders a filter over an entity's columns; values become parameters (pars != null) or literals.</summary>
    internal class CheckedRenderer : SqlRenderer
    {
        private readonly EntityMeta meta;
        private readonly Dictionary<string, object> pars;
        public CheckedRenderer(EntityMeta meta, Dictionary<string, object> pars) { this.meta = meta; this.pars = pars; }
        public override string Column(string property, string alias) { return (alias != null ? Quote(alias) + "." : "") + meta.Column(property); }
        public override string Value(object value)
        {
            if (pars == null) return TextRenderer.Literal(Database.ToDb(value));
            string name = "@p" + pars.Count;
            pars[name] = value;
            return name;
        }
        public override string Table(string entityName)
        {
            var m = EntityMeta.Find(entityName);
            return Quote(m != null ? m.Table : LastSegment(entityName));
        }
    }

    /// <summary>The CRUD engine over the entity tables and views.</summary>
    internal static class Store
    {
        public static string Where(EntityMeta m, Filter f, Dictionary<string, object> pars)
        {
            return f == null ? "" : " WHERE " + f.Render(new CheckedRenderer(m, pars));
        }

        public static List<Dictionary<string, object>> Select(EntityMeta m, Criteria c, int limit, int offset, bool keyDesc)
        {
            var pars = new Dictionary<string, object>();
            var cols = m.Columns;
            if (cols.Count == 0) throw new InvalidOperationException("No table or view \"" + m.Table + "\" for entity " + m.Name);
            string sql = "SELECT * FROM " + SqlRenderer.Quote(m.Table) + Where(m, c == null ? null : c.Filter, pars);
            var order = new List<string>();
            if (c != null) foreach (var s in c.Sorts) order.Add(m.Column(s.Key) + (s.Value ? " ASC" : " DESC"));
            if (m.Key != null && m.HasColumn(m.Key.Name)) order.Add(m.KeyColumn + (keyDesc ? " DESC" : " ASC"));
            if (order.Count > 0) sql += " ORDER BY " + string.Join(", ", order);
            if (limit > 0) { sql += " LIMIT @limit OFFSET @offset"; pars["@limit"] = limit; pars["@offset"] = Math.Max(0, offset); }
            return Database.Query(sql, pars);
        }

        public static int Count(EntityMeta m, Criteria c)
        {
            var pars = new Dictionary<string, object>();
            return Convert.ToInt32(Database.Scalar("SELECT COUNT(*) FROM " + SqlRenderer.Quote(m.Table) + Where(m, c == null ? null : c.Filter, pars), pars));
        }

        public static List<T> List<T>(EntityMeta m, Criteria c, int limit = 0, int offset = 0)
        {
            return Select(m, c, limit, offset, false).Select(r => (T)(object)Load(m, r, 0, null)).ToList();
        }

        public static Dictionary<string, object> Row(EntityMeta m, long key)
        {
            return Database.Query("SELECT * FROM " + SqlRenderer.Quote(m.Table) + " WHERE " + m.KeyColumn + " = @k", new Dictionary<string, object> { { "@k", key } }).FirstOrDefault();
        }

        public static VALRELIOEntity Get(EntityMeta m, long key, int depth)
        {
            var row = Row(m, key);
            return row == null ? null : Load(m, row, depth, null);
        }

        /// <summary>An entity from a row. depth 0: references (one level) and child lists; 1 (child rows): references;
        /// 2 (referenced rows): references as key-only stubs.</summary>
        public static VALRELIOEntity Load(EntityMeta m, Dictionary<string, object> row, int depth, VALRELIOEntity parent)
        {
            var e = (VALRELIOEntity)Activator.CreateInstance(m.Type, true);
            foreach (var p in m.Props)
            {
                object v;
                if (!row.TryGetValue(p.Name, out v) || v == null) continue;
                if (!p.IsRef) { p.Info.SetValue(e, Database.FromDb(v, p.Type)); continue; }
                long key = Convert.ToInt64(Database.FromDb(v, typeof(long)));
                if (key == 0) continue;
                if (parent != null && p.Type.IsInstanceOfType(parent) && EntityMeta.Of(parent.GetType()).KeyOf(parent) == key) { p.Info.SetValue(e, parent); continue; }
                var rt = p.Type;
                if (rt.IsAbstract) continue;
                var rm = EntityMeta.Of(rt);
                VALRELIOEntity r = null;
                if (depth < 2 && rm.Columns.Count > 0) r = Get(rm, key, 2);
                if (r == null) { r = (VALRELIOEntity)Activator.CreateInstance(rt, true); if (rm.Key != null) rm.SetKey(r, key); }
                p.Info.SetValue(e, r);
            }
            if (depth == 0)
            {
                long k = m.KeyOf(e);
                foreach (var c in m.Children)
                {
                    var list = (IList)c.Info.GetValue(e);
                    var cm = EntityMeta.Of(c.ElementType);
                    var crit = new Criteria().SetFilter(Filter.Equal(c.BackRef.Name, k));
                    foreach (var r in Select(cm, crit, 0, 0, false)) list.Add(Load(cm, r, 1, e));
                }
            }
            return e;
        }

        private static List<PropMeta> WritableProps(EntityMeta m, VALRELIOEntity e, bool all)
        {
            return m.Props.Where(p => p != m.Key && m.HasColumn(p.Name) && (all || e.Has(p.Name))).ToList();
        }

        private static object Value(PropMeta p, VALRELIOEntity e)
        {
            try { return Database.ToDb(p.Info.GetValue(e)); } catch (Exception) { return Database.ToDb(e.Get(p.Name)); }
        }

        /// <summary>Insert; key 0 takes the new id (written back). Child lists are saved unless withChildren is false.</summary>
        public static long Insert(EntityMeta m, VALRELIOEntity e, bool withChildren = true)
        {
            if (m.IsQuery) throw new InvalidOperationException(m.Name + " is a query entity (view); it cannot be inserted.");
            long key = m.KeyOf(e);
            var props = WritableProps(m, e, true);
            if (key != 0) props.Insert(0, m.Key);
            var pars = new Dictionary<string, object>();
            for (int i = 0; i < props.Count; i++) pars["@p" + i] = props[i] == m.Key ? key : Value(props[i], e);
            string sql = props.Count == 0 ? "INSERT INTO " + SqlRenderer.Quote(m.Table) + " DEFAULT VALUES"
                : "INSERT INTO " + SqlRenderer.Quote(m.Table) + " (" + string.Join(", ", props.Select(p => SqlRenderer.Quote(p.Name)))
                  + ") VALUES (" + string.Join(", ", props.Select((p, i) => "@p" + i)) + ")";
            long id = Database.Insert(sql, pars);
            if (key == 0) key = id;
            m.SetKey(e, key);
            if (withChildren) SaveChildren(m, e);
            return key;
        }

        /// <summary>Update of the properties that the entity holds. Child lists are not written: the services write their
        /// child rows around updates and saves themselves.</summary>
        public static int Update(EntityMeta m, VALRELIOEntity e)
        {
            long key = m.KeyOf(e);
            var props = WritableProps(m, e, false);
            var pars = new Dictionary<string, object> { { "@k", key } };
            if (props.Count == 0) return Row(m, key) == null ? 0 : 1;
            for (int i = 0; i < props.Count; i++) pars["@p" + i] = Value(props[i], e);
            return Database.Execute("UPDATE " + SqlRenderer.Quote(m.Table) + " SET " + string.Join(", ", props.Select((p, i) => SqlRenderer.Quote(p.Name) + " = @p" + i))
                + " WHERE " + m.KeyColumn + " = @k", pars);
        }

        /// <summary>Insert or update of the row; like Update, child lists are not written.</summary>
        public static int Save(EntityMeta m, VALRELIOEntity e)
        {
            long key = m.KeyOf(e);
            if (key == 0 || Row(m, key) == null) { Insert(m, e, false); return 1; }
            return Update(m, e);
        }

        /// <summary>Deletes the row and the rows of its child lists.</summary>
        public static int Delete(EntityMeta m, long key)
        {
            foreach (var c in m.Children)
            {
                var cm = EntityMeta.Of(c.ElementType);
                if (cm.HasColumn(c.BackRef.Name))
                    Database.Execute("DELETE FROM " + SqlRenderer.Quote(cm.Table) + " WHERE " + SqlRenderer.Quote(c.BackRef.Name) + " = @k", new Dictionary<string, object> { { "@k", key } });
            }
            return Database.Execute("DELETE FROM " + SqlRenderer.Quote(m.Table) + " WHERE " + m.KeyColumn + " = @k", new Dictionary<string, object> { { "@k", key } });
        }

        /// <summary>Child rows of a parent just inserted: each item is inserted, or updated when its row exists already.</summary>
        private static void SaveChildren(EntityMeta m, VALRELIOEntity e)
        {
            foreach (var c in m.Children)
            {
                if (!e.Has(c.Name)) continue;
                var list = c.Info.GetValue(e) as IList;
                if (list == null) continue;
                var cm = EntityMeta.Of(c.ElementType);
                foreach (VALRELIOEntity item in list)
                {
                    if (item == null) continue;
                    c.BackRef.Info.SetValue(item, e);
                    long ck = cm.KeyOf(item);
                    if (ck == 0 || Row(cm, ck) == null) Insert(cm, item); else Update(cm, item);
                }
            }
        }
    }
}
