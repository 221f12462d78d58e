/*
 * Shows the edit screen for an email address as a vertical list. The layout's recycler view gets
 * an email definition adapter, and the adapter's Sections are bound to the view model's Sections.
 * The fragment is added to the back stack, so Back returns to the fragment it replaced in
 * fragment_container.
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
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container", AddToBackStack = true)]
    public class EditEmailAddressFragment : BaseFragment<EditEmailAddressViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));

            // The adapter shares this fragment's binding context. The cast requires BindingContext
            // to be an Android binding context; any other kind throws InvalidCastException.
            var adapter = new EmailMvxDefinitionAdapter((IMvxAndroidBindingContext)BindingContext);
            recyclerView.SetAdapter(adapter);

            var bindingSet = this.CreateBindingSet<EditEmailAddressFragment, EditEmailAddressViewModel>();
            bindingSet.Bind(adapter).For(x => x.Sections).To(vm => vm.Sections);
            // None of the bindings declared above take effect until Apply runs.
            bindingSet.Apply();
        }
    }
}
