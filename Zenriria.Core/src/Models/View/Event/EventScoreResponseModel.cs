using System.Collections.Generic;
using System.Linq;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// The participants that gave one answer (such as yes) for a date or location.
    /// </summary>
    public class EventScoreResponseModel
    {
        public IList<EventResponseModel> Responses { get; set; } = new List<EventResponseModel>();

        /// <summary>
        /// Whether every response is listed on its own line with its remark, instead of the names
        /// in one line.
        /// </summary>
        public bool ShowAllResponses { get; set; }

        public bool HasResponses => Responses?.Any() == true;
    }
}
