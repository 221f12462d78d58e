// Stands in for MvvmCross's IoC type-scanning helpers (CreatableTypes().EndingWith(...).AsInterfaces().RegisterAsLazySingleton()).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MvvmCross.IoC
{
    /// <summary>
    /// A type paired with the service types it is registered under.
    /// </summary>
    public class MvxTypeMapping
    {
        public Type ImplementationType { get; }
        public IEnumerable<Type> ServiceTypes { get; }

        public MvxTypeMapping(Type implementationType, IEnumerable<Type> serviceTypes)
        {
            ImplementationType = implementationType;
            ServiceTypes = serviceTypes;
        }
    }

    /// <summary>
    /// Filters over an assembly's concrete types and registers the result in Mvx.IoCProvider.
    /// </summary>
    public static class MvxTypeExtensions
    {
        public static IEnumerable<Type> CreatableTypes(this Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                types = e.Types.Where(t => t != null).ToArray();
            }

            return types.Where(t => t.IsClass && !t.IsAbstract && !t.ContainsGenericParameters
                                    && t.GetConstructors(BindingFlags.Public | BindingFlags.Instance).Any());
        }

        public static IEnumerable<Type> EndingWith(this IEnumerable<Type> types, string suffix) => types.Where(t => t.Name.EndsWith(suffix, StringComparison.Ordinal));

        public static IEnumerable<MvxTypeMapping> AsInterfaces(this IEnumerable<Type> types) => types.Select(t => new MvxTypeMapping(t, t.GetInterfaces()));

        /// <summary>
        /// One shared instance per implementation, created on first resolve of any of its services.
        /// </summary>
        public static void RegisterAsLazySingleton(this IEnumerable<MvxTypeMapping> mappings)
        {
            var ioc = Mvx.IoCProvider;
            foreach (var mapping in mappings)
            {
                var implementation = mapping.ImplementationType;
                var lazy = new Lazy<object>(() => ioc.IoCConstruct(implementation), true);
                foreach (var service in mapping.ServiceTypes)
                {
                    ioc.RegisterSingleton(service, () => lazy.Value);
                }
            }
        }
    }
}
