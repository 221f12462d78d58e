/*
 * Shows the language choices as a vertical list of sections taken from the view model, with a
 * loading overlay on top while its task has not finished. The adapter is bound to the sections and
 * the overlay's visibility to the task state, and neither binding is live until Apply.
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
    /// MvvmCross places this fragment in the fragment_container view of the activity whose view
    /// model is ActionBarActivityViewModel.
    /// </summary>
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container")]
    public class SelectLanguageFragment : BaseFragment<SelectLanguageViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var loadingIndicator = view.FindViewById<Android.Widget.FrameLayout>(Resource.Id.LoadingIndicator);
            var recyclerView = view.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            
            var adapter = new EmailMvxDefinitionAdapter((MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext)BindingContext);
            recyclerView.SetAdapter(adapter);
            var set = this.CreateBindingSet<SelectLanguageFragment, SelectLanguageViewModel>();
            set.Bind(adapter).For(x => x.Sections).To(vm => vm.Sections);
            // MvxVisibilityValueConverter turns true into Visible and false into Gone, so the
            // overlay disappears once the task completes.
            set.Bind(loadingIndicator).For(x => x.Visibility).To(vm => vm.TaskNotifier.IsNotCompleted).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>(null);
            set.Apply();
        }
    }
}
