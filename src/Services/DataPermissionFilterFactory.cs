/*
 * Lazily creates and caches a filter factory by loading a runtime type by name through reflection.
 */
namespace VALRELIO.Auth.Biz.Services
{
    using VALRELIO.Runtime.Biz.Query.Factory;
    using System;

    class DataPermissionFilterFactory
    {
        private static IAdvanceFilterFactory _factory;

        /// <summary>
        /// 获取 <see cref="IAdvanceFilterFactory"/> 实例。
        /// </summary>
        public static IAdvanceFilterFactory Instance
        {
            get
            {
                // The instance is created on first access only; later calls return the cached
                // instance.
                if (_factory == null)
                {
                    Type type = Type.GetType("VALRELIO.Runtime.Biz.Query.Factory.FilterFactory,VALRELIO.Runtime.Biz");
                    if (type == null)
                    {
                        // A missing type and a type that does not implement IAdvanceFilterFactory
                        // both throw InvalidCastException with the same message. Nothing is cached
                        // in either case, so the next access tries again.
                        throw new InvalidCastException("GetPermissionFilter");
                    }

                    var fac = Activator.CreateInstance(type) as IAdvanceFilterFactory;
                    if (fac == null)
                    {
                        throw new InvalidCastException("GetPermissionFilter");
                    }
                    _factory = fac;
                }
                return _factory;
            }
        }
    }
}
