// Stands in for MvvmCross.Converters: value converters and the registry that finds them by name.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }

    /// <summary>
    /// Marks "no value": a binding that gets it leaves its target (or source) as it is.
    /// </summary>
    public static class MvxBindingConstant
    {
        public static readonly object UnsetValue = new object();
    }

    /// <summary>
    /// Untyped converter; both directions return UnsetValue unless overridden.
    /// </summary>
    public abstract class MvxValueConverter : IMvxValueConverter
    {
        public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }

        public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MvxBindingConstant.UnsetValue;
        }
    }

    /// <summary>
    /// Typed converter. A value that is not a TFrom (null for a value type included) is passed
    /// as default(TFrom); a value of another type gives UnsetValue.
    /// </summary>
    public abstract class MvxValueConverter<TFrom, TTo> : IMvxValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TFrom from)
            {
                return Convert(from, targetType, parameter, culture);
            }

            if (value == null)
            {
                return Convert(default(TFrom), targetType, parameter, culture);
            }

            return MvxBindingConstant.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is TTo to)
            {
                return ConvertBack(to, targetType, parameter, culture);
            }

            if (value == null)
            {
                return ConvertBack(default(TTo), targetType, parameter, culture);
            }

            return MvxBindingConstant.UnsetValue;
        }

        protected virtual TTo Convert(TFrom value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException(GetType().Name + " has no Convert");
        }

        protected virtual TFrom ConvertBack(TTo value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException(GetType().Name + " has no ConvertBack");
        }
    }

    public abstract class MvxValueConverter<TFrom> : MvxValueConverter<TFrom, object>
    {
    }

    public interface IMvxValueConverterLookup
    {
        IMvxValueConverter Find(string converterName);
    }

    public interface IMvxValueConverterRegistry
    {
        void AddOrOverwrite(string name, IMvxValueConverter converter);
    }

    /// <summary>
    /// Converters by name. A converter class registers under its name without the
    /// "ValueConverter" or "Converter" suffix, and under its full class name.
    /// </summary>
    public class MvxValueConverterRegistry : IMvxValueConverterRegistry, IMvxValueConverterLookup
    {
        private static MvxValueConverterRegistry _fallback;
        private readonly Dictionary<string, IMvxValueConverter> _converters = new Dictionary<string, IMvxValueConverter>();
        private readonly Dictionary<Type, IMvxValueConverter> _byType = new Dictionary<Type, IMvxValueConverter>();

        /// <summary>
        /// The registered lookup, or a process-wide one when none is registered.
        /// </summary>
        public static MvxValueConverterRegistry Instance
        {
            get
            {
                if (Mvx.IoCProvider.TryResolve<IMvxValueConverterLookup>(out var lookup) && lookup is MvxValueConverterRegistry registry)
                {
                    return registry;
                }

                return _fallback ??= new MvxValueConverterRegistry();
            }
        }

        public void AddOrOverwrite(string name, IMvxValueConverter converter)
        {
            lock (_converters)
            {
                _converters[name] = converter;
                _byType[converter.GetType()] = converter;
            }
        }

        public IMvxValueConverter Find(string converterName)
        {
            if (string.IsNullOrEmpty(converterName))
            {
                return null;
            }

            lock (_converters)
            {
                return _converters.TryGetValue(converterName, out var converter) ? converter : null;
            }
        }

        /// <summary>
        /// The registered instance of the type, or a new one (kept for later calls).
        /// </summary>
        public IMvxValueConverter FindOrCreate(Type converterType)
        {
            lock (_converters)
            {
                if (_byType.TryGetValue(converterType, out var converter))
                {
                    return converter;
                }

                converter = (IMvxValueConverter)Activator.CreateInstance(converterType);
                _byType[converterType] = converter;
                return converter;
            }
        }

        public static string NameOf(Type converterType)
        {
            var name = converterType.Name;
            if (name.EndsWith("ValueConverter", StringComparison.Ordinal))
            {
                return name.Substring(0, name.Length - "ValueConverter".Length);
            }

            if (name.EndsWith("Converter", StringComparison.Ordinal))
            {
                return name.Substring(0, name.Length - "Converter".Length);
            }

            return name;
        }
    }

    public static class MvxValueConverterRegistryExtensions
    {
        /// <summary>
        /// Registers every concrete converter class of the assembly that has a parameterless constructor.
        /// </summary>
        public static void AddOrOverwriteFrom(this IMvxValueConverterRegistry registry, Assembly assembly)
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

            foreach (var type in types.Where(t => typeof(IMvxValueConverter).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null))
            {
                registry.AddOrConverter(type);
            }
        }

        /// <summary>
        /// Registers one instance of the converter class under its short name and full class
        /// name; MvvmCross's own converters (MvxVisibilityValueConverter) also answer to the name
        /// without "Mvx" ("Visibility") unless the app has a converter of that name.
        /// </summary>
        public static void AddOrConverter(this IMvxValueConverterRegistry registry, Type type)
        {
            var converter = (IMvxValueConverter)Activator.CreateInstance(type);
            var name = MvxValueConverterRegistry.NameOf(type);
            registry.AddOrOverwrite(name, converter);
            registry.AddOrOverwrite(type.Name, converter);
            if (name.StartsWith("Mvx", StringComparison.Ordinal) && name.Length > 3 && registry is IMvxValueConverterLookup lookup && lookup.Find(name.Substring(3)) == null)
            {
                registry.AddOrOverwrite(name.Substring(3), converter);
            }
        }
    }
}
