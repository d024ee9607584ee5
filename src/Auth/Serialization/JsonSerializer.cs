// Auth product (own code): JSON of property-bag entities (EntityDescript, LongRange, DateRange, ...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.Json;
using VALRELIO.Runtime.DataObject.Entity;
using VALRELIO.Runtime.DataObject.Enums;

namespace VALRELIO.Auth.Serialization
{
    /// <summary>
    /// Reads a JSON object into an entity (one bag property per JSON member) and writes an entity's
    /// properties as a JSON object. Dates are written as "yyyy-MM-ddTHH:mm:ss.fff"; "/Date(ms)/" is read too.
    /// </summary>
    public static class JsonSerializer
    {
        /// <summary>
        /// Maps JSON objects onto entity instances and back, using reflection. ToObject parses the
        /// text and hands the root object to Fill, which gives each member to a matching writable
        /// property through Convert, or, on an entity, stores it in the bag through Set with a
        /// value from Plain. Convert recurses into Fill for nested entity objects. ToJsonString
        /// goes the other way: WriteEntity takes the names from PropertyNames and WriteValue writes
        /// each value, nesting entities up to a fixed depth. DateFormat is the pattern WriteValue
        /// uses for DateTime values, and ParseDate reads that form, as well as "/Date(ms)/", back.
        /// </summary>
        internal const string DateFormat = "yyyy-MM-ddTHH:mm:ss.fff";

        /// <summary>Fills target from json and returns it; null or blank json leaves it unchanged.</summary>
        public static T ToObject<T>(T target, string json)
        {
            // A null target or blank text returns the target untouched without parsing; malformed
            // JSON makes JsonDocument.Parse throw JsonException.
            if (target == null || string.IsNullOrWhiteSpace(json)) return target;
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                // An array or scalar root is rejected because Fill can only walk the members of an
                // object.
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                    throw new FormatException("JSON object expected: " + json);
                Fill(target, doc.RootElement);
            }
            return target;
        }

        private static void Fill(object target, JsonElement obj)
        {
            Type type = target.GetType();
            foreach (JsonProperty member in obj.EnumerateObject())
            {
                PropertyInfo prop = FindProperty(type, member.Name);
                // Read-only properties and indexers are skipped; on a target that is not an
                // entity, such members and members with no property are silently dropped.
                if (prop != null && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                {
                    // The current value is passed so that a nested entity already held by the
                    // property is filled in place rather than replaced.
                    prop.SetValue(target, Convert(member.Value, prop.PropertyType, prop.GetValue(target)));
                }
                else if (target is VALRELIOEntity)
                {
                    ((VALRELIOEntity)target).Set(member.Name, Plain(member.Value));
                }
            }
        }

        private static PropertyInfo FindProperty(Type type, string name)
        {
            PropertyInfo[] props = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            // An exact-case match wins; a member "beginVal" finds BeginVal only on the
            // case-insensitive second pass.
            return props.FirstOrDefault(p => p.Name == name)
                ?? props.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        private static object Plain(JsonElement v)
        {
            switch (v.ValueKind)
            {
                case JsonValueKind.String: return v.GetString();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                // Integers that fit in a long become long; a number such as 1.5 or 1e30 becomes
                // decimal.
                case JsonValueKind.Number: return v.TryGetInt64(out long l) ? (object)l : v.GetDecimal();
                case JsonValueKind.Null:
                case JsonValueKind.Undefined: return null;
                // Objects and arrays are kept as their raw JSON text.
                default: return v.GetRawText();
            }
        }

        private static object Convert(JsonElement v, Type type, object current)
        {
            // t is the underlying type, so a long? property converts as long.
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            if (v.ValueKind == JsonValueKind.Null || v.ValueKind == JsonValueKind.Undefined)
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            string text = v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText();
            if (t == typeof(string)) return text;
            // Only "1" or "true" in any case counts as true; "0", "yes" or "2" all give false.
            if (t == typeof(bool)) return text == "1" || string.Equals(text, "true", StringComparison.OrdinalIgnoreCase);
            if (t == typeof(DateTime)) return ParseDate(text);
            // Names are matched ignoring case and numeric text is accepted; an unknown name throws
            // ArgumentException.
            if (t.IsEnum) return Enum.Parse(t, text, true);
            if (t == typeof(long) || t == typeof(int) || t == typeof(short) || t == typeof(decimal) || t == typeof(double) || t == typeof(float))
            {
                if (string.IsNullOrEmpty(text)) return Activator.CreateInstance(t);
                // Parsing to decimal first lets "1e3" or "1.0" fill integer properties: "1e3"
                // becomes 1000m, then 1000 for a long. A value out of the target's range throws
                // OverflowException.
                return System.Convert.ChangeType(decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture), t, CultureInfo.InvariantCulture);
            }
            if (typeof(VALRELIOEnum).IsAssignableFrom(t))
            {
                // An entity enum is written as its Value; find the item with that value among its static fields.
                return t.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => t.IsAssignableFrom(f.FieldType)).Select(f => f.GetValue(null) as VALRELIOEnum)
                    .FirstOrDefault(e => e != null && (e.Value == text || e.Name == text));
            }
            // A nested entity is built only from a JSON object; other JSON for an entity-typed
            // property falls through to the generic deserializer.
            if (v.ValueKind == JsonValueKind.Object && typeof(VALRELIOEntity).IsAssignableFrom(t))
            {
                object inner = current ?? Activator.CreateInstance(t);
                Fill(inner, v);
                return inner;
            }
            // Anything else is handed to System.Text.Json with the declared type, so its rules
            // decide the result.
            return System.Text.Json.JsonSerializer.Deserialize(v.GetRawText(), type);
        }

        internal static DateTime ParseDate(string text)
        {
            if (string.IsNullOrEmpty(text)) return DateTime.MinValue;
            // Both the plain and the backslash-escaped forms of the Microsoft date wrapper are
            // accepted.
            if (text.StartsWith("/Date(") || text.StartsWith("\\/Date("))
            {
                // Digits and minus signs after the parenthesis form the milliseconds;
                // "/Date(-86400000)/" gives one day before the Unix epoch, converted to local
                // time.
                string ms = new string(text.Substring(text.IndexOf('(') + 1).TakeWhile(c => char.IsDigit(c) || c == '-').ToArray());
                return DateTimeOffset.FromUnixTimeMilliseconds(long.Parse(ms, CultureInfo.InvariantCulture)).LocalDateTime;
            }
            DateTime d;
            // Invariant culture is tried first, then the current culture; text that neither reads
            // throws FormatException.
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return DateTime.Parse(text, CultureInfo.CurrentCulture);
        }

        /// <summary>JSON of an entity's properties (the values of its P_ constants), or plain JSON of any other object.</summary>
        public static string ToJsonString(object o)
        {
            // Only entities get the property-name walk; other objects are serialized as
            // System.Text.Json sees them.
            if (!(o is VALRELIOEntity)) return System.Text.Json.JsonSerializer.Serialize(o);
            using (MemoryStream ms = new MemoryStream())
            {
                // The writer is disposed, which flushes it, before the stream's bytes are read;
                // reading them earlier could miss buffered output.
                using (Utf8JsonWriter w = new Utf8JsonWriter(ms))
                {
                    WriteEntity(w, (VALRELIOEntity)o, 0);
                }
                return Encoding.UTF8.GetString(ms.ToArray());
            }
        }

        /// <summary>Names of an entity class's properties: the values of its public "P_" string constants.</summary>
        internal static List<string> PropertyNames(Type type)
        {
            // FlattenHierarchy brings in constants from base classes, and Distinct drops repeats
            // when two constants hold the same name.
            List<string> names = type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => f.IsLiteral && f.FieldType == typeof(string) && f.Name.StartsWith("P_"))
                .Select(f => (string)f.GetRawConstantValue()).Distinct().ToList();
            // Without P_ constants, the names are the public instance properties declared on
            // entity subclasses outside the runtime's own assembly, minus EntityKey and indexers.
            if (names.Count == 0)
            {
                names = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .Where(p => p.DeclaringType != null && typeof(VALRELIOEntity).IsAssignableFrom(p.DeclaringType)
                        && p.DeclaringType.Assembly != typeof(VALRELIOEntity).Assembly && p.Name != "EntityKey" && p.GetIndexParameters().Length == 0)
                    .Select(p => p.Name).ToList();
            }
            return names;
        }

        private static void WriteEntity(Utf8JsonWriter w, VALRELIOEntity e, int depth)
        {
            w.WriteStartObject();
            foreach (string name in PropertyNames(e.GetType()))
            {
                PropertyInfo prop = e.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
                // A CLR property is read when one exists; otherwise the value comes from the
                // entity's bag through Get.
                object value = prop != null && prop.GetIndexParameters().Length == 0 ? prop.GetValue(e) : e.Get(name);
                if (value is IList && !(value is string)) continue; // child lists are not part of the description
                w.WritePropertyName(name);
                WriteValue(w, value, depth);
            }
            w.WriteEndObject();
        }

        private static void WriteValue(Utf8JsonWriter w, object value, int depth)
        {
            // Order matters: VALRELIOEnum is tested before Enum, and a nested entity is written as
            // an object only while depth is below 3. The top entity is at depth 0, so three levels
            // of nesting are written and a fourth level is written as its ToString text.
            if (value == null) w.WriteNullValue();
            else if (value is string) w.WriteStringValue((string)value);
            else if (value is bool) w.WriteBooleanValue((bool)value);
            else if (value is DateTime) w.WriteStringValue(((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture));
            else if (value is long || value is int || value is short) w.WriteNumberValue(System.Convert.ToInt64(value));
            else if (value is decimal || value is double || value is float) w.WriteNumberValue(System.Convert.ToDecimal(value));
            else if (value is VALRELIOEnum) w.WriteStringValue(((VALRELIOEnum)value).Value);
            else if (value is Enum) w.WriteStringValue(value.ToString());
            else if (value is VALRELIOEntity && depth < 3) WriteEntity(w, (VALRELIOEntity)value, depth + 1);
            else w.WriteStringValue(value.ToString());
        }
    }
}
