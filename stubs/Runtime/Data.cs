// Stand-in of the VALRELIO platform (stubs/): set-based entity operations, the framework facade, named SQL statements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using VALRELIO.Runtime.Biz.Query;
using VALRELIO.Runtime.Biz.Service;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataService;
using VALRELIO.Runtime.EntityService.Conditions;

namespace VALRELIO.Runtime.EntityService
{
    /// <summary>Set-based operations by entity metadata name.</summary>
    public static class EntityServiceUtils
    {
        public static int DeleteEntity(string dataSource, string entityName, Condition c)
        {
            var m = EntityMeta.Get(entityName);
            var pars = new Dictionary<string, object>();
            string where = Store.Where(m, c == null ? null : c.Filter, pars);
            if (m.Children.Count == 0)
                return Database.Execute("DELETE FROM " + SqlRenderer.Quote(m.Table) + where, pars);
            int n = 0;
            foreach (var r in Database.Query("SELECT " + m.KeyColumn + " FROM " + SqlRenderer.Quote(m.Table) + where, pars))
                n += Store.Delete(m, Convert.ToInt64(r[m.Key.Name]));
            return n;
        }

        public static int UpdateEntity(string dataSource, string entityName, IDictionary<string, object> values, Condition c)
        {
            var m = EntityMeta.Get(entityName);
            if (values == null || values.Count == 0) return 0;
            var pars = new Dictionary<string, object>();
            var sets = new List<string>();
            foreach (var kv in values)
            {
                string p = "@v" + sets.Count;
                sets.Add(m.Column(kv.Key) + " = " + p);
                pars[p] = kv.Value;
            }
            return Database.Execute("UPDATE " + SqlRenderer.Quote(m.Table) + " SET " + string.Join(", ", sets) + Store.Where(m, c == null ? null : c.Filter, pars), pars);
        }

        /// <summary>Reloads the named (LOB) columns into an entity, or into each entity of a list/array.</summary>
        public static void ExpandLobProperties(string dataSource, object entities, params string[] lobProps)
        {
            if (entities == null || lobProps == null || lobProps.Length == 0) return;
            var items = entities is VALRELIOEntity ? new[] { entities } : ((IEnumerable)entities).Cast<object>();
            foreach (VALRELIOEntity e in items.OfType<VALRELIOEntity>())
            {
                var m = EntityMeta.Of(e.GetType());
                var props = lobProps.Select(n => m.Props.FirstOrDefault(p => p.Name == n && !p.IsRef)).Where(p => p != null && m.HasColumn(p.Name)).ToList();
                if (props.Count == 0 || m.Key == null) continue;
                var row = Store.Row(m, m.KeyOf(e));
                if (row == null) continue;
                foreach (var p in props)
                {
                    object v;
                    row.TryGetValue(p.Name, out v);
                    p.Info.SetValue(e, v == null ? (p.Type.IsValueType ? Activator.CreateInstance(p.Type) : null) : Database.FromDb(v, p.Type));
                }
            }
        }
    }

    public interface IFrameworkFacadeService
    {
        void InsertEntityList(AbstractEntity[] entities);
        void UpdateEntityList(AbstractEntity[] entities);
        void DeleteEntityList(AbstractEntity[] entities);
        void SaveChanges(AbstractEntity[] entities);
    }

    /// <summary>Operations on arrays of entities of any stored type; inserted entities get their new ids.</summary>
    public class FrameworkFacadeService : IFrameworkFacadeService
    {
        private static IEnumerable<Tuple<EntityMeta, VALRELIOEntity>> Each(AbstractEntity[] entities)
        {
            if (entities == null) yield break;
            foreach (var e in entities.OfType<VALRELIOEntity>()) yield return Tuple.Create(EntityMeta.Of(e.GetType()), e);
        }

        public void InsertEntityList(AbstractEntity[] entities) { foreach (var t in Each(entities)) Store.Insert(t.Item1, t.Item2); }
        public void UpdateEntityList(AbstractEntity[] entities) { foreach (var t in Each(entities)) Store.Update(t.Item1, t.Item2); }
        public void DeleteEntityList(AbstractEntity[] entities) { foreach (var t in Each(entities)) Store.Delete(t.Item1, t.Item1.KeyOf(t.Item2)); }
        public void SaveChanges(AbstractEntity[] entities) { foreach (var t in Each(entities)) Store.Save(t.Item1, t.Item2); }
    }
}

namespace VALRELIO.Runtime.NamedSql
{
    public interface ISqlStatementExecutor
    {
        DataTable QueryForDataTable(IDictionary<string, object> p);
        T QueryForObject<T>(IDictionary<string, object> p);
    }

    /// <summary>
    /// Statements of the embedded "*.named.sql" resources: a statement starts at a line "-- name: &lt;full id&gt;" and runs to
    /// the next such line. Parameters are bound by name (@Name); "{Name}" is replaced by the parameter's text (GSQL filters).
    /// </summary>
    public static class NamedSqlUtils
    {
        private static Dictionary<string, string> statements;

        public static ISqlStatementExecutor GetExecutor(string dataSource, string statementName)
        {
            string sql;
            if (!Statements().TryGetValue(statementName, out sql))
                throw new InvalidOperationException("Named SQL statement '" + statementName + "' not found in the *.named.sql resources.");
            return new Executor(sql);
        }

        private static Dictionary<string, string> Statements()
        {
            var all = TypeCatalog.Assemblies();
            lock (typeof(NamedSqlUtils))
            {
                if (statements != null) return statements;
                var d = new Dictionary<string, string>(StringComparer.Ordinal);
                foreach (var asm in all)
                    foreach (var res in asm.GetManifestResourceNames().Where(n => n.EndsWith(".named.sql", StringComparison.OrdinalIgnoreCase)))
                    {
                        string name = null;
                        var body = new System.Text.StringBuilder();
                        using (var r = new StreamReader(asm.GetManifestResourceStream(res)))
                            for (string line = r.ReadLine(); ; line = r.ReadLine())
                            {
                                var t = line == null ? null : line.Trim();
                                if (line == null || t.StartsWith("-- name:", StringComparison.Ordinal))
                                {
                                    if (name != null) d[name] = body.ToString().Trim();
                                    if (line == null) break;
                                    name = t.Substring("-- name:".Length).Trim();
                                    body.Clear();
                                }
                                else if (name != null) body.AppendLine(line);
                            }
                    }
                return statements = d;
            }
        }

        private class Executor : ISqlStatementExecutor
        {
            private readonly string sql;
            public Executor(string sql) { this.sql = sql; }

            private string Prepare(IDictionary<string, object> p, out Dictionary<string, object> bound)
            {
                string text = sql;
                bound = new Dictionary<string, object>();
                if (p == null) return text;
                foreach (var kv in p)
                {
                    string key = kv.Key.TrimStart('@', '$', ':');
                    if (text.Contains("{" + key + "}")) text = text.Replace("{" + key + "}", Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture));
                }
                foreach (var kv in p)
                {
                    string key = kv.Key.TrimStart('@', '$', ':');
                    if (System.Text.RegularExpressions.Regex.IsMatch(text, "@" + key + "\\b")) bound["@" + key] = kv.Value;
                }
                return text;
            }

            public DataTable QueryForDataTable(IDictionary<string, object> p)
            {
                Dictionary<string, object> b;
                var text = Prepare(p, out b);
                return Database.QueryTable(text, b);
            }

            public T QueryForObject<T>(IDictionary<string, object> p)
            {
                Dictionary<string, object> b;
                var text = Prepare(p, out b);
                var v = Database.Scalar(text, b);
                if (v == null) return default(T);
                return (T)Database.FromDb(v, typeof(T));
            }
        }
    }
}
