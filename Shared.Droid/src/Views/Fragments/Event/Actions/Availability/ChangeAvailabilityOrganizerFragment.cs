/*
 * Shows the organizer's availability change as a single vertical list, filled from the view
 * model's Sections through a dedicated adapter. Unlike the wizard screens, its layout has no step
 * bar and no bottom buttons.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.ViewModels;
using Zenriria.Core.ViewModels.Event.Actions.Availability;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Adapters.DefinitionAdapters.EventDetail.Actions;
using Shared.Droid.Views.Activities.ActivityViewModels;

namespace Shared.Droid.Views.Fragments.Event.Actions.Availability
{

    /// <summary>
    /// MvvmCross places this fragment into the fragment_container view of the activity hosting
    /// ActionBarActivityViewModel.
    /// </summary>
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container")]
    public class ChangeAvailabilityOrganizerFragment : BaseFragment<SetAvailabilityOrganizerViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            recyclerView.SetLayoutManager(new LinearLayoutManager(this.Context, LinearLayoutManager.Vertical, false));

            // Sharing the fragment's binding context lets the adapter's item views bind within it.
            var adapter = new ChangeAvailabilityDefinitionAdapter((IMvxAndroidBindingContext)this.BindingContext);
            recyclerView.SetAdapter(adapter);

            var set = this.CreateBindingSet<ChangeAvailabilityOrganizerFragment, SetAvailabilityOrganizerViewModel>();

            // Sections is the only bound property, and it starts updating the adapter only once
            // Apply runs.
            set.Bind(adapter).For(x => x.Sections).To(vm => vm.Sections);

            set.Apply();
        }
    }
}
