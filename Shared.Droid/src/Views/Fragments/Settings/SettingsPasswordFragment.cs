/*
 * Lists the password settings as vertical sections supplied by the view model, and covers them
 * with a loading overlay while the view model's task is still running. Both bindings, sections
 * onto the adapter and task state onto the overlay, take effect only after Apply.
 */
using Android.OS;
using Shared.Droid.Adapters.DefinitionAdapters.Settings;
using Zenriria.Core.ViewModels.Settings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Views.Activities.ActivityViewModels;
using AndroidX.RecyclerView.Widget;
using Android.Views;


namespace Shared.Droid.Views.Fragments.Settings
{
    /// <summary>
    /// This fragment is hosted in the fragment_container view of the activity bound to
    /// ActionBarActivityViewModel.
    /// </summary>
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container")]
    public class SettingsPasswordFragment : BaseFragment<SettingsPasswordViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var loadingIndicator = view.FindViewById<Android.Widget.FrameLayout>(Resource.Id.LoadingIndicator);
            var recyclerView = view.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            
            // The adapter's constructor takes the Android-specific binding context, so
            // BindingContext is cast, and a context of another type makes the cast throw.
            var adapter = new PasswordMvxDefinitionAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);
            recyclerView.SetAdapter(adapter);
            var set = this.CreateBindingSet<SettingsPasswordFragment, SettingsPasswordViewModel>();
            set.Bind(adapter).For(x => x.Sections).To(vm => vm.Sections);
            // IsNotCompleted true shows the overlay and false hides it as Gone, so the overlay no
            // longer takes up layout space once loading ends.
            set.Bind(loadingIndicator).For(x => x.Visibility).To(vm => vm.TaskNotifier.IsNotCompleted).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>(null);
            set.Apply();
        }
    }
}
