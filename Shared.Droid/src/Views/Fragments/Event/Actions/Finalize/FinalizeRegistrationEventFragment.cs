/*
 * Shows the registration finalize step as a vertical list of definition sections above a
 * two-button wizard footer, all driven by MvvmCross bindings to
 * FinalizeRegistrationEventViewModel. In OnViewCreated, the views are looked up and the adapter is
 * attached to the list first; then one binding set links the buttons and the adapter to the view
 * model and is applied.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Zenriria.Core.ViewModels.Event.Actions.Finalize;
using Shared.Droid.Adapters.DefinitionAdapters.Finalize;
using Shared.Droid.Converters.WizardButton;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;
using AndroidX.RecyclerView.Widget;

namespace Shared.Droid.Views.Fragments.Event.Actions.Finalize
{
    /// <summary>
    /// Shown inside the fragment_container of the action-bar activity, and the transaction is not
    /// added to the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container", AddToBackStack = false)]
    public class FinalizeRegistrationEventFragment : BaseFragment<FinalizeRegistrationEventViewModel>
    {
        protected override int LayoutResource => Resource.Layout.fragment_finalize_event;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            var recyclerView = view.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.MvxRecyclerView);
            var leftButton = view.FindViewById<StyledButton>(Resource.Id.LeftButton);
            var rightButton = view.FindViewById<StyledButton>(Resource.Id.RightButton);
            // The adapter is given this fragment's binding context, cast to the Android
            // binding-context interface its constructor takes.
            var adapter = new FinalizeRegistrationEventDefinitionAdapter((IMvxAndroidBindingContext)BindingContext);

            recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            recyclerView.SetAdapter(adapter);

            var set = this.CreateBindingSet<FinalizeRegistrationEventFragment, FinalizeRegistrationEventViewModel>();
            // Each button's label and style both come from one view-model value, its button type,
            // passed through two different converters; click and enabled state are bound
            // separately.
            set.Bind(leftButton).For(x => x.Text).To(vm => vm.LeftButtonType).WithConversion<WizardButtonTitleConverter>();
            set.Bind(leftButton).For(x => x.ButtonType).To(vm => vm.LeftButtonType).WithConversion<WizardButtonTypeConverter>();
            set.Bind(leftButton).For(x => x.BindClick()).To(vm => vm.CancelCommand);
            set.Bind(leftButton).For(x => x.IsEnabled).To(vm => vm.LeftButtonEnabled);
            set.Bind(rightButton).For(x => x.Text).To(vm => vm.RightButtonType).WithConversion<WizardButtonTitleConverter>();
            set.Bind(rightButton).For(x => x.ButtonType).To(vm => vm.RightButtonType).WithConversion<WizardButtonTypeConverter>();
            set.Bind(rightButton).For(x => x.BindClick()).To(vm => vm.RightCommand);
            set.Bind(rightButton).For(x => x.IsEnabled).To(vm => vm.RightButtonEnabled);
            // The list gets its content only through this binding to the view model's Sections.
            set.Bind(adapter).For(x => x.Sections).To(vm => vm.Sections);
            // None of the bindings declared above take effect until Apply runs.
            set.Apply();
        }
    }
}
