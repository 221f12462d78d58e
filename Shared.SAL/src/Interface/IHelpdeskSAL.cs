/*
 * Contract for sending a helpdesk request, implemented by HelpdeskSAL.
 */
using System.Threading.Tasks;
using Shared.Models.Settings;

namespace Shared.SAL.Interface
{
    public interface IHelpdeskSAL
    {
        Task SendRequest(HelpdeskRequest request);
    }
}
