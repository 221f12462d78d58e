/*
 * Shows the event time step as a custom CalendarView whose CalendarDays are bound to the view
 * model's Dates. The concrete fragment is presented in the manage-event activity's
 * fragment_container and added to the back stack. The generic abstract base holds the layout and
 * binding so other time-step view models can reuse them.
 */
using Android.Views;

using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;

using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components.Calendar;

using Zenriria.Core.ViewModels.Event.Manage;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    [MvxFragmentPresentation(
        typeof(ManageEventActivityViewModel),
        "fragment_container",
        AddToBackStack = true
    )]
    public class ManageEventStepTimeFragment : AbstractManageEventStepTimeFragment<ManageEventStepTimeViewModel>
    {
        public ManageEventStepTimeFragment()
        {

        }
    }

    public abstract class AbstractManageEventStepTimeFragment<TViewModel> : BaseManageEventStepFragment<TViewModel>
        where TViewModel : ManageEventStepTimeViewModel
    {
        protected override int LayoutResource => Resource.Layout.fragment_eventstep_time;

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // This is the project's own calendar component, not Android.Widget.CalendarView.
            CalendarView calendarView = view.FindViewById<CalendarView>(Resource.Id.CalendarView);

            // The days shown follow the view model's Dates through this binding.
            this.CreateBindingSet<AbstractManageEventStepTimeFragment<TViewModel>, TViewModel>()
                .Bind(calendarView)
                .For(x => x.CalendarDays)
                .To(vm => vm.Dates)
                .Apply();
        }
    }
}
