// Auth product (own code): the authorization info stored in OptRule.OptRuleXml / Template.TemplateRuleXml.
using System;
using System.Globalization;
using System.Text.Json;
using VALRELIO.Auth.Entity;

namespace VALRELIO.Auth.Service
{
    /// <summary>
    /// Wraps what a rule grants in one JSON string:
    /// {"Kind":"Xml","Xml":"&lt;root ...&gt;"} for a condition/id rule built by LimiteExpressionUtil, or
    /// {"Kind":"Long"|"Date","Begin":"..","End":".."} for a value range (an empty bound is open).
    /// Dates are kept as "yyyy-MM-dd HH:mm:ss.fff". <see cref="Parse"/> reads the string back.
    /// </summary>
    public static class AuthorizeInfo
    {
        public const string KindXml = "Xml";
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";
        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions
        {
            DefaultIgnoreCondition = System.Text.Json.Serialization.JsonIgnoreCondition.WhenWritingNull
        };

        public static string GetAuthorizeInfoJsonString(string ruleXml)
        {
            return JsonSerializer.Serialize(new Info { Kind = KindXml, Xml = ruleXml ?? string.Empty }, Options);
        }

        public static string GetAuthorizeInfoJsonString(string begin, string end, AuthConstantType type)
        {
            return JsonSerializer.Serialize(new Info { Kind = type.ToString(), Begin = Bound(begin, type), End = Bound(end, type) }, Options);
        }

        private static string Bound(string text, AuthConstantType type)
        {
            if (string.IsNullOrWhiteSpace(text)) return string.Empty;
            if (type == AuthConstantType.Long)
                return decimal.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
            // OptRuleService hands in DateTime.ToString() of the current culture.
            DateTime d;
            if (!DateTime.TryParse(text, CultureInfo.CurrentCulture, DateTimeStyles.None, out d))
                d = DateTime.Parse(text, CultureInfo.InvariantCulture);
            return d.ToString(DateFormat, CultureInfo.InvariantCulture);
        }

        /// <summary>Reads a stored string back; null when empty or not of this form.</summary>
        public static Info Parse(string json)
        {
            if (string.IsNullOrWhiteSpace(json)) return null;
            try { return JsonSerializer.Deserialize<Info>(json); }
            catch (JsonException) { return null; }
        }

        /// <summary>
        /// Whether a value lies inside a Long or Date range (bounds inclusive, empty bound open).
        /// False for an Xml info or a value that is not of the range's kind.
        /// </summary>
        public static bool InRange(Info info, object value)
        {
            if (info == null || value == null || info.Kind == KindXml) return false;
            try
            {
                if (info.Kind == AuthConstantType.Long.ToString())
                {
                    decimal v = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                    return (string.IsNullOrEmpty(info.Begin) || v >= decimal.Parse(info.Begin, CultureInfo.InvariantCulture))
                        && (string.IsNullOrEmpty(info.End) || v <= decimal.Parse(info.End, CultureInfo.InvariantCulture));
                }
                DateTime d = value is DateTime ? (DateTime)value : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
                return (string.IsNullOrEmpty(info.Begin) || d >= DateTime.ParseExact(info.Begin, DateFormat, CultureInfo.InvariantCulture))
                    && (string.IsNullOrEmpty(info.End) || d <= DateTime.ParseExact(info.End, DateFormat, CultureInfo.InvariantCulture));
            }
            catch (FormatException) { return false; }
            catch (InvalidCastException) { return false; }
        }

        public sealed class Info
        {
            public string Kind { get; set; }
            public string Xml { get; set; }
            public string Begin { get; set; }
            public string End { get; set; }
        }
    }
}
