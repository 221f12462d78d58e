/*
 * Wraps an event detail in a cover request and passes it to the service layer, returning that
 * layer's covers. A null detail returns null before any request is built.
 */
using Shared.BL.Interfaces;
using Shared.Models.Event.Cover;
using Shared.Models.Event.Cover.Request;
using Shared.Models.Event.Detail;
using Shared.SAL.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Shared.BL.Event
{
	public class EventCoverBL : IEventCoverBL
	{
		#region Variables

		private readonly IEventCoverSAL _eventCoverSAL;

		#endregion

		#region Constructors

		public EventCoverBL(IEventCoverSAL eventCoverSAL)
		{
			_eventCoverSAL = eventCoverSAL;
		}

		#endregion

		#region Public Methods

		public async Task<IEnumerable<EventCover>> GetCovers(EventDetail detail)
		{
			// Callers must handle a null result here, not an empty collection, when no detail is
			// given.
			if (detail == null)
				return null;

			var request = new EventCoverRequest(detail);

			return await _eventCoverSAL.GetCovers(request);
		}

		#endregion
	}
}
