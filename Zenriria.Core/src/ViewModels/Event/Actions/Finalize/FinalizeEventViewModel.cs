/*
 * Lists the event's undeleted dates in start order, and its undeleted locations when it has any.
 * Each row has a button that toggles the Picked flag on the event's own date or location object.
 * Because the flags are set on Event itself, the next screen gets the picks through the same
 * EventDetail. Next refuses to go on while HasFinalDates is false; otherwise it opens the message
 * screen, and when that screen hands back a finalized event, this one closes with it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Core.Exceptions;
using Shared.Models.Event.Detail;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.ViewModels.Event.Actions.Finalize
{
    /// <summary>
    /// The organizer picks the final dates (and locations) of the event, each by its button; Next
    /// goes on to the message that goes with it.
    /// </summary>
    public class FinalizeEventViewModel : EventActionViewModel
    {
        IEnumerable<Section> _sections;

        public FinalizeEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
            ViewTitle = "Finalize".Localize();
        }

        public IEnumerable<Section> Sections
        {
            get => _sections;
            set => SetProperty(ref _sections, value);
        }

        public override void Prepare(EventDetail parameter)
        {
            base.Prepare(parameter);
            // Deleted dates are dropped and the rest are ordered by StartDateTime, so the rows
            // read earliest first.
            var sections = new List<Section> { new EventSection { Header = "Dates".Localize(), Rows = Event.Dates.Where(it => !it.Delete).OrderBy(it => it.StartDateTime).Select(DateRow).ToList() } };
            if (Event.HasLocations)
                sections.Add(new EventSection { Header = "Locations".Localize(), Rows = Event.Locations.Where(it => !it.Delete).Select(LocationRow).ToList() });
            Sections = sections;
        }

        Row DateRow(Shared.Models.Event.Date.EventDate date)
        {
            var row = new EventDateModel { EventDetail = Event, Title = date.DateText, Percentage = date.ScorePercentage, HideCounts = true };
            // Show copies Picked onto the row and sets its button: Yes when picked, Add when not.
            // It runs once for the start state and again after each toggle, reading the date's
            // flag each time, so the row and the date can't drift apart.
            void Show() => row.ActionButtonType = (row.Picked = date.Picked) ? ActionButtonType.Yes : ActionButtonType.Add;
            Show();
            row.ActionCommand = new MvxCommand(() =>
            {
                // The flag lives on the event's date object, so the pick travels with Event to the
                // message step.
                date.Picked = !date.Picked;
                Show();
            });
            return row;
        }

        Row LocationRow(Shared.Models.Event.Location.EventLocation location)
        {
            var row = new EventLocationModel { Name = location.Name, Address = location.Address, Percentage = location.Percentage };
            // Works the same way as the date rows, on the location's own Picked flag.
            void Show() => row.ActionButtonType = (row.Picked = location.Picked) ? ActionButtonType.Yes : ActionButtonType.Add;
            Show();
            row.ActionCommand = new MvxCommand(() =>
            {
                location.Picked = !location.Picked;
                Show();
            });
            return row;
        }

        /// <summary>
        /// Without a final date there is nothing to finalize.
        /// </summary>
        protected override async Task Next()
        {
            // Checked before any screen opens: with nothing picked, the exception carries the key
            // Finalize_pick_a_date and no step is opened.
            if (!Event.HasFinalDates)
                throw new DTPArgumentException("Finalize_pick_a_date");
            await Step<FinalizeEventSendMessageViewModel, EventDetail>(Event);
        }
    }
}
