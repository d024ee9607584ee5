// Auth product (own code): adapters of plain values (#BoolAdapter, #NumAdapter, #DateTimeAdapter).
using System;
using VALRELIO.Auth.ViewFormatter;

namespace VALRELIO.Auth.Core.Adapter
{
    /// <summary>
    /// A plain value has no rows: a rule on it holds a value (Bool) or a range (Num, Date), so it is
    /// neither a tree nor a grid. Its metadata is one property "Value" of the value's type and is
    /// named after that type ("System.Int64", ...).
    /// </summary>
    internal sealed class ValueAdapter : ResAdapterBase
    {
        private readonly Type valueType;

        private ValueAdapter(Type valueType, string scope) : base(scope)
        {
            this.valueType = valueType;
        }

        /// <summary>Null for any other adapter type.</summary>
        public static ValueAdapter Create(string adapterType, string scope)
        {
            switch (adapterType)
            {
                case "#BoolAdapter": return new ValueAdapter(typeof(bool), scope);
                case "#NumAdapter": return new ValueAdapter(typeof(long), scope);
                case "#DateTimeAdapter": return new ValueAdapter(typeof(DateTime), scope);
                default: return null;
            }
        }

        public override bool TreeAble { get { return false; } }
        public override bool GridAble { get { return false; } }

        public override IGTPPropertyInfoCollection GetMetaInfoList()
        {
            // KeyProperty names the value; the property itself is no entity key.
            VALRELIOEntityPropertyInfoCollection meta = new VALRELIOEntityPropertyInfoCollection
            {
                Name = valueType.FullName,
                TreeAble = false,
                ConditionAble = valueType != typeof(bool)
            };
            meta.KeyProperty = new VALRELIOPropertyInfo { Name = "Value" };
            meta.Add(meta.KeyProperty);
            return meta;
        }
    }
}
