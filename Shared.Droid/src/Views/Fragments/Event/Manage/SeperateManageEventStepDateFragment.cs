/*
 * Drives the date step of event management. A vertical list of month pickers lets days be selected
 * and deselected, and an agenda below it shows one day's events with arrows that move back or
 * forward a day. The fragment is the months adapter's listener and forwards each selection query
 * and tap to the view model. Bindings feed the calendar sections, the agenda title and the agenda
 * rows. After the first layout pass, the agenda panel's height is set from the month view's width.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.ViewModels.Event.Manage;
using Shared.Droid.Adapters.DefinitionAdapters;
using Shared.Droid.Adapters.RecyclerAdapters;
using Shared.Droid.Converters.Agenda;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Activities.ActivityViewModels;
using static Shared.Droid.Views.Components.MonthDatePickerView;
using Shared.Droid.Views.Decorations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using System;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), Resource.Id.fragment_container, addToBackStack: true)]
    public class SeperateManageEventStepDateFragment : AbstractManageEventStepDateFragment<SeperateManageEventStepDateViewModel>
    {
    }

    [MvxFragmentPresentation(typeof(ManageEventActivityViewModel), Resource.Id.fragment_container, addToBackStack: true)]
    public class ManageEventStepDateFragment : AbstractManageEventStepDateFragment<ManageEventStepDateViewModel>
    {
    }

    /// <summary>
    /// Implementing IListener lets the months adapter, which is given this fragment, ask about date
    /// selections and report them.
    /// </summary>
    public abstract class AbstractManageEventStepDateFragment<TViewModel> : BaseManageEventStepFragment<TViewModel>, IListener where TViewModel : ManageEventStepDateViewModel
    {
        private RecyclerView _recycler;
        private FrameLayout _eventList;
        private LinearLayoutManager _layoutManager;

        protected override int LayoutResource => Resource.Layout.fragment_eventstep_date;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Marks the fragment as taking part in the options menu, so the host activity calls
            // its menu callbacks.
            HasOptionsMenu = true;
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false);
            var arrowLeft = view.FindViewById<ImageView>(Resource.Id.ArrowLeft);
            var arrowRight = view.FindViewById<ImageView>(Resource.Id.ArrowRight);

            _recycler = view.FindViewById<RecyclerView>(Resource.Id.rv_months);
            var monthsAdapter = new MonthDatePickerRecyclerAdapter(this);
            _recycler.SetAdapter(monthsAdapter);
            _recycler.SetLayoutManager(_layoutManager);

            _eventList = view.FindViewById<FrameLayout>(Resource.Id.eventList);
            var titleLabel = view.FindViewById<TextView>(Resource.Id.TitleLabel);
            var eventsRecycler = view.FindViewById<MvxRecyclerView>(Resource.Id.EventsRecycler);
            var agendaAdapter = new MonthViewEventListDefinitionAdapter((IMvxAndroidBindingContext)BindingContext);

            eventsRecycler.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
            eventsRecycler.SetAdapter(agendaAdapter);

            // Post defers this step until after the recycler has been laid out, because before
            // then its children and widths are not yet measured. The first month view's width
            // stands in for the date area's size. If there is no child yet, the recycler's own
            // width is used.
            _recycler.Post(delegate {
                var firstView = _recycler.GetChildAt(0);
                var dateHeight = firstView?.Width ?? _recycler.Width;

                // The height is half that size minus 20 dp. For example, with a width of 1080 px
                // and 20 dp equal to 60 px, the panel becomes 540 - 60 = 480 px tall.
                // RequestLayout is needed for the changed height to be applied.
                _eventList.LayoutParameters.Height = (int)(dateHeight / 2 - 20.ConvertToPx(Android.Util.ComplexUnitType.Dip));
                _eventList.RequestLayout();
            });

            // Stops the months list from sending nested scroll events to an enclosing scrolling
            // parent.
            ViewCompat.SetNestedScrollingEnabled(_recycler, false);
            var set = this.CreateBindingSet<AbstractManageEventStepDateFragment<TViewModel>, TViewModel>();

            set.Bind<MonthDatePickerRecyclerAdapter>(monthsAdapter).For(x => x.CalendarSections).To(vm => vm.CalendarSections);
            // The agenda day is shown as formatted text produced by AgendaHeaderTitleConverter,
            // with no converter parameter.
            set.Bind<TextView>(titleLabel).For(x => x.TextFormatted).To(vm => vm.LocalAgendaDateTime).WithConversion<AgendaHeaderTitleConverter>(null);
            set.Bind<MonthViewEventListDefinitionAdapter>(agendaAdapter).For(x => x.Rows).To(vm => vm.LocalAgendaItems);
            // The arrows move the agenda one day back or forward through commands, and the title
            // and rows then follow through their bindings.
            set.Bind(arrowLeft).For(x => x.BindClick()).To(vm => vm.PreviousDayInLocalAgendaCommand);
            set.Bind(arrowRight).For(x => x.BindClick()).To(vm => vm.NextDayInLocalAgendaCommand);

            // None of the bindings above is live until Apply runs.
            set.Apply();
        }

        /// <summary>
        /// This listener query is answered from the view model's own record of which dates are
        /// selected.
        /// </summary>
        public bool IsDateSelected(DateTime date)
        {
            return ViewModel.IsDateSelected(date);
        }

        public void DateDeselected(DateTime date)
        {
            // A deselect tap from the month picker goes to the view model as a command carrying
            // the date.
            ViewModel.DeselectAgendaButtonCommand.Execute(date);
        }

        public void DateSelected(DateTime date)
        {
            // A select tap goes through SelectAgendaButtonCommand, which keeps all changes to the
            // selection inside the view model.
            ViewModel.SelectAgendaButtonCommand.Execute(date);
        }
    }
}
