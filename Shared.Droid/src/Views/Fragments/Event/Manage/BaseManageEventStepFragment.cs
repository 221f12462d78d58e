/*
 * Binds a wizard-style event step screen to its view model. OnViewCreated finds the step titles,
 * the step indicator bar, the pair of wizard buttons and a recycler of participant-notification
 * options in the inflated layout. It then declares all their bindings in one binding set that only
 * takes effect when applied at the end. Each wizard button takes both its label and its style from
 * a single button-type value through converters, and its click runs the matching left or right
 * command. A back press is routed to the left command.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Adapters.DefinitionAdapters;
using Shared.Droid.Converters.WizardButton;
using Shared.Droid.Views.Components;
using Zenriria.Core.ViewModels.Base;
using Zenriria.Core.ViewModels.Event.Manage;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    /// <summary>
    /// The constraint lets the binding set be typed against BaseManageEventStepViewModel, so every
    /// subclass shares these bindings to its common step properties.
    /// </summary>
    public abstract class BaseManageEventStepFragment<TViewModel> : BaseFragment<TViewModel> where TViewModel : BaseManageEventStepViewModel
    {
        private View _bottomButtonContainer;
        private EventStepIndicatorBar indicatorBar;

        public override void OnViewCreated(View view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // This is the included layout that holds both wizard buttons, so hiding it hides the
            // pair together.
            _bottomButtonContainer = view.FindViewById(Resource.Id.include_buttons);

            var leftButton = view.FindViewById<StyledButton>(Resource.Id.LeftButton);
            var rightButton = view.FindViewById<StyledButton>(Resource.Id.RightButton);

            indicatorBar = view.FindViewById<EventStepIndicatorBar>(Resource.Id.IndicatorBar);

            var stepTitle = view.FindViewById<TextView>(Resource.Id.StepTitleTextView);
            var stepSubTitle = view.FindViewById<TextView>(Resource.Id.StepSubTitleTextView);

            var footerContainer = view.FindViewById<LinearLayout>(Resource.Id.EventFooterContainer);
            var optionsRecycler = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxButtonOptionsRecycler);
            // The adapter gets the fragment's binding context so item views can bind. If
            // BindingContext is not an IMvxAndroidBindingContext, the cast throws here.
            var buttonAdapter = new EventButtonOptionsDefinitionAdapter((IMvxAndroidBindingContext) BindingContext);
            optionsRecycler.Adapter = buttonAdapter;
            // Without a layout manager the recycler shows no items, so the options are laid out as
            // a plain vertical list.
            optionsRecycler.SetLayoutManager(new LinearLayoutManager(Context));

            var bindingSet = this.CreateBindingSet<BaseManageEventStepFragment<TViewModel>, BaseManageEventStepViewModel>();

            bindingSet.Bind(stepTitle).For(x => x.Text).To(vm => vm.StepTitleLabel);

            bindingSet.Bind(stepSubTitle).For(x => x.Text).To(vm => vm.StepSubTitleLabel);

            bindingSet.Bind(indicatorBar).For(x => x.Max).To(vm => vm.TotalStepNumber);

            bindingSet.Bind(indicatorBar).For(x => x.Progress).To(vm => vm.CurrentStepNumber);

            bindingSet.Bind(indicatorBar).For(x => x.StepAction).To(vm => vm.StepAction);

            // The inverted converter hides the bar when ProgressBarHidden is true and shows it
            // when it is false.
            bindingSet.Bind(indicatorBar).For(x => x.Visibility).To(vm => vm.ProgressBarHidden).WithConversion<MvxInvertedVisibilityValueConverter>();

            // Here the plain converter shows the buttons when ButtonsBottomVisible is true and
            // collapses them when it is false.
            bindingSet.Bind(_bottomButtonContainer).For(x => x.Visibility).To(vm => vm.ButtonsBottomVisible).WithConversion<MvxVisibilityValueConverter>();

            bindingSet.Bind(optionsRecycler).For(x => x.Visibility).To(vm => vm.ShowNotifyChangesToParticipants).WithConversion<MvxVisibilityValueConverter>();

            // The option items are bound on the adapter built above rather than on the recycler.
            bindingSet.Bind(buttonAdapter).For(x => x.Items).To(vm => vm.NotifyChangesToParticipantsItems);

            //Left Button
            bindingSet.Bind(leftButton)
                .For(x => x.Text)
                .To(vm => vm.LeftButtonType)
                .WithConversion<WizardButtonTitleConverter>();

            // The same LeftButtonType value drives the text binding above and this style binding,
            // so label and look stay in step.
            bindingSet.Bind(leftButton)
                .For(x => x.ButtonType)
                .To(vm => vm.LeftButtonType)
                .WithConversion<WizardButtonTypeConverter>();

            bindingSet.Bind(leftButton)
                .For(x => x.BindClick())
                .To(vm => vm.LeftCommand);

            //Right Button
            bindingSet.Bind(rightButton)
                .For(x => x.Text)
                .To(vm => vm.RightButtonType)
                .WithConversion<WizardButtonTitleConverter>();

            bindingSet.Bind(rightButton)
                .For(x => x.ButtonType)
                .To(vm => vm.RightButtonType)
                .WithConversion<WizardButtonTypeConverter>();

            bindingSet.Bind(rightButton)
                .For(x => x.BindClick())
                .To(vm => vm.RightCommand);

            // None of the bindings declared above update the views until Apply runs, so it must
            // come after the last Bind.
            bindingSet.Apply();
        }

        /// <summary>
        /// This is an empty hook that subclasses may override.
        /// </summary>
        protected virtual void ShowBottomButtons(bool show = true)
        {
        }

        public override bool OnBackPressed()
        {
            // If LeftCommand is null nothing runs, yet true is still returned, so the default back
            // handling never takes over.
            ViewModel.LeftCommand?.Execute();

            return true;
        }
    }
}
