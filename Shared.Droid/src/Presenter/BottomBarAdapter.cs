/*
 * Feeds a bottom-bar pager with MvvmCross fragments and describes its tabs. BottomBarTabInfo holds
 * one tab's fragment type, its view model type or instance, and optional navigation parameters.
 * BottomBarAdapter turns each entry, by position, into a fragment made through the fragment
 * manager's factory. Unless that fragment type counts as cacheable for the current top activity,
 * the adapter also gives it a view model: the one stored in the tab info, or a new one loaded from
 * the view model type and parameters. BottomBarPresentationAttribute carries a tab's title key,
 * icon id and bottom bar container id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using Zenriria.Core.Extensions;
using Zenriria.Core.ViewModels;
using MvvmCross;
using MvvmCross.Core;
using MvvmCross.Platforms.Android;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;
using Platform = Xamarin.Essentials.Platform;

namespace Shared.Droid.Presenter
{
    /// <summary>
    /// Pager positions map one to one onto FragmentsInfo, so the order of that list is the tab
    /// order.
    /// </summary>
    public class BottomBarAdapter : FragmentStatePagerAdapter
    {
        private readonly FragmentManager _fragmentManager;
        /// <summary>
        /// Public and settable; Count and GetItem read this list on each call rather than keeping a
        /// copy of it.
        /// </summary>
        public List<BottomBarTabInfo> FragmentsInfo { get; set; }

        /// <summary>
        /// BehaviorResumeOnlyCurrentFragment lets only the visible tab's fragment reach the resumed
        /// state, while the others stay started.
        /// </summary>
        public BottomBarAdapter(FragmentManager fragmentManager, List<BottomBarTabInfo> fragmentsInfo) : base(fragmentManager,
            FragmentStatePagerAdapter.BehaviorResumeOnlyCurrentFragment)
        {
            _fragmentManager = fragmentManager;
            FragmentsInfo = fragmentsInfo;
        }

        public override int Count
        {
            get { return FragmentsInfo.Count; }
        }

        public override Fragment GetItem(int position)
        {
            var info = FragmentsInfo.ElementAt(position);
            var clazz = Java.Lang.Class.FromType(info.FragmentType);
            // The fragment is built from the Java class name of FragmentType through the manager's
            // FragmentFactory rather than by calling a C# constructor.
            var fragment = _fragmentManager.FragmentFactory.Instantiate(clazz.ClassLoader, clazz.Name);

            // Fragments that are not MvvmCross fragment views get no view model and are returned
            // as created.
            if (!(fragment is IMvxFragmentView view))
            {
                return fragment;
            }

            // When the fragment type counts as cacheable for the type of the current top activity,
            // no view model is assigned here and the fragment is returned without one.
            if (view.GetType().IsFragmentCacheable(Mvx.IoCProvider.Resolve<IMvxAndroidCurrentTopActivity>().Activity.GetType()))
            {
                return fragment;
            }

            // A view model given when the tab was built is reused for every fragment made for this
            // position. Otherwise CreateViewModel loads a new instance on each call, so a fragment
            // the pager creates again gets a fresh view model.
            var viewModel = info.ViewModel ?? CreateViewModel(position);

            view.ViewModel = viewModel;

            return fragment;
        }

        /// <summary>
        /// Gives the Java class name of a fragment type, the same name GetItem passes to the
        /// fragment factory.
        /// </summary>
        protected static string FragmentJavaName(Type fragmentType)
        {
            return Java.Lang.Class.FromType(fragmentType).Name;
        }

        /// <summary>
        /// Builds a navigation request for the tab's ViewModelType and loads it through the
        /// registered IMvxViewModelLoader, with no saved state and no navigation arguments.
        /// </summary>
        private IMvxViewModel CreateViewModel(int position)
        {
            var info = FragmentsInfo.ElementAt(position);

            MvxBundle bundle = null;
            // Parameters are flattened into a property dictionary to form the bundle; without a
            // parameter object the request carries a null bundle.
            if (info.ParameterValuesObject != null)
            {
                bundle = new MvxBundle(info.ParameterValuesObject.ToSimplePropertyDictionary());
            }

            var request = new MvxViewModelRequest(info.ViewModelType, bundle, null);

            var viewModelLoader = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>();
            return viewModelLoader.LoadViewModel(request, null, null);
        }
    }

    /// <summary>
    /// Marks a view as a bottom bar tab. Besides the base fragment presentation settings, it holds
    /// the tab's title key, icon resource id and the id of the bottom bar content container.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class BottomBarPresentationAttribute : MvxFragmentPresentationAttribute
    {
        public int BottomBarResourceId { get; set; }
        public string TitleKey { get; set; }
        public string Title { get; set; }
        public int IconResourceId { get; set; }

        public BottomBarPresentationAttribute()
        {
        }

        /// <summary>
        /// Looks up the icon and the bottom bar container by resource name in the app's own
        /// package, using the drawable and id resource types. Android's GetIdentifier yields 0 for
        /// a name it cannot find, so the matching property is then 0.
        /// </summary>
        public BottomBarPresentationAttribute(string titleKey,
            string iconResourceName = "0",
            Type activityHostViewModelType = null,
            string bottomBarContentResourceName = "0",
            string fragmentContentResourceName = "16908290",
            bool addToBackStack = false,
            string enterAnimation = null,
            string exitAnimation = null,
            string popEnterAnimation = null,
            string popExitAnimation = null,
            string transitionStyle = null,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false
        )
            : base(activityHostViewModelType, fragmentContentResourceName, addToBackStack, enterAnimation, exitAnimation, popEnterAnimation, popExitAnimation, transitionStyle, fragmentHostViewType, isCacheableFragment)
        {
            TitleKey = titleKey;
            // Title starts equal to the raw key and is not localized here, unlike
            // BottomBarTabInfo.Title.
            Title = titleKey;
            IconResourceId =
                Android.App.Application.Context.Resources.GetIdentifier(iconResourceName, "drawable",
                    Android.App.Application.Context.PackageName);
            BottomBarResourceId =
                Android.App.Application.Context.Resources.GetIdentifier(bottomBarContentResourceName, "id",
                    Android.App.Application.Context.PackageName);
        }

        /// <summary>
        /// Takes resource ids directly, so no lookup by name happens. The animation and transition
        /// defaults are passed on to the base attribute unchanged.
        /// </summary>
        public BottomBarPresentationAttribute(string titleKey,
            int iconResourceId = 0,
            Type activityHostViewModelType = null,
            int bottomBarContentId = 0,
            int fragmentContentId = Android.Resource.Id.Content,
            bool addToBackStack = false,
            int enterAnimation = Int32.MinValue,
            int exitAnimation = Int32.MinValue,
            int popEnterAnimation = Int32.MinValue,
            int popExitAnimation = Int32.MinValue,
            int transitionStyle = Int32.MinValue,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false
        )
            : base(activityHostViewModelType, fragmentContentId, addToBackStack, enterAnimation, exitAnimation, popEnterAnimation, popExitAnimation, transitionStyle, fragmentHostViewType, isCacheableFragment)
        {
            TitleKey = titleKey;
            Title = titleKey;
            IconResourceId = iconResourceId;
            BottomBarResourceId = bottomBarContentId;
        }

        /// <summary>
        /// Leaves TitleKey, Title and both ids at their defaults (null and 0), to be set through
        /// named property assignments on the attribute.
        /// </summary>
        public BottomBarPresentationAttribute(Type activityHostViewModelType = null,
            string fragmentContentResourceName = null,
            bool addToBackStack = false,
            string enterAnimation = null,
            string exitAnimation = null,
            string popEnterAnimation = null,
            string popExitAnimation = null,
            string transitionStyle = null,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false)
            : base(activityHostViewModelType, fragmentContentResourceName, addToBackStack, enterAnimation,
                exitAnimation, popEnterAnimation, popExitAnimation, transitionStyle, fragmentHostViewType, isCacheableFragment)
        {
        }
    }

    /// <summary>
    /// Describes one tab: either a view model type to load on demand or a ready view model
    /// instance, plus optional navigation parameters.
    /// </summary>
    public class BottomBarTabInfo
    {
        public int IconResourceId { get; set; }

        public Type FragmentType { get; }

        public object ParameterValuesObject { get; }

        public string Tag { get; }

        public string Title { get; }

        public Type ViewModelType { get; }

        public IMvxViewModel ViewModel { get; }

        public BottomBarTabInfo(string title, int iconResourceId, Type fragmentType, Type viewModelType,
            object parameterValuesObject = null)
            : this(title, iconResourceId, null, fragmentType, viewModelType, parameterValuesObject)
        {
        }

        public BottomBarTabInfo(string title, int iconResourceId, string tag, Type fragmentType, Type viewModelType,
            object parameterValuesObject = null)
        {
            // Title is localized, but Tag falls back to the raw title. For example, title "Agenda"
            // with a null tag gives Tag "Agenda" and Title "Agenda".Localize().
            Title = title.Localize();
            IconResourceId = iconResourceId;
            Tag = tag ?? title;
            FragmentType = fragmentType;
            ViewModelType = viewModelType;
            ParameterValuesObject = parameterValuesObject;
        }

        /// <summary>
        /// ViewModelType is taken from the runtime type of the given instance, so that instance
        /// cannot be null. ViewModel is set after the chained constructor has run.
        /// </summary>
        public BottomBarTabInfo(string title, int iconResourceId, Type fragmentType, IMvxViewModel viewModel,
            object parameterValuesObject = null)
            : this(title, iconResourceId, null, fragmentType, viewModel.GetType(), parameterValuesObject)
        {
            ViewModel = viewModel;
        }

        public BottomBarTabInfo(string title, int iconResourceId, string tag, Type fragmentType, IMvxViewModel viewModel,
            object parameterValuesObject = null)
            : this(title, iconResourceId, tag, fragmentType, viewModel.GetType(), parameterValuesObject)
        {
            ViewModel = viewModel;
        }
    }
}
