/*
 * Shows one wizard step for a location-availability view model: a step indicator bar, a vertical
 * list of detail sections and two bottom buttons. The base fragment inflates LayoutResource.
 * OnViewCreated then finds the views, attaches a layout manager and adapter to the list, and wires
 * everything to the view model in a single MvvmCross binding set. Subclasses only choose the
 * concrete view model type.
 */
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Adapters.DefinitionAdapters.EventDetail;
using MvvmCross.ViewModels;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;
using System;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Converters.WizardButton;
using Zenriria.Core.ViewModels.Event.Actions.Availability;

namespace Shared.Droid.Views.Fragments.Event.Actions.Availability
{

    /// <summary>
    /// The constraint lets the binding expressions below reach the step, section and button members
    /// of SetLocationAvailabilityViewModel for any subclass's view model.
    /// </summary>
    public abstract class AbstractSetLocationAvailabilityFragment<TViewModel> : 
                                                BaseFragment<TViewModel>
        where TViewModel : SetLocationAvailabilityViewModel
    {
        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview_bottombuttons;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var indicatorBar = view.FindViewById<EventStepIndicatorBar>(Resource.Id.IndicatorBar);
            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);
            // A RecyclerView lays out no items without a layout manager; this one stacks them top
            // to bottom, not reversed.
            recyclerView.SetLayoutManager(new LinearLayoutManager(this.Context, LinearLayoutManager.Vertical, false));

            var leftButton = view.FindViewById<StyledButton>(Resource.Id.LeftButton);
            var rightButton = view.FindViewById<StyledButton>(Resource.Id.RightButton);

            // The adapter gets the fragment's own binding context, so item views bind within the
            // same context; the cast expects that context to be the Android binding type.
            var eventDetailAdapter = new EventDetailDefinitionAdapter((IMvxAndroidBindingContext)this.BindingContext);
            recyclerView.SetAdapter(eventDetailAdapter);

            var set = this.CreateBindingSet<AbstractSetLocationAvailabilityFragment<TViewModel>, TViewModel>();

            set.Bind(indicatorBar).For(x => x.Max).To(vm => vm.TotalStepNumber);
            set.Bind(indicatorBar).For(x => x.Progress).To(vm => vm.CurrentStepNumber);
            set.Bind(indicatorBar).For(x => x.StepAction).To(vm => vm.StepAction);
            // The inverted converter turns ProgressBarHidden true into a hidden bar and false into
            // a visible one.
            set.Bind(indicatorBar).For(x => x.Visibility).To(vm => vm.ProgressBarHidden).WithConversion(new MvxInvertedVisibilityValueConverter());

            set.Bind(eventDetailAdapter).For(x => x.Sections).To(vm => vm.Sections);

            // Text and style both come from the same button-type value; the WizardButton parameter
            // tells the title converter which side's title is wanted.
            set.Bind(leftButton).For(x => x.Text).To(vm => vm.LeftButtonType).WithConversion<WizardButtonTitleConverter>(WizardButton.Left);
            set.Bind(leftButton).For(x => x.ButtonType).To(vm => vm.LeftButtonType).WithConversion<WizardButtonTypeConverter>();
            set.Bind(leftButton).BindClick().To(vm => vm.LeftCommand);
            set.Bind(leftButton).For(x => x.IsEnabled).To(vm => vm.LeftButtonEnabled);

            set.Bind(rightButton).For(x => x.Text).To(vm => vm.RightButtonType).WithConversion<WizardButtonTitleConverter>(WizardButton.Right);
            set.Bind(rightButton).For(x => x.ButtonType).To(vm => vm.RightButtonType).WithConversion<WizardButtonTypeConverter>();
            set.Bind(rightButton).BindClick().To(vm => vm.RightCommand);
            set.Bind(rightButton).For(x => x.IsEnabled).To(vm => vm.RightButtonEnabled);

            // None of the bindings declared above take effect until Apply is called.
            set.Apply();
        }
    }
}
