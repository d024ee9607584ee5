// Stand-in of the VALRELIO platform (stubs/): query model (Filter, GroupFilter, Criteria, Condition, FilterFactory) rendered to SQL.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using VALRELIO.Runtime.EntityService.Conditions;

namespace VALRELIO.Runtime.Biz.Query
{
    public enum GroupFilterType { And, Or, OR = Or }
    public enum MatchMode { Anywhere, Start, Left = Start, End, Exact, BeginsWithAndEndsWith }
    public enum SubQueryOperatorType { In, InSubQuery }

    /// <summary>Renders filters: columns are checked and quoted, values become parameters (or literals for GSQL text).</summary>
    public abstract class SqlRenderer
    {
        public abstract string Column(string property, string alias);
        public abstract string Value(object value);
        /// <summary>Table or view name of a metadata name (used by sub-queries).</summary>
        public virtual string Table(string entityName) { return "\"" + LastSegment(entityName) + "\""; }
        public static string LastSegment(string name) { int i = name.LastIndexOf('.'); return i < 0 ? name : name.Substring(i + 1); }
        public static string Quote(string id) { return "\"" + id.Replace("\"", "\"\"") + "\""; }
    }

    /// <summary>A boolean condition over the properties of an entity.</summary>
    [Serializable]
    public class Filter
    {
        internal enum Kinds { Compare, In, Null, NotNull, Like, NotLike, Group, True, False, Raw, Not, SubQuery }
        internal Kinds Kind;
        internal string Property, Op, Alias, Sql, Column, EntityName;
        internal object Value;
        internal MatchMode Mode;
        internal GroupFilterType GroupType;
        internal List<Filter> Items = new List<Filter>();

        internal Filter() { }
        internal Filter(Kinds kind) { Kind = kind; }

        private static Filter Cmp(string p, string op, object v, string alias) { return new Filter(Kinds.Compare) { Property = p, Op = op, Value = v, Alias = alias }; }
        public static Filter Equal(string p, object v) { return Cmp(p, "=", v, null); }
        public static Filter Equal(string p, object v, string alias) { return Cmp(p, "=", v, alias); }
        public static Filter NotEqual(string p, object v) { return Cmp(p, "<>", v, null); }
        public static Filter GreatThan(string p, object v) { return Cmp(p, ">", v, null); }
        public static Filter LessEqual(string p, object v) { return Cmp(p, "<=", v, null); }
        public static Filter In(string p, IEnumerable v) { return new Filter(Kinds.In) { Property = p, Value = v }; }
        public static Filter In(string p, IEnumerable v, string alias) { return new Filter(Kinds.In) { Property = p, Value = v, Alias = alias }; }
        public static Filter IsNull(string p) { return new Filter(Kinds.Null) { Property = p }; }
        public static Filter IsNotNull(string p) { return new Filter(Kinds.NotNull) { Property = p }; }
        /// <summary>LIKE by match mode (default Anywhere); an empty value matches every row.</summary>
        public static Filter Like(string p, string v) { return Like(p, v, null, MatchMode.Anywhere); }
        public static Filter Like(string p, string v, MatchMode m) { return Like(p, v, null, m); }
        public static Filter Like(string p, string v, string alias, MatchMode m) { return new Filter(Kinds.Like) { Property = p, Value = v, Alias = alias, Mode = m }; }
        public static Filter NotLike(string p, string v) { return new Filter(Kinds.NotLike) { Property = p, Value = v, Mode = MatchMode.Anywhere }; }
        public static GroupFilter Group(GroupFilterType t, params Filter[] filters)
        {
            var g = new GroupFilter { GroupType = t };
            if (filters != null) g.Items.AddRange(filters.Where(f => f != null));
            return g;
        }
        public static Filter AlwaysTrue() { return new Filter(Kinds.True); }
        public static Filter AlwaysFalse() { return new Filter(Kinds.False); }
        /// <summary>SQL text passed through as it is.</summary>
        public static Filter Raw(string sql, bool b) { return new Filter(Kinds.Raw) { Sql = sql }; }
        public static Filter Not(Filter f) { var n = new Filter(Kinds.Not); n.Items.Add(f); return n; }
        internal static Filter SubQuery(string path, Filter filter, string column, string entityName)
        {
            var s = new Filter(Kinds.SubQuery) { Property = path, Column = column, EntityName = entityName };
            if (filter != null) s.Items.Add(filter);
            return s;
        }

        public Condition ToCondition() { return new Condition(this); }

        public static GroupFilter operator &(Filter a, Filter b) { return Combine(GroupFilterType.And, a, b); }
        public static GroupFilter operator |(Filter a, Filter b) { return Combine(GroupFilterType.Or, a, b); }

        private static GroupFilter Combine(GroupFilterType t, Filter a, Filter b)
        {
            var g = new GroupFilter { GroupType = t };
            foreach (var f in new[] { a, b })
            {
                if (f == null) continue;
                var fg = f as GroupFilter;
                if (fg != null && fg.GroupType == t) g.Items.AddRange(fg.Items); else g.Items.Add(f);
            }
            return g;
        }

        /// <summary>The SQL boolean expression of this filter.</summary>
        public virtual string Render(SqlRenderer r)
        {
            switch (Kind)
            {
                case Kinds.Compare:
                    if (Value == null && Op == "=") return r.Column(Property, Alias) + " IS NULL";
                    if (Value == null && Op == "<>") return r.Column(Property, Alias) + " IS NOT NULL";
                    if (Op == "<>") return "(" + r.Column(Property, Alias) + " <> " + r.Value(Value) + " OR " + r.Column(Property, Alias) + " IS NULL)";
                    return r.Column(Property, Alias) + " " + Op + " " + r.Value(Value);
                case Kinds.In:
                    {
                        var vals = new List<string>();
                        if (Value is string) vals.Add(r.Value(Value));
                        else if (Value != null) foreach (var v in (IEnumerable)Value) vals.Add(r.Value(v));
                        if (vals.Count == 0) return "1=0";
                        return r.Column(Property, Alias) + " IN (" + string.Join(", ", vals) + ")";
                    }
                case Kinds.Null: return r.Column(Property, Alias) + " IS NULL";
                case Kinds.NotNull: return r.Column(Property, Alias) + " IS NOT NULL";
                case Kinds.Like:
                case Kinds.NotLike:
                    {
                        string v = Convert.ToString(Value) ?? "";
                        if (v.Length == 0) return Kind == Kinds.Like ? "1=1" : "1=0";
                        string pattern; // a '%' that the caller writes is a wildcard
                        switch (Mode)
                        {
                            case MatchMode.Start: pattern = v + "%"; break;
                            case MatchMode.End: pattern = "%" + v; break;
                            case MatchMode.Exact: pattern = v; break;
                            case MatchMode.BeginsWithAndEndsWith: pattern = v.Replace("*", "%"); break;
                            default: pattern = "%" + v + "%"; break;
                        }
                        string col = r.Column(Property, Alias);
                        string expr = col + " LIKE " + r.Value(pattern);
                        return Kind == Kinds.Like ? expr : "(" + col + " IS NULL OR NOT " + expr + ")";
                    }
                case Kinds.True: return "1=1";
                case Kinds.False: return "1=0";
                case Kinds.Raw: return "(" + Sql + ")";
                case Kinds.Not: return "NOT (" + Items[0].Render(r) + ")";
                case Kinds.SubQuery:
                    return r.Column(Property, null) + " IN (SELECT " + SqlRenderer.Quote(Column) + " FROM " + r.Table(EntityName)
                        + (Items.Count > 0 ? " WHERE " + Items[0].Render(new SubRenderer(r, EntityName)) : "") + ")";
            }
            throw new NotSupportedException("Filter kind " + Kind);
        }

        public override string ToString() { return Render(new TextRenderer()); }

        /// <summary>Columns of the sub-query's entity are not checked against the outer entity.</summary>
        private class SubRenderer : SqlRenderer
        {
            private readonly SqlRenderer outer; private readonly string entityName;
            public SubRenderer(SqlRenderer outer, string entityName) { this.outer = outer; this.entityName = entityName; }
            public override string Column(string property, string alias) { return (alias != null ? Quote(alias) + "." : "") + Quote(property); }
            public override string Value(object value) { return outer.Value(value); }
            public override string Table(string name) { return outer.Table(name); }
        }
    }

    [Serializable]
    public class GroupFilter : Filter
    {
        public GroupFilter() : base(Kinds.Group) { }

        public override string Render(SqlRenderer r)
        {
            if (Items.Count == 0) return GroupType == GroupFilterType.And ? "1=1" : "1=0";
            var parts = Items.Select(f => "(" + f.Render(r) + ")").ToList();
            return parts.Count == 1 ? parts[0] : string.Join(GroupType == GroupFilterType.And ? " AND " : " OR ", parts);
        }
    }

    /// <summary>Filter plus sort order.</summary>
    [Serializable]
    public class Criteria
    {
        internal readonly List<KeyValuePair<string, bool>> Sorts = new List<KeyValuePair<string, bool>>();
        public Filter Filter { get; set; }
        /// <summary>Sets the filter; a filter already set is kept, joined with AND.</summary>
        public Criteria SetFilter(Filter f) { Filter = Filter == null ? f : Filter & f; return this; }
        public Criteria AddSort(string p, bool asc) { Sorts.Add(new KeyValuePair<string, bool>(p, asc)); return this; }
        public Criteria AddSortsDesc(params string[] p) { foreach (var s in p) AddSort(s, false); return this; }
    }

    public class KeyCriteria<TKey>
    {
        public KeyCriteria() { }
        public KeyCriteria(TKey key) { Key = key; }
        public TKey Key { get; set; }
    }

    /// <summary>Renders values as SQL literals, columns quoted unchecked.</summary>
    public class TextRenderer : SqlRenderer
    {
        public override string Column(string property, string alias) { return (alias != null ? Quote(alias) + "." : "") + Quote(property); }
        public override string Value(object value) { return Literal(VALRELIO.Runtime.DataService.Database.ToDb(value)); }
        public static string Literal(object v)
        {
            if (v == null || v is DBNull) return "NULL";
            if (v is string) return "'" + ((string)v).Replace("'", "''") + "'";
            if (v is decimal) return ((decimal)v).ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (v is double) return ((double)v).ToString("R", System.Globalization.CultureInfo.InvariantCulture);
            return Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}

namespace VALRELIO.Runtime.Biz.Query.Factory
{
    using VALRELIO.Runtime.Biz.Query;

    public interface IAdvanceFilterFactory
    {
        Filter SubQuery(string path, SubQueryOperatorType op, Filter filter, string column, string entityName);
    }

    /// <summary>Loaded by name by the component: "VALRELIO.Runtime.Biz.Query.Factory.FilterFactory,VALRELIO.Runtime.Biz".</summary>
    public class FilterFactory : IAdvanceFilterFactory
    {
        /// <summary>"path" IN (SELECT "column" FROM "table of entityName" WHERE filter).</summary>
        public Filter SubQuery(string path, SubQueryOperatorType op, Filter filter, string column, string entityName)
        {
            return Filter.SubQuery(path, filter, column, entityName);
        }
    }
}

namespace VALRELIO.Runtime.EntityService.Conditions
{
    using VALRELIO.Runtime.Biz.Query;
    using VALRELIO.Runtime.Metadata.Model;

    /// <summary>A condition for set-based operations; ToGSQLString renders it as SQL text with literal values.</summary>
    [Serializable]
    public class Condition
    {
        internal readonly Filter Filter;
        internal Condition(Filter f) { Filter = f; }

        public static Condition Equal(string p, object v) { return new Condition(Filter.Equal(p, v)); }
        public static Condition In(string p, IEnumerable v) { return new Condition(Filter.In(p, v)); }
        public static Condition In(string p, IEnumerable v, string alias) { return new Condition(Filter.In(p, v, alias)); }
        public static Condition Not(Condition c) { return new Condition(Filter.Not(c.Filter)); }
        public static Condition operator &(Condition a, Condition b) { return new Condition(a.Filter & b.Filter); }
        public static Condition operator |(Condition a, Condition b) { return new Condition(a.Filter | b.Filter); }

        /// <summary>SQL boolean text over the quoted column names of the entity/view, values as literals; in parentheses,
        /// so that callers can splice it next to other conditions (e.g. "ON a = b AND {text}").</summary>
        public string ToGSQLString(IEntityInfo info)
        {
            var meta = info == null ? null : VALRELIO.Runtime.DataService.EntityMeta.Find(info.FullName);
            return "(" + Filter.Render(meta == null ? (SqlRenderer)new TextRenderer() : new VALRELIO.Runtime.DataService.CheckedRenderer(meta, null)) + ")";
        }

        public override string ToString() { return Filter.ToString(); }
    }
}
