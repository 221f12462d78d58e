/*
 * Shows one step of an availability wizard: a date title, a read-only calendar, yes/maybe/no
 * answer buttons, an optional remark field and left/right navigation buttons. All content and
 * actions come from MvvmCross bindings to a SetDateAvailabilityViewModel subclass, which are built
 * and applied once in OnViewCreated. The fragment itself only manages the remark field's keyboard
 * and focus, hiding the bottom buttons while the remark is being edited. The system back press is
 * routed to the view model's LeftCommand.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Google.Android.Material.TextField;
using Zenriria.Core.ViewModels.Event.Actions.Availability;
using MvvmCross.Binding.BindingContext;
using Shared.Droid.Converters.Date;
using Shared.Droid.Converters.WizardButton;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;
using Shared.Droid.Views.Components.Calendar;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;

namespace Shared.Droid.Views.Fragments.Event.Actions.Availability;

/**
 * Abstract fragment for date availability
 */
public abstract class AbstractSetDateAvailabilityFragment<TViewModel> : BaseFragment<TViewModel>, TextView.IOnEditorActionListener where TViewModel : SetDateAvailabilityViewModel
{
    /// <summary>
    /// Focus target used by ClearFocus so the remark field can give up focus without another input
    /// taking it.
    /// </summary>
    private View _dummyFocusView;
    /// <summary>
    /// Kept as a field because ClearFocus needs it after OnViewCreated has returned, to hide the
    /// keyboard it owns.
    /// </summary>
    private ClearableTextInputEditText _remarkTextView;
    
    protected override int LayoutResource => Resource.Layout.fragment_date_availability;
    
    /// <summary>
    /// Looks up every view from the layout, sets the behaviour that is not bound, then binds the
    /// rest to the view model.
    /// </summary>
    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
            
         var indicatorBar = view.FindViewById<EventStepIndicatorBar>(Resource.Id.IndicatorBar);
         var titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
         var bottomButtons = view.FindViewById<FrameLayout>(Resource.Id.BottomButtons);
         _dummyFocusView = view.FindViewById<View>(Resource.Id.DummyFocusView);
         var yesButton = view.FindViewById<StyledButton>(Resource.Id.YesButton);
         var maybeButton = view.FindViewById<StyledButton>(Resource.Id.MaybeButton);
         var noButton = view.FindViewById<StyledButton>(Resource.Id.NoButton);
         var remarkContainer = view.FindViewById<TextInputLayout>(Resource.Id.RemarkContainer);
         _remarkTextView = view.FindViewById<ClearableTextInputEditText>(Resource.Id.RemarkTextView);
         var leftButton = view.FindViewById<StyledButton>(Resource.Id.LeftButton);
         var rightButton = view.FindViewById<StyledButton>(Resource.Id.RightButton);
         var calendarView = view.FindViewById<CalendarView>(Resource.Id.CalendarView);

         // The calendar only displays the view model's Dates; taps on it must not change the
         // selection.
         calendarView.IsReadOnly = true;
         calendarView.HasDayHeader = false;
         _remarkTextView.SetOnEditorActionListener(this);
         // Pressing back while typing ends the edit instead of leaving the step.
         _remarkTextView.OnBackPressed = ClearFocus;
         // The navigation buttons are hidden while the remark has focus, for example so they do
         // not crowd the keyboard, and come back when focus leaves.
         _remarkTextView.OnFocusChange = hasFocus => bottomButtons.Visibility = hasFocus ? ViewStates.Gone : ViewStates.Visible;


         // The maybe and no types are fixed, while the yes button's type is bound below to
         // YesButtonType and can change.
         maybeButton.ActionButtonType = Zenriria.Core.UI.Style.Button.ActionButtonType.Maybe;
         noButton.ActionButtonType = Zenriria.Core.UI.Style.Button.ActionButtonType.No;
         
            // Every Bind call only records a binding; none of them takes effect until Apply at the
            // end.
            var set = this.CreateBindingSet<AbstractSetDateAvailabilityFragment<TViewModel>, TViewModel>();
            
            set.Bind(indicatorBar)
                .For(x => x.Max)
                .To(vm => vm.AvailabilityTotalStepNumber);
            
            set.Bind(indicatorBar)
                .For(x => x.Progress)
                .To(vm => vm.CurrentAvailabilityStepNumber);

            
            set.Bind(indicatorBar)
                .For(x => x.StepAction)
                .To(vm => vm.StepAction);
            
            set.Bind(view.FindViewById<TextView>(Resource.Id.ProgressTextView))
                .For(x => x.Text)
                .To(vm => vm.ProgressTxt);

            // The converter builds formatted (styled) text from EventDateModel, so the binding
            // targets TextFormatted rather than Text.
            set.Bind(titleTextView)
                .For(x => x.TextFormatted)
                .To(vm => vm.EventDateModel)
                .WithConversion<EventDateTextBigConverter>();

            set.Bind(calendarView)
                .For(x => x.CalendarDays)
                .To(vm => vm.Dates);

            set.Bind(yesButton)
                .For(x => x.ActionButtonType)
                .To(vm => vm.YesButtonType);

            set.Bind(yesButton)
                .For(x => x.Selected)
                .To(vm => vm.YesSelected);

            set.Bind(yesButton)
                .For(x => x.BindClick())
                .To(x => x.YesCommand);

            // With the inverted converter, MaybeHidden = true makes the button not visible, and
            // false shows it. The no button and the remark container below follow the same rule.
            set.Bind(maybeButton)
                .For(x => x.Visibility)
                .To(vm => vm.MaybeHidden)
                .WithConversion<MvxInvertedVisibilityValueConverter>();
            
            set.Bind(maybeButton)
                .For(x => x.Selected)
                .To(vm => vm.MaybeSelected);

            set.Bind(maybeButton)
                .For(x => x.BindClick())
                .To(vm => vm.MaybeCommand);

            set.Bind(noButton)
                .For(x => x.Visibility)
                .To(vm => vm.NoHidden)
                .WithConversion<MvxInvertedVisibilityValueConverter>();

            set.Bind(noButton)
                .For(x => x.Selected)
                .To(vm => vm.NoSelected);

            set.Bind(noButton)
                .For(x => x.BindClick())
                .To(x => x.NoCommand);
            
            set.Bind(remarkContainer)
                .For(x => x.Hint)
                .To(vm => vm.RemarkLabel);

            set.Bind(_remarkTextView)
                .For(x => x.Text)
                .To(vm => vm.Remark);

            set.Bind(remarkContainer)
                .For(x => x.Visibility)
                .To(x => x.RemarkHidden)
                .WithConversion<MvxInvertedVisibilityValueConverter>();

            // LeftButtonType drives both the label and the visual style through two different
            // converters. The right button is bound the same way to RightButtonType.
            set.Bind(leftButton)
                .For(x => x.Text)
                .To(x => x.LeftButtonType)
                .WithConversion<WizardButtonTitleConverter>();
            
            set.Bind(leftButton)
                .For(x => x.ButtonType)
                .To(x => x.LeftButtonType)
                .WithConversion<WizardButtonTypeConverter>();
            
            set.Bind(leftButton)
                .For(x => x.BindClick())
                .To(x => x.LeftCommand);
            
            set.Bind(leftButton)
                .For(x => x.IsEnabled)
                .To(x => x.LeftButtonEnabled);
            
            set.Bind(rightButton)
                .For(x => x.Text)
                .To(x => x.RightButtonType)
                .WithConversion<WizardButtonTitleConverter>();
            
            set.Bind(rightButton)
                .For(x => x.ButtonType)
                .To(x => x.RightButtonType)
                .WithConversion<WizardButtonTypeConverter>();
            
            set.Bind(rightButton)
                .For(x => x.BindClick())
                .To(x => x.RightCommand);
            
            set.Bind(rightButton)
                .For(x => x.IsEnabled)
                .To(x => x.RightButtonEnabled);
            
            // Activates all the recorded bindings and pushes the current view model values into
            // the views.
            set.Apply();
    }

    /// <summary>
    /// Handles the keyboard action key of the remark field. Done and Next both end editing and
    /// return true so the system does not apply its own handling. Any other action returns false
    /// and keeps the default behaviour.
    /// </summary>
    public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
    {
        if (actionId == ImeAction.Done || actionId == ImeAction.Next)
        {
            ClearFocus();
            // Clears focus on the view that raised the action as well, after the dummy view has
            // asked for focus.
            v.ClearFocus();
            return true;
        }

        return false;
    }

    /// <summary>
    /// Hides the keyboard first, then moves focus to the dummy view so the remark field loses focus
    /// and its OnFocusChange handler can show the bottom buttons again.
    /// </summary>
    private void ClearFocus()
    {
        ViewHelper.HideKeyBoard(_remarkTextView);
        _dummyFocusView.RequestFocus();
    }
    
    /// <summary>
    /// Back acts like the left wizard button. It returns true in every case, even when ViewModel or
    /// LeftCommand is null, so the back press is always consumed here.
    /// </summary>
    public override bool OnBackPressed()
    {
        ViewModel?.LeftCommand?.Execute();
        return true;
    }
}
