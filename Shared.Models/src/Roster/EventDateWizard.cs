/*
 * Pairs an event with one of its dates and defaults to the event's first date.
 */
using System.Linq;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;

namespace Shared.Models.Roster
{
    public class EventDateWizard
    {
        public readonly EventDate EventDate;
        public readonly EventDetail EventDetail;

        public EventDateWizard(EventDetail eventDetail, EventDate eventDate = null)
        {
            EventDetail = eventDetail;
            // When no date is given, the first of eventDetail.Dates is used, or null if the event
            // has none.
            EventDate = eventDate == null ? eventDetail.Dates.FirstOrDefault() : eventDate;
        }
    }
}
