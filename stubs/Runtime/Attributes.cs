// Stand-in of the VALRELIO platform (stubs/): loader attributes, metadata runtime types, transaction attributes.
using System;

namespace VALRELIO.Runtime.Core.Loaders
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public class GeneratedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public class VersionAttribute : Attribute
    {
        public VersionAttribute(string version) { Version = version; }
        public string Version { get; private set; }
    }

    /// <summary>Marks a platform business type (entity, enum, service) with its metadata name.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public class BusinessAttribute : Attribute
    {
        public BusinessAttribute(string name) : this(name, MetadataRuntimeType.Default) { }
        public BusinessAttribute(string name, MetadataRuntimeType type) { Name = name; RuntimeType = type; }
        public string Name { get; private set; }
        public MetadataRuntimeType RuntimeType { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public class StronglyTypedAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public class CodeAttribute : Attribute
    {
        public CodeAttribute(string code) { Code = code; }
        public string Code { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public class NameAttribute : Attribute
    {
        public NameAttribute(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public enum MetadataRuntimeType
    {
        Default, Bache, BizComponentOfSqlDbType, BizEntity, BizModel, BusinessEntity, CLR, Class, Client, Composite, Condition,
        Dynamic, Entity, EntityEnum, EntityService, Enum, GPF_DOMAIN_ENTITY, Instance, Instantiation, MDRT_CSharp, Merged,
        Model, ModelType, Normal, Service, ServiceImplement, Simple, SimpleEntity, Struct, Web
    }
}

namespace VALRELIO.Runtime.Metadata.Common
{
    public enum TransactionType { Auto, CloseIfOpened, None, RequireNew, Required, SupportedReadOnly }
}

namespace VALRELIO.Runtime.Biz.Service
{
    /// <summary>Declares the transaction mode of a service method; the stand-in runs without transactions.</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = true)]
    public class TransactionAttribute : Attribute
    {
        public TransactionAttribute(VALRELIO.Runtime.Metadata.Common.TransactionType type) { Type = type; }
        public VALRELIO.Runtime.Metadata.Common.TransactionType Type { get; private set; }
    }
}
