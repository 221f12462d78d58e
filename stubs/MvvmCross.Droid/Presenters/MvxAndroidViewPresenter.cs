// Stands in for MvvmCross.Platforms.Android.Presenters: the Android presenter (activities, fragments in host activities, back stack).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Platforms.Android.Views.Fragments;
using MvvmCross.Presenters;
using MvvmCross.Presenters.Attributes;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
        /// <summary>
        /// Called by MvxActivity.OnStart: shows fragments that waited for this host activity.
        /// </summary>
        void OnActivityStarted(Activity activity);
    }

    /// <summary>
    /// Shows activities (through an intent that carries the view model's key) and fragments (in
    /// the container of their host activity's SupportFragmentManager, starting the host activity
    /// first when another one is on top). Close finishes the activity or pops / removes the
    /// fragment. Subclasses add attribute types in RegisterAttributeTypes and may override
    /// ShowFragment, ShowActivity, CloseFragment and CloseActivity.
    /// </summary>
    public class MvxAndroidViewPresenter : MvxAttributeViewPresenter, IMvxAndroidViewPresenter
    {
        public const string ViewModelKeyExtra = "MvxViewModelKey";

        private static readonly Dictionary<string, IMvxViewModel> _viewModelCache = new Dictionary<string, IMvxViewModel>();
        private readonly List<(Type HostViewType, Type FragmentViewType, MvxFragmentPresentationAttribute Attribute, MvxViewModelRequest Request)> _pending
            = new List<(Type, Type, MvxFragmentPresentationAttribute, MvxViewModelRequest)>();

        public MvxAndroidViewPresenter()
        {
        }

        public MvxAndroidViewPresenter(IEnumerable<System.Reflection.Assembly> androidViewAssemblies)
        {
        }

        /// <summary>
        /// The activity on top.
        /// </summary>
        protected virtual Activity CurrentActivity => Mvx.IoCProvider.TryResolve<IMvxAndroidCurrentTopActivity>(out var top) ? top.Activity : null;

        protected virtual FragmentManager CurrentFragmentManager => (CurrentActivity as FragmentActivity)?.SupportFragmentManager;

        public override void RegisterAttributeTypes()
        {
            AttributeTypesToActionsDictionary.Register<MvxActivityPresentationAttribute>(
                (viewType, attribute, request) => ShowActivity(viewType, attribute, request),
                (viewModel, attribute) => CloseActivity(viewModel, attribute));
            AttributeTypesToActionsDictionary.Register<MvxFragmentPresentationAttribute>(
                (viewType, attribute, request) => ShowFragment(viewType, attribute, request),
                (viewModel, attribute) => CloseFragment(viewModel, attribute));
        }

        /// <summary>
        /// Without an attribute, activities are activities and fragments go in the content view
        /// of the current activity.
        /// </summary>
        public override MvxBasePresentationAttribute CreatePresentationAttribute(Type viewModelType, Type viewType)
        {
            if (typeof(Fragment).IsAssignableFrom(viewType))
            {
                return new MvxFragmentPresentationAttribute { ViewType = viewType, ViewModelType = viewModelType };
            }

            return new MvxActivityPresentationAttribute { ViewType = viewType, ViewModelType = viewModelType };
        }

        protected virtual Task<bool> ShowActivity(Type viewType, MvxActivityPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var context = (Context)CurrentActivity ?? global::Android.App.Application.Context;
            var intent = CreateIntentForRequest(context, viewType, request);
            if (attribute.Extras != null)
            {
                intent.PutExtras(attribute.Extras);
            }

            if (!(context is Activity))
            {
                intent.AddFlags(ActivityFlags.NewTask);
            }

            context.StartActivity(intent);
            return Task.FromResult(true);
        }

        /// <summary>
        /// An intent for the activity; the view model (from an instance request) is kept under a
        /// key that the intent carries, so the activity picks up that very instance.
        /// </summary>
        protected virtual Intent CreateIntentForRequest(Context context, Type viewType, MvxViewModelRequest request)
        {
            var intent = new Intent(context, viewType);
            var viewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance;
            if (viewModel != null)
            {
                intent.PutExtra(ViewModelKeyExtra, Cache(viewModel));
            }

            return intent;
        }

        protected virtual Task<bool> CloseActivity(IMvxViewModel viewModel, MvxActivityPresentationAttribute attribute)
        {
            var activity = MvvmCross.Platforms.Android.MvxAndroidCurrentTopActivity.Activities
                .LastOrDefault(a => a is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
            if (activity == null)
            {
                return Task.FromResult(false);
            }

            activity.Finish();
            return Task.FromResult(true);
        }

        /// <summary>
        /// Shows the fragment in its host activity, starting that activity first when needed.
        /// </summary>
        protected virtual Task<bool> ShowFragment(Type viewType, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var hostViewType = HostViewType(attribute);
            var current = CurrentActivity;
            if (hostViewType != null && (current == null || !hostViewType.IsInstanceOfType(current) || current.IsFinishing))
            {
                _pending.Add((hostViewType, viewType, attribute, request));
                ShowHostActivity(attribute, hostViewType);
                return Task.FromResult(true);
            }

            if (!(current is FragmentActivity fragmentActivity))
            {
                throw new InvalidOperationException("No activity to show " + viewType.Name + " in");
            }

            ShowFragmentInActivity(fragmentActivity, viewType, attribute, request);
            return Task.FromResult(true);
        }

        /// <summary>
        /// Starts the activity of the attribute's host view model, with a fresh view model.
        /// </summary>
        protected virtual void ShowHostActivity(MvxFragmentPresentationAttribute attribute, Type hostViewType)
        {
            var loader = Mvx.IoCProvider.Resolve<IMvxViewModelLoader>();
            var hostViewModel = loader.LoadViewModel(new MvxViewModelRequest(attribute.ActivityHostViewModelType), null);
            var request = new MvxViewModelInstanceRequest(hostViewModel);
            var activityAttribute = GetPresentationAttribute(request) as MvxActivityPresentationAttribute
                                    ?? new MvxActivityPresentationAttribute { ViewType = hostViewType, ViewModelType = attribute.ActivityHostViewModelType };
            ShowActivity(hostViewType, activityAttribute, request);
        }

        public virtual void OnActivityStarted(Activity activity)
        {
            var ready = _pending.Where(p => p.HostViewType.IsInstanceOfType(activity)).ToList();
            if (ready.Count == 0 || !(activity is FragmentActivity fragmentActivity))
            {
                return;
            }

            foreach (var item in ready)
            {
                _pending.Remove(item);
                ShowFragmentInActivity(fragmentActivity, item.FragmentViewType, item.Attribute, item.Request);
            }
        }

        /// <summary>
        /// Pops the back stack as the attribute asks, then adds or replaces the fragment (reusing a
        /// cacheable one with the same tag) in the container.
        /// </summary>
        protected virtual void ShowFragmentInActivity(FragmentActivity activity, Type viewType, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var fragmentManager = activity.SupportFragmentManager;
            var tag = attribute.Tag ?? viewType.FullName;
            PopBackStack(fragmentManager, attribute);

            Fragment fragment = null;
            if (attribute.IsCacheableFragment)
            {
                fragment = fragmentManager.FindFragmentByTag(tag);
            }

            fragment ??= CreateFragment(viewType, request);
            if (fragment is IMvxFragmentView view)
            {
                var viewModel = (request as MvxViewModelInstanceRequest)?.ViewModelInstance;
                if (viewModel != null)
                {
                    view.ViewModel = viewModel;
                    var arguments = fragment.Arguments ?? new Bundle();
                    arguments.PutString(ViewModelKeyExtra, Cache(viewModel));
                    if (fragment.Arguments == null)
                    {
                        fragment.Arguments = arguments;
                    }
                }
            }

            var transaction = fragmentManager.BeginTransaction();
            OnBeforeFragmentChanging(transaction, fragment, attribute, request);
            if (attribute.AddToBackStack && !(attribute.IsCacheableFragment && attribute.IgnoreAddToBackStackForCacheableFragment))
            {
                transaction.AddToBackStack(tag);
            }

            transaction.Replace(attribute.FragmentContentId, fragment, tag);
            transaction.Commit();
            fragmentManager.ExecutePendingTransactions();
        }

        protected virtual void OnBeforeFragmentChanging(FragmentTransaction transaction, Fragment fragment, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
        }

        protected virtual Fragment CreateFragment(Type viewType, MvxViewModelRequest request)
        {
            return (Fragment)Activator.CreateInstance(viewType);
        }

        protected virtual void PopBackStack(FragmentManager fragmentManager, MvxFragmentPresentationAttribute attribute)
        {
            switch (attribute.PopBackStackImmediateFlag)
            {
                case MvxPopBackStack.Inclusive:
                    fragmentManager.PopBackStackImmediate(string.IsNullOrEmpty(attribute.PopBackStackImmediateName) ? null : attribute.PopBackStackImmediateName, FragmentManager.PopBackStackInclusive);
                    break;
                case MvxPopBackStack.ToIt_SkipFirstViewModel:
                    while (fragmentManager.BackStackEntryCount > 1)
                    {
                        if (!fragmentManager.PopBackStackImmediate())
                        {
                            break;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Pops the fragment's back-stack entry (and those above it), or removes it when it is not
        /// on the back stack; an activity left with no fragment and an empty back stack finishes.
        /// </summary>
        protected virtual Task<bool> CloseFragment(IMvxViewModel viewModel, MvxFragmentPresentationAttribute attribute)
        {
            foreach (var activity in MvvmCross.Platforms.Android.MvxAndroidCurrentTopActivity.Activities.Reverse().OfType<FragmentActivity>())
            {
                var fragmentManager = activity.SupportFragmentManager;
                var fragment = fragmentManager.Fragments.FirstOrDefault(f => f is IMvxView view && ReferenceEquals(view.ViewModel, viewModel));
                if (fragment == null)
                {
                    continue;
                }

                var tag = fragment.Tag;
                var onBackStack = Enumerable.Range(0, fragmentManager.BackStackEntryCount).Any(i => fragmentManager.GetBackStackEntryAt(i).Name == tag);
                if (onBackStack)
                {
                    fragmentManager.PopBackStackImmediate(tag, FragmentManager.PopBackStackInclusive);
                }
                else
                {
                    fragmentManager.BeginTransaction().Remove(fragment).Commit();
                    fragmentManager.ExecutePendingTransactions();
                }

                if (fragmentManager.BackStackEntryCount == 0 && !fragmentManager.Fragments.Any(f => f.IsAdded && f.Id == attribute.FragmentContentId))
                {
                    activity.Finish();
                }

                return Task.FromResult(true);
            }

            return Task.FromResult(false);
        }

        public override async Task<bool> ChangePresentation(MvxPresentationHint hint)
        {
            if (hint is MvxPopToRootPresentationHint)
            {
                var fragmentManager = CurrentFragmentManager;
                if (fragmentManager == null)
                {
                    return false;
                }

                fragmentManager.PopBackStackImmediate(null, FragmentManager.PopBackStackInclusive);
                return true;
            }

            return await base.ChangePresentation(hint);
        }

        protected Type HostViewType(MvxFragmentPresentationAttribute attribute)
        {
            if (attribute.ActivityHostViewModelType == null)
            {
                return null;
            }

            return ViewsContainer.TryGetViewType(attribute.ActivityHostViewModelType, out var hostViewType) ? hostViewType : null;
        }

        /// <summary>
        /// Keeps a view model for the activity or fragment that is about to show it.
        /// </summary>
        public static string Cache(IMvxViewModel viewModel)
        {
            var key = Guid.NewGuid().ToString("N");
            lock (_viewModelCache)
            {
                _viewModelCache[key] = viewModel;
            }

            return key;
        }

        /// <summary>
        /// The view model cached for the key (it stays cached, so a recreated view finds it again).
        /// </summary>
        public static IMvxViewModel FromCache(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return null;
            }

            lock (_viewModelCache)
            {
                return _viewModelCache.TryGetValue(key, out var viewModel) ? viewModel : null;
            }
        }

        /// <summary>
        /// The view model of a view created without one: the cached one its intent or arguments
        /// name, else a new one of the view's view model type (none for a plain IMvxViewModel view).
        /// </summary>
        public static IMvxViewModel LoadViewModelFor(IMvxView view, Intent intent)
        {
            var cached = FromCache(intent?.GetStringExtra(ViewModelKeyExtra));
            return cached ?? LoadNew(view);
        }

        public static IMvxViewModel LoadViewModelFor(IMvxView view, Bundle arguments)
        {
            var cached = FromCache(arguments?.GetString(ViewModelKeyExtra));
            return cached ?? LoadNew(view);
        }

        private static IMvxViewModel LoadNew(IMvxView view)
        {
            var viewModelType = MvxViewsContainer.FindViewModelType(view.GetType());
            if (viewModelType == null || viewModelType.IsAbstract || viewModelType.IsInterface)
            {
                return null;
            }

            return Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(new MvxViewModelRequest(viewModelType), null);
        }
    }
}
