// Stands in for MvvmCross.Views: IMvxView and the view model -> view lookup.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MvvmCross.Exceptions;
using MvvmCross.IoC;
using MvvmCross.ViewModels;

namespace MvvmCross.Views
{
    /// <summary>
    /// A view (activity, fragment) that shows a view model.
    /// </summary>
    public interface IMvxView
    {
        object DataContext { get; set; }
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxView<TViewModel> : IMvxView where TViewModel : class, IMvxViewModel
    {
        new TViewModel ViewModel { get; set; }
    }

    public interface IMvxViewsContainer
    {
        void Add(Type viewModelType, Type viewType);
        void Add<TViewModel, TView>() where TViewModel : IMvxViewModel;
        Type GetViewType(Type viewModelType);
        bool TryGetViewType(Type viewModelType, out Type viewType);
    }

    /// <summary>
    /// Maps each view model type to the view type that shows it. Filled by scanning the view
    /// assemblies for IMvxView&lt;TViewModel&gt; implementations (the last generic view-model
    /// argument of a base class), or by Add.
    /// </summary>
    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly Dictionary<Type, Type> _bindings = new Dictionary<Type, Type>();

        public void Add(Type viewModelType, Type viewType)
        {
            _bindings[viewModelType] = viewType;
        }

        public void Add<TViewModel, TView>() where TViewModel : IMvxViewModel
        {
            Add(typeof(TViewModel), typeof(TView));
        }

        public Type GetViewType(Type viewModelType)
        {
            if (TryGetViewType(viewModelType, out var viewType))
            {
                return viewType;
            }

            throw new MvxException("No view found for {0}", viewModelType?.FullName);
        }

        /// <summary>
        /// An exact match first, then the view of the nearest base view model type.
        /// </summary>
        public bool TryGetViewType(Type viewModelType, out Type viewType)
        {
            for (var type = viewModelType; type != null; type = type.BaseType)
            {
                if (_bindings.TryGetValue(type, out viewType))
                {
                    return true;
                }
            }

            viewType = null;
            return false;
        }

        /// <summary>
        /// Adds every concrete view type of the assembly whose view model type can be found.
        /// A view model shown by several views keeps the first one found, unless the later one
        /// is more specific (its own class rather than a base of it).
        /// </summary>
        public void AddAll(Assembly assembly)
        {
            foreach (var type in assembly.CreatableTypes().Where(t => typeof(IMvxView).IsAssignableFrom(t)))
            {
                var viewModelType = FindViewModelType(type);
                if (viewModelType == null || viewModelType == typeof(IMvxViewModel))
                {
                    continue;
                }

                if (!_bindings.ContainsKey(viewModelType))
                {
                    _bindings[viewModelType] = type;
                }
            }
        }

        /// <summary>
        /// The view model type of a view: the TViewModel of the nearest IMvxView&lt;TViewModel&gt;
        /// it implements, else the type of its most derived ViewModel property (a view base class
        /// such as BaseActivity&lt;TViewModel&gt; that redeclares ViewModel). Null when the view is
        /// only bound to the general IMvxViewModel.
        /// </summary>
        public static Type FindViewModelType(Type viewType)
        {
            for (var type = viewType; type != null; type = type.BaseType)
            {
                var view = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IMvxView<>));
                if (view != null)
                {
                    var argument = view.GetGenericArguments()[0];
                    if (!argument.IsGenericParameter)
                    {
                        return argument;
                    }

                    break;
                }
            }

            for (var type = viewType; type != null; type = type.BaseType)
            {
                var property = type.GetProperty("ViewModel", BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (property == null)
                {
                    continue;
                }

                var propertyType = property.PropertyType;
                if (propertyType.IsGenericParameter || propertyType == typeof(IMvxViewModel) || !typeof(IMvxViewModel).IsAssignableFrom(propertyType))
                {
                    return null;
                }

                return propertyType;
            }

            return null;
        }
    }
}
