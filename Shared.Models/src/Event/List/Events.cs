/*
 * Wraps a list of events, keeps it in the chosen order, and exposes filtered views for organized
 * events, open invitations and archived items. Sorting and filters are lazy LINQ queries over the
 * source, so every read of a view or Has flag runs them again.
 */
using System.Collections.Generic;
using System.Linq;
using Shared.Models.Enums.Sort;

namespace Shared.Models.Event.List
{
    public class Events
    {
        private IEnumerable<EventListItem> _events;
        private EventsSort _sortBy;
        
        public Events(IEnumerable<EventListItem> events, EventsSort sortBy)
        {
            _events = events;
            Sort(sortBy);
        }
        
        /// <summary>
        /// Re-sorting wraps the current ordered query; LINQ sorting is stable, so items tied under
        /// the new key keep their previous relative order. Sort values other than the two handled
        /// leave the order as it was, and the value is stored even when there is nothing to sort.
        /// </summary>
        public void Sort(EventsSort sortBy)
        {
            _sortBy = sortBy;

            if (_events == null || !_events.Any()) return;
            switch (_sortBy)
            {
                case EventsSort.ByCreated:
                    // Newest first by CreatedDate compared as strings, then by title when two
                    // dates are equal.
                    _events = _events.OrderByDescending(it => it.CreatedDate).ThenBy(it => it.Title);
                    break;

                case EventsSort.ByTitle:
                    _events = _events.OrderBy(it => it.Title);
                    break;
            }
        }
        
        public bool HasEvents
        {
            get => _events != null && _events.Any();
        }

        public IEnumerable<EventListItem> OrganizerEvents => _events?.Where(it => it.IsOrganizer);

        public bool HasOrganizerEvents => OrganizerEvents != null && OrganizerEvents.Any();

        /// <summary>
        /// Example: an item with both keys is left out here, as is any archived item.
        /// </summary>
        public IEnumerable<EventListItem> Invitations => _events?.Where(x => x.IsParticipant && !x.IsOrganizer && !x.Archived);

        public bool HasInvitations => Invitations != null && Invitations.Any();

        /// <summary>
        /// Matches every archived item, including ones the user organizes.
        /// </summary>
        public IEnumerable<EventListItem> ArchivedInvitations => _events?.Where(x => x.Archived);

        public bool HasArchivedInvitations => ArchivedInvitations != null && ArchivedInvitations.Any();
    }
}
