/*
 * Contract for fetching event meta data, implemented by EventMetaSAL.
 */
using System.Threading.Tasks;
using Shared.Models.Event.Meta;
using Shared.Models.Event.Meta.Actions;

namespace Shared.SAL.Interface
{
    public interface IEventMetaSAL
    {
        Task<EventMeta> GetMeta(RequestEventMeta model);
    }
}
