/*
 * Declares sending a helpdesk message and reporting success as a bool.
 */
using System.Threading.Tasks;

namespace Shared.BL.Interfaces
{
    public interface IHelpdeskBL
    {
        Task<bool> SendRequest(string message);
    }
}
