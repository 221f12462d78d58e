// Stands in for MvvmCross.ViewModels navigation requests and bundles (MvxBundle, MvxViewModelRequest, presentation hints).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace MvvmCross.ViewModels
{
    /// <summary>
    /// String key/value data passed with a navigation.
    /// </summary>
    public interface IMvxBundle
    {
        IDictionary<string, string> Data { get; }
        object Read(Type type);
    }

    /// <summary>
    /// This stub has no Write, unlike MvvmCross, where MvxBundle.Write(object) adds an object's
    /// simple properties to Data.
    /// </summary>
    public class MvxBundle : IMvxBundle
    {
        public MvxBundle() : this(null)
        {
        }

        public MvxBundle(IDictionary<string, string> data)
        {
            Data = data != null ? new Dictionary<string, string>(data) : new Dictionary<string, string>();
        }

        public IDictionary<string, string> Data { get; }

        /// <summary>
        /// Creates the type and fills its writable simple properties from Data.
        /// </summary>
        public object Read(Type type)
        {
            var result = Activator.CreateInstance(type);
            foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanWrite))
            {
                if (Data.TryGetValue(property.Name, out var text))
                {
                    property.SetValue(result, MvvmCross.Core.MvxSimplePropertyDictionaryExtensions.ConvertSimple(text, property.PropertyType));
                }
            }

            return result;
        }
    }

    /// <summary>
    /// Asks a presenter to show a view model type (or, as MvxViewModelInstanceRequest, an instance).
    /// </summary>
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest()
        {
        }

        public MvxViewModelRequest(Type viewModelType) : this(viewModelType, null, null)
        {
        }

        public MvxViewModelRequest(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle)
        {
            ViewModelType = viewModelType;
            ParameterValues = parameterBundle?.Data ?? new Dictionary<string, string>();
            PresentationValues = presentationBundle?.Data;
        }

        public Type ViewModelType { get; set; }
        public IDictionary<string, string> ParameterValues { get; set; }
        public IDictionary<string, string> PresentationValues { get; set; }
    }

    public class MvxViewModelRequest<TViewModel> : MvxViewModelRequest where TViewModel : IMvxViewModel
    {
        public MvxViewModelRequest(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null)
            : base(typeof(TViewModel), parameterBundle, presentationBundle)
        {
        }
    }

    public class MvxViewModelInstanceRequest : MvxViewModelRequest
    {
        public MvxViewModelInstanceRequest(IMvxViewModel viewModelInstance) : base(viewModelInstance.GetType())
        {
            ViewModelInstance = viewModelInstance;
        }

        public IMvxViewModel ViewModelInstance { get; set; }
    }

    /// <summary>
    /// Asks the presenter to change what it shows without a new view model (close, pop, ...).
    /// </summary>
    public class MvxPresentationHint
    {
        public MvxPresentationHint()
        {
            Body = new MvxBundle();
        }

        public MvxPresentationHint(IMvxBundle body)
        {
            Body = body ?? new MvxBundle();
        }

        public IMvxBundle Body { get; }
    }

    public class MvxClosePresentationHint : MvxPresentationHint
    {
        public MvxClosePresentationHint(IMvxViewModel viewModelToClose)
        {
            ViewModelToClose = viewModelToClose;
        }

        public IMvxViewModel ViewModelToClose { get; }
    }

    public class MvxPopToRootPresentationHint : MvxPresentationHint
    {
        public MvxPopToRootPresentationHint(bool animated = true)
        {
            Animated = animated;
        }

        public bool Animated { get; }
    }
}

namespace MvvmCross.Core
{
    public static class MvxSimplePropertyDictionaryExtensions
    {
        /// <summary>
        /// The object's public readable properties of simple types, as invariant strings; a
        /// dictionary is copied as it is.
        /// </summary>
        public static IDictionary<string, string> ToSimplePropertyDictionary(this object input)
        {
            var result = new Dictionary<string, string>();
            switch (input)
            {
                case null:
                    return result;
                // This stub copies a string dictionary into a new one. MvvmCross returns the same
                // instance, so there a change to the result also changes the caller's dictionary.
                case IDictionary<string, string> strings:
                    foreach (var pair in strings)
                    {
                        result[pair.Key] = pair.Value;
                    }

                    return result;
                case IDictionary<string, object> objects:
                    foreach (var pair in objects)
                    {
                        result[pair.Key] = ToInvariant(pair.Value);
                    }

                    return result;
            }

            foreach (var property in input.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!property.CanRead || property.GetIndexParameters().Length > 0 || !IsSimple(property.PropertyType))
                {
                    continue;
                }

                result[property.Name] = ToInvariant(property.GetValue(input));
            }

            return result;
        }

        public static bool IsSimple(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
                   || type == typeof(DateTime) || type == typeof(DateTimeOffset) || type == typeof(Guid) || type == typeof(TimeSpan);
        }

        public static string ToInvariant(object value)
        {
            return value switch
            {
                null => null,
                IFormattable formattable => formattable.ToString(null, CultureInfo.InvariantCulture),
                _ => value.ToString()
            };
        }

        /// <summary>
        /// Reads a string written by ToInvariant back into the given simple type.
        /// </summary>
        public static object ConvertSimple(string text, Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            if (text == null)
            {
                return type.IsValueType && underlying == null ? Activator.CreateInstance(type) : null;
            }

            type = underlying ?? type;
            if (type == typeof(string))
            {
                return text;
            }

            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }

            if (type == typeof(Guid))
            {
                return Guid.Parse(text);
            }

            if (type == typeof(DateTimeOffset))
            {
                return DateTimeOffset.Parse(text, CultureInfo.InvariantCulture);
            }

            if (type == typeof(TimeSpan))
            {
                return TimeSpan.Parse(text, CultureInfo.InvariantCulture);
            }

            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
