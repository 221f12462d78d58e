/*
 * Shows the information screen as a vertical list through a settings definition adapter bound to
 * the view model's Sections. A loading frame is visible while TaskNotifier.IsNotCompleted is true.
 * It follows the same steps as the email address list and differs only in the adapter type and the
 * view model.
 */
using Zenriria.Core.ViewModels.Settings;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Presenters.Attributes;
using MvvmCross.DroidX.RecyclerView;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Adapters.DefinitionAdapters.Settings;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.TextField;
using Android.Widget;
using Android.Views;
using Android.OS;
using Android.Text;
using Java.Lang;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Helpers;

namespace Shared.Droid.Views.Fragments.Settings
{
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container")]
    public class InformationFragment : BaseFragment<InformationViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var loadingIndicator = view.FindViewById<FrameLayout>(Resource.Id.LoadingIndicator);
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));

            // Uses a settings definition adapter rather than the email one. The cast requires the
            // binding context to be an Android binding context.
            var adapter = new SettingsMvxDefinitionAdapter((IMvxAndroidBindingContext)BindingContext);
            recyclerView.SetAdapter(adapter);

            var bindingSet = this.CreateBindingSet<InformationFragment, InformationViewModel>();
            bindingSet.Bind(adapter).For(x => x.Sections).To(vm => vm.Sections);
            // True maps to Visible and false to Gone, so the frame leaves the layout once
            // IsNotCompleted turns false.
            bindingSet.Bind(loadingIndicator).For(x => x.Visibility).To(vm => vm.TaskNotifier.IsNotCompleted).WithConversion<MvxVisibilityValueConverter>();
            bindingSet.Apply();
        }
    }
}
