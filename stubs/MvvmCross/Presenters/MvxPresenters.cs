// Stands in for MvvmCross.Presenters: the presenter interface and the attribute-driven presenter base.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Presenters
{
    /// <summary>
    /// Shows and closes the views of view models; the navigation service hands it every request.
    /// </summary>
    public interface IMvxViewPresenter
    {
        Task<bool> Show(MvxViewModelRequest request);
        Task<bool> ChangePresentation(MvxPresentationHint hint);
        Task<bool> Close(IMvxViewModel viewModel);
    }

    /// <summary>
    /// Show and close actions for one presentation attribute type.
    /// </summary>
    public class MvxPresentationAttributeAction
    {
        public Func<Type, IMvxPresentationAttribute, MvxViewModelRequest, Task<bool>> ShowAction { get; set; }
        public Func<IMvxViewModel, IMvxPresentationAttribute, Task<bool>> CloseAction { get; set; }
    }

    /// <summary>
    /// Presenter that reads each view's presentation attribute and calls the show or close
    /// action registered for that attribute's type.
    /// </summary>
    public abstract class MvxAttributeViewPresenter : IMvxViewPresenter
    {
        private readonly Dictionary<Type, Func<MvxPresentationHint, Task<bool>>> _hintHandlers = new Dictionary<Type, Func<MvxPresentationHint, Task<bool>>>();
        private IDictionary<Type, MvxPresentationAttributeAction> _attributeTypesToActionsDictionary;
        private IMvxViewsContainer _viewsContainer;

        public IDictionary<Type, MvxPresentationAttributeAction> AttributeTypesToActionsDictionary
        {
            get
            {
                if (_attributeTypesToActionsDictionary == null)
                {
                    _attributeTypesToActionsDictionary = new Dictionary<Type, MvxPresentationAttributeAction>();
                    RegisterAttributeTypes();
                }

                return _attributeTypesToActionsDictionary;
            }
        }

        public IMvxViewsContainer ViewsContainer
        {
            get => _viewsContainer ??= Mvx.IoCProvider.Resolve<IMvxViewsContainer>();
            set => _viewsContainer = value;
        }

        public abstract void RegisterAttributeTypes();

        public abstract MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType);

        /// <summary>
        /// The view type's own presentation attribute, else a default one.
        /// </summary>
        public virtual MvxBasePresentationAttribute GetPresentationAttribute(MvxViewModelRequest request)
        {
            var viewType = ViewsContainer.GetViewType(request.ViewModelType);
            var attribute = viewType.GetCustomAttribute<MvxBasePresentationAttribute>(true)
                            ?? CreatePresentationAttribute(request.ViewModelType, viewType);
            attribute.ViewType ??= viewType;
            attribute.ViewModelType ??= request.ViewModelType;
            return attribute;
        }

        public virtual Task<bool> Show(MvxViewModelRequest request)
        {
            var attribute = GetPresentationAttribute(request);
            var action = GetPresentationAttributeAction(attribute);
            return action.ShowAction(attribute.ViewType, attribute, request);
        }

        public virtual Task<bool> Close(IMvxViewModel viewModel)
        {
            var attribute = GetPresentationAttribute(new MvxViewModelInstanceRequest(viewModel));
            var action = GetPresentationAttributeAction(attribute);
            return action.CloseAction(viewModel, attribute);
        }

        public virtual async Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            for (var type = hint.GetType(); type != null && type != typeof(object); type = type.BaseType)
            {
                if (_hintHandlers.TryGetValue(type, out var handler))
                {
                    return await handler(hint);
                }
            }

            if (hint is MvxClosePresentationHint close)
            {
                return await Close(close.ViewModelToClose);
            }

            return false;
        }

        /// <summary>
        /// The actions registered for the attribute's type or its nearest registered base type.
        /// </summary>
        protected MvxPresentationAttributeAction GetPresentationAttributeAction(IMvxPresentationAttribute attribute)
        {
            for (var type = attribute.GetType(); type != null; type = type.BaseType)
            {
                if (AttributeTypesToActionsDictionary.TryGetValue(type, out var action))
                {
                    return action;
                }
            }

            throw new KeyNotFoundException("No presentation action registered for " + attribute.GetType().Name);
        }
    }
}

namespace MvvmCross.Presenters.Attributes
{
    public interface IMvxPresentationAttribute
    {
        Type ViewType { get; set; }
        Type ViewModelType { get; set; }
    }

    /// <summary>
    /// Base of the attributes that tell the presenter how a view is shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public abstract class MvxBasePresentationAttribute : Attribute, IMvxPresentationAttribute
    {
        public Type ViewType { get; set; }
        public Type ViewModelType { get; set; }
    }
}

namespace MvvmCross
{
    using MvvmCross.Presenters;

    public static class MvxPresentationAttributeActionExtensions
    {
        /// <summary>
        /// Registers the show and close actions for attributes of type TAttribute (and of its
        /// subclasses that have no registration of their own).
        /// </summary>
        public static void Register<TAttribute>(this IDictionary<Type, MvxPresentationAttributeAction> dictionary,
            Func<Type, TAttribute, MvxViewModelRequest, Task<bool>> showAction,
            Func<IMvxViewModel, TAttribute, Task<bool>> closeAction)
            where TAttribute : class, IMvxPresentationAttribute
        {
            dictionary[typeof(TAttribute)] = new MvxPresentationAttributeAction
            {
                ShowAction = (viewType, attribute, request) => showAction(viewType, (TAttribute)attribute, request),
                CloseAction = (viewModel, attribute) => closeAction(viewModel, (TAttribute)attribute)
            };
        }
    }
}
