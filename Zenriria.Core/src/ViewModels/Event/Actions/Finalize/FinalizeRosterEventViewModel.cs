/*
 * Shows one date of the event at a time, chosen by Index among the undeleted dates ordered by
 * start time. Each participant who is neither deleted nor new gets a checkbox row. Ticking a row
 * adds or removes an availability for that participant on the date itself, then rebuilds the
 * section. Next opens the same screen for the following index through
 * NextFinalizeRosterEventViewModel, or the message screen after the last date, always with the
 * same EventDetail, so ticks on earlier dates are carried along. A finalized event handed back
 * closes each screen of the chain in turn.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.Models.View.Roster;

namespace Zenriria.Core.ViewModels.Event.Actions.Finalize
{
    /// <summary>
    /// The roster of one date: the organizer ticks who is on it; Next goes on to the next date,
    /// after the last one to the message.
    /// </summary>
    public class FinalizeRosterEventViewModel : EventActionViewModel
    {
        IEnumerable<Section> _sections;
        EventDate _date;

        public FinalizeRosterEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
            ViewTitle = "Finalize".Localize();
        }

        /// <summary>
        /// The position of this screen's date among the event's dates.
        /// </summary>
        protected int Index { get; set; }

        public EventDateModel EventDateModel { get; private set; }

        public IEnumerable<Section> Sections
        {
            get => _sections;
            set => SetProperty(ref _sections, value);
        }

        /// <summary>
        /// Recomputed on each use with the same filter and order, so Index names the same date in
        /// Prepare and in Next.
        /// </summary>
        List<EventDate> Dates => Event.Dates.Where(it => !it.Delete).OrderBy(it => it.StartDateTime).ToList();

        public override void Prepare(EventDetail parameter)
        {
            base.Prepare(parameter);
            // Index is 0 unless it was set first, as NextFinalizeRosterEventViewModel does before
            // it calls Prepare.
            _date = Dates[Index];
            EventDateModel = new EventDateModel { Title = _date.DateText, Percentage = _date.ScorePercentage };
            Show();
        }

        /// <summary>
        /// The participants, ticked when on the date's roster; the header is green once anyone is.
        /// </summary>
        void Show()
        {
            var rows = Event.Participants.Where(it => !it.Delete && !it.IsNew).Select(participant => new FinalizeRosterCheckboxModel
            {
                ParticipantName = participant.Name,
                Rostered = _date.Availabilities.Any(it => it.ParticipantId == participant.Id),
                Data = participant,
                ClickCommand = new MvxCommand<FinalizeRosterCheckboxModel>(Toggle)
            }).ToList();
            // The header takes 7ed321 when at least one row is ticked and e64a4a when none is.
            var any = rows.Any(it => it.Rostered);
            Sections = new List<Section> { new FinalizeRosterEventSection { Header = "Participants".Localize(), HeaderTextColor = (any ? "7ed321" : "e64a4a").ToColor(), Rows = rows.ToList<Row>() } };
        }

        void Toggle(FinalizeRosterCheckboxModel row)
        {
            var id = ((EventParticipant)row.Data).Id;
            // Rostered was read from the date when Show last ran, so it decides whether this click
            // removes the participant's availability or adds one.
            if (row.Rostered)
                _date.Availabilities.Remove(_date.Availabilities.First(it => it.ParticipantId == id));
            else
                _date.Availabilities.Add(new EventDateAvailability { ParticipantId = id });
            // All rows are rebuilt rather than only the one clicked, since the header colour
            // depends on every row.
            Show();
        }

        protected override async Task Next()
        {
            // With 3 dates, Index 0 and 1 open the next date at Index + 1. At Index 2, 3 is not
            // less than 3, so the message screen opens instead.
            if (Index + 1 < Dates.Count)
                await Step<NextFinalizeRosterEventViewModel, (EventDetail, int)>((Event, Index + 1));
            else
                await Step<FinalizeEventSendMessageViewModel, EventDetail>(Event);
        }
    }
}
