// Stands in for MvvmCross.Platforms.Android.Views.Fragments (MvxFragment, MvxFragment<T>, IMvxFragmentView) and the fragment cache helper.
using System;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// Empty in this stub, so it adds nothing to IMvxAndroidView; the MvvmCross interface also
    /// declares a UniqueImmutableCacheTag string, which fragment caching uses.
    /// </summary>
    public interface IMvxFragmentView : IMvxAndroidView
    {
    }
}

namespace MvvmCross.Platforms.Android.Views.Fragments
{

    /// <summary>
    /// Binding context of a fragment: its Android context is the fragment's activity once attached.
    /// </summary>
    public class MvxFragmentBindingContext : MvxAndroidBindingContext
    {
        private readonly Fragment _fragment;

        public MvxFragmentBindingContext(Fragment fragment)
            : base(null, new MvvmCross.Platforms.Android.Views.MvxContextLayoutInflaterHolder(() => fragment.Activity ?? fragment.Context))
        {
            _fragment = fragment;
        }

        public override Context Context => (Context)_fragment.Activity ?? _fragment.Context;
    }

    /// <summary>
    /// Fragment bound to a view model (given by the presenter or the app, else restored from its
    /// arguments, else loaded for its view model type). Bindings are cleared with its view.
    /// </summary>
    public class MvxFragment : Fragment, IMvxFragmentView
    {
        public MvxFragment()
        {
            BindingContext = new MvxFragmentBindingContext(this);
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public virtual IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            if (ViewModel == null)
            {
                ViewModel = MvxAndroidViewPresenter.LoadViewModelFor(this, Arguments);
            }

            ViewModel?.ViewCreated();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel?.ViewAppeared();
        }

        public override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        public override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        public override void OnDestroyView()
        {
            BindingContext?.ClearAllBindings();
            base.OnDestroyView();
        }

        public override void OnDestroy()
        {
            ViewModel?.ViewDestroy(IsRemoving || (Activity?.IsFinishing ?? true));
            base.OnDestroy();
        }
    }

    public class MvxFragment<TViewModel> : MvxFragment, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        public MvxFragment()
        {
        }

        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    public static class MvxFragmentExtensions
    {
        /// <summary>
        /// Whether the fragment type is presented as a cacheable fragment in an activity of the
        /// given type (or in any activity, when its presentation names no host).
        /// </summary>
        public static bool IsFragmentCacheable(this Type fragmentType, Type fragmentActivityParentType)
        {
            var attributes = fragmentType.GetCustomAttributes<MvxFragmentPresentationAttribute>(true).Where(a => a.IsCacheableFragment).ToList();
            if (attributes.Count == 0)
            {
                return false;
            }

            var views = Mvx.IoCProvider.TryResolve<IMvxViewsContainer>(out var container) ? container : null;
            return attributes.Any(a => a.ActivityHostViewModelType == null
                                       || views == null
                                       || views.TryGetViewType(a.ActivityHostViewModelType, out var host) && host.IsAssignableFrom(fragmentActivityParentType));
        }
    }
}
