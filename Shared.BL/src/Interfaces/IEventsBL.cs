/*
 * Declares fetching the user's event list.
 */
using System.Threading.Tasks;
using Shared.Models.Event.List;

namespace Shared.BL.Interfaces
{
    public interface IEventsBL
    {
        Task<Events> GetEvents();
    }
}
