// Stand-in of the VALRELIO platform (stubs/): property-bag entities, keys, typed accessors, entity enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using VALRELIO.Runtime.DataObject.Enums;

namespace VALRELIO.Runtime.DataObject.Entity
{
    [Serializable]
    public abstract class AbstractEntity
    {
        protected AbstractEntity() { }
        /// <summary>The deserialization constructor that the component's entities chain to; nothing deserializes here.</summary>
        protected AbstractEntity(SerializationInfo info, StreamingContext context) { }
    }

    /// <summary>Entity whose properties live in a bag keyed by property name.</summary>
    [Serializable]
    public abstract class VALRELIOEntity : AbstractEntity, ICloneable
    {
        private Dictionary<string, object> values = new Dictionary<string, object>();
        private string typeName;

        protected VALRELIOEntity(string typeName) { this.typeName = typeName; }

        protected VALRELIOEntity(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public string GetTypeName() { return typeName; }

        public object Get(string name)
        {
            object v;
            return values.TryGetValue(name, out v) ? v : null;
        }

        public void Set(string name, object value) { values[name] = value; }

        /// <summary>True when the bag holds an entry (even null) for the name.</summary>
        internal bool Has(string name) { return values.ContainsKey(name); }

        public object GetEntity(string name) { return Get(name); }

        public void SetEntity(string name, VALRELIOEntity value) { Set(name, value); }

        public void SetEntity<T>(string name, T value) where T : VALRELIOEntity { Set(name, value); }

        /// <summary>The live stored list; created empty on first read, typed after the property of that name.</summary>
        public IList GetList(string name)
        {
            var list = Get(name) as IList;
            if (list != null) return list;
            Type element = typeof(object);
            foreach (var p in GetType().GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
            {
                if (p.Name != name || !p.PropertyType.IsGenericType) continue;
                element = p.PropertyType.GetGenericArguments()[0];
                break;
            }
            list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            values[name] = list;
            return list;
        }

        public IList<T> GetList<T>(string name)
        {
            var typed = Get(name) as IList<T>;
            if (typed != null) return typed;
            var old = Get(name) as IList;
            var list = new List<T>();
            if (old != null) foreach (var o in old) list.Add((T)o);
            values[name] = list;
            return list;
        }

        /// <summary>Copy of the bag (lists copied, entities shared).</summary>
        public virtual object Clone()
        {
            var c = (VALRELIOEntity)MemberwiseClone();
            c.values = new Dictionary<string, object>();
            foreach (var kv in values)
            {
                var list = kv.Value as IList;
                if (list != null && !(kv.Value is Array))
                {
                    var copy = (IList)Activator.CreateInstance(kv.Value.GetType());
                    foreach (var o in list) copy.Add(o);
                    c.values[kv.Key] = copy;
                }
                else c.values[kv.Key] = kv.Value;
            }
            return c;
        }
    }

    /// <summary>Base of stored entities: one table each.</summary>
    [Serializable]
    public abstract class BaseEntity : VALRELIOEntity
    {
        protected BaseEntity(string typeName) : base(typeName) { }
        protected BaseEntity(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>Base of query rows (views) and parameter objects.</summary>
    [Serializable]
    public abstract class SimpleEntity : VALRELIOEntity
    {
        protected SimpleEntity(string typeName) : base(typeName) { }
        protected SimpleEntity(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class LongKey
    {
        public LongKey(string typeName) { }
        public long Value { get; set; }
        public override string ToString() { return Value.ToString(CultureInfo.InvariantCulture); }
    }
}

namespace VALRELIO.Runtime.DataObject.Extensions
{
    using VALRELIO.Runtime.DataObject.Entity;

    /// <summary>Typed accessors of the property bag; unset values give null/0/false/DateTime.MinValue.</summary>
    public static class EntityExtensions
    {
        public static string GetString(this VALRELIOEntity e, string name)
        {
            var v = e.Get(name);
            if (v == null) return null;
            var en = v as VALRELIOEnum;
            return en != null ? en.Value : Convert.ToString(v, CultureInfo.InvariantCulture);
        }
        public static void SetString(this VALRELIOEntity e, string name, string value) { e.Set(name, value); }

        public static long GetLong(this VALRELIOEntity e, string name)
        {
            var v = e.Get(name);
            if (v == null || v is DBNull) return 0;
            var s = v as string;
            if (s != null) { long r; return long.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out r) ? r : 0; }
            return Convert.ToInt64(v, CultureInfo.InvariantCulture);
        }
        public static void SetLong(this VALRELIOEntity e, string name, long value) { e.Set(name, value); }

        public static int GetInteger(this VALRELIOEntity e, string name) { return (int)GetLong(e, name); }
        public static void SetInteger(this VALRELIOEntity e, string name, int value) { e.Set(name, value); }

        public static bool GetBoolean(this VALRELIOEntity e, string name)
        {
            var v = e.Get(name);
            if (v == null || v is DBNull) return false;
            if (v is bool) return (bool)v;
            var s = v as string;
            if (s != null) return s == "1" || string.Equals(s, "true", StringComparison.OrdinalIgnoreCase);
            return Convert.ToInt64(v, CultureInfo.InvariantCulture) != 0;
        }
        public static void SetBoolean(this VALRELIOEntity e, string name, bool value) { e.Set(name, value); }

        public static DateTime GetDateTime(this VALRELIOEntity e, string name)
        {
            var v = e.Get(name);
            if (v == null || v is DBNull) return DateTime.MinValue;
            if (v is DateTime) return (DateTime)v;
            DateTime d;
            return DateTime.TryParse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }
        public static void SetDateTime(this VALRELIOEntity e, string name, DateTime value) { e.Set(name, value); }

        public static decimal GetDecimal(this VALRELIOEntity e, string name)
        {
            var v = e.Get(name);
            if (v == null || v is DBNull) return 0m;
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
        }
        public static void SetDecimal(this VALRELIOEntity e, string name, decimal value) { e.Set(name, value); }
    }
}

namespace VALRELIO.Runtime.DataObject.Enums
{
    /// <summary>Entity enum: named string values, registered per metadata name.</summary>
    [Serializable]
    public abstract class VALRELIOEnum
    {
        private readonly string metadataName;

        protected VALRELIOEnum(string metadataName, string name, string value, bool flag)
        {
            this.metadataName = metadataName;
            Name = name;
            Value = value;
            EnumFactory.Register(this);
        }

        protected VALRELIOEnum(SerializationInfo info, StreamingContext context) { }

        public string MetadataName { get { return metadataName; } }
        public string Name { get; private set; }
        public string Value { get; private set; }

        protected static ArrayList InnerGetEnumItems(string metadataName) { return new ArrayList(EnumFactory.Items(metadataName)); }

        public override bool Equals(object obj)
        {
            var o = obj as VALRELIOEnum;
            return o != null && o.metadataName == metadataName && o.Value == Value;
        }
        public override int GetHashCode() { return (metadataName + "|" + Value).GetHashCode(); }
        public override string ToString() { return Name; }
        public static bool operator ==(VALRELIOEnum a, VALRELIOEnum b) { return ReferenceEquals(a, b) || (!ReferenceEquals(a, null) && a.Equals(b)); }
        public static bool operator !=(VALRELIOEnum a, VALRELIOEnum b) { return !(a == b); }
    }

    /// <summary>Registry of the enum items by metadata name.</summary>
    public static class EnumFactory
    {
        private static readonly Dictionary<string, List<VALRELIOEnum>> items = new Dictionary<string, List<VALRELIOEnum>>();

        internal static void Register(VALRELIOEnum e)
        {
            lock (items)
            {
                List<VALRELIOEnum> list;
                if (!items.TryGetValue(e.MetadataName, out list)) items[e.MetadataName] = list = new List<VALRELIOEnum>();
                list.Add(e);
            }
        }

        internal static List<VALRELIOEnum> Items(string metadataName)
        {
            lock (items)
            {
                List<VALRELIOEnum> list;
                if (!items.TryGetValue(metadataName, out list))
                {
                    var t = VALRELIO.Runtime.Biz.Service.TypeCatalog.FindEntity(metadataName);
                    if (t != null) System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                    items.TryGetValue(metadataName, out list);
                }
                return list == null ? new List<VALRELIOEnum>() : new List<VALRELIOEnum>(list);
            }
        }

        /// <summary>The item with that value, or null.</summary>
        public static VALRELIOEnum ValueOf(string metadataName, string value)
        {
            return Items(metadataName).Find(e => e.Value == value);
        }

        /// <summary>The item with that name, or null.</summary>
        public static VALRELIOEnum Parse(string metadataName, string name)
        {
            return Items(metadataName).Find(e => e.Name == name);
        }
    }
}
