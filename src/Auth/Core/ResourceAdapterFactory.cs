// Auth product (own code): finds the adapter of a resource by adapter type and description.
using System;
using VALRELIO.Auth.Core.Adapter;

namespace VALRELIO.Auth.Core
{
    public static class ResourceAdapterFactory
    {
        /// <summary>
        /// "EntityAdapter": desc is {"TypeName":"&lt;entity metadata name&gt;"}; "OrgAdapter": desc is
        /// {"TypeName":"Org.X"}; "#BoolAdapter", "#NumAdapter", "#DateTimeAdapter": desc is not read.
        /// Null for an unknown adapter type or entity.
        /// </summary>
        public static IResAdapter GetAdapter(string type, string desc, string scope)
        {
            switch (type)
            {
                case "EntityAdapter": return GetEntityAdapter(OrgAdapter.TypeNameOf(desc), scope);
                case "OrgAdapter": return new OrgAdapter(OrgAdapter.TypeNameOf(desc), scope);
                default: return ValueAdapter.Create(type, scope);
            }
        }

        /// <summary>The adapter of an entity metadata name; "Org.X" / "#Org.X" give the organisation adapter. Null when unknown.</summary>
        public static IEntityAdapter GetEntityAdapter(string typeName, string scope)
        {
            if (string.IsNullOrEmpty(typeName)) return null;
            if (typeName.TrimStart('#').StartsWith("Org.")) return new OrgAdapter(typeName, scope);
            return EntityAdapter.Create(typeName, scope);
        }
    }
}
