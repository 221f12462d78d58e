/*
 * Prepare takes the event's detail screen. It builds a section for each participant who is neither
 * organizer nor deleted, with a row for every date that is not deleted. The row type depends on
 * whether the event is a subscription. Each row starts from the participant's stored response, or
 * from None. Tapping a score writes it into the event shared with the detail screen, sends that
 * participant's answers through the BL and refreshes the detail.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Shared.Models.Enums;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event.EditAvailability;
using Zenriria.Core.ViewModels.Event.Detail;

namespace Zenriria.Core.ViewModels.Event.Actions.Availability
{
    /// <summary>
    /// The organizer changes participants' answers: a section per participant with a row per
    /// date; each answer tapped is sent at once, with the remark typed, and the detail reloads.
    /// </summary>
    public class SetAvailabilityOrganizerViewModel : BaseViewModel, IMvxViewModel<EventViewModel>
    {
        readonly IEventBL _eventBL;
        EventViewModel _detail;

        public SetAvailabilityOrganizerViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService)
        {
            _eventBL = eventBL;
        }

        public IEnumerable<Section> Sections { get; private set; }

        public void Prepare(EventViewModel detail)
        {
            _detail = detail;
            var eventDetail = detail.Event;
            ViewTitle = "Change_availability".Localize();
            Sections = eventDetail.Participants.Where(it => !it.IsOrganizer && !it.Delete)
                .Select(participant => new EventSection { Header = participant.Name, Rows = eventDetail.Dates.Where(it => !it.Delete).Select(date => Row(eventDetail, participant, date)).ToList() })
                .ToList();
        }

        Row Row(EventDetail eventDetail, EventParticipant participant, EventDate date)
        {
            EditAvailabilityForParticipantModel row = eventDetail.EventType == EventType.Subscription
                ? new SubscriptionEditAvailabilityForParticipantModel()
                : new DefaultEditAvailabilityForParticipantModel();
            // This is null when the participant has not answered that date yet, which leaves the
            // row at None with no remark.
            var response = date.GetResponse(participant);
            row.DateText = date.DateText;
            row.EventScore = response?.ScoreEnum ?? EventScore.None;
            row.Remark = response?.Remark;
            row.RemarkLabel = "Remark".Localize();
            row.UpdateScoreCommand = new MvxCommand<EventScore>(score =>
            {
                // The remark is copied only at tap time, so a remark typed after the last tap is
                // not sent until another score is tapped.
                date.UpdateResponse(eventDetail, participant, score).Remark = row.Remark;
                // The shown score is read back from the stored response rather than from the
                // tapped value.
                row.EventScore = date.GetResponse(participant).ScoreEnum;
                // The task is not awaited. A failure is shown by Run, and the detail is refreshed
                // only after a successful send.
                Run(async () =>
                {
                    await _eventBL.SetParticipantAvailabilityByOrganizer(eventDetail, participant);
                    _detail.RefreshCommand.Execute();
                });
            });
            return row;
        }
    }
}
