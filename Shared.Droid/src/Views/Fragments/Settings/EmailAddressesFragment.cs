/*
 * Lists email address sections in a vertical recycler view, fed by an email definition adapter
 * bound to the view model's Sections. A loading frame stays visible while
 * TaskNotifier.IsNotCompleted is true. Unlike the edit screen, this fragment is presented without
 * being added to the back stack.
 */
using Zenriria.Core.ViewModels.Settings.EmailAddresses;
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
    public class EmailAddressesFragment : BaseFragment<EmailAddressesViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var loadingIndicator = view.FindViewById<FrameLayout>(Resource.Id.LoadingIndicator);
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));

            // Uses the same adapter type as the edit screen. The cast assumes the binding context
            // is an Android binding context and throws otherwise.
            var adapter = new EmailMvxDefinitionAdapter((IMvxAndroidBindingContext)BindingContext);
            recyclerView.SetAdapter(adapter);

            var bindingSet = this.CreateBindingSet<EmailAddressesFragment, EmailAddressesViewModel>();
            bindingSet.Bind(adapter).For(x => x.Sections).To(vm => vm.Sections);
            // MvxVisibilityValueConverter turns true into Visible and false into Gone. The frame
            // therefore drops out of the layout once IsNotCompleted becomes false, and it comes
            // back if IsNotCompleted turns true again.
            bindingSet.Bind(loadingIndicator).For(x => x.Visibility).To(vm => vm.TaskNotifier.IsNotCompleted).WithConversion<MvxVisibilityValueConverter>();
            bindingSet.Apply();
        }
    }
}
