/*
 * Declares adding, editing, removing, and choosing the primary address among a user's email
 * addresses.
 */
using System.Threading.Tasks;
using Shared.Models.User;

namespace Shared.BL.Interfaces
{
    public interface IEmailBL
    {
        Task AddEmailAddress(string emailAddress);
        Task EditEmailAdress(Email model, string newEmailAddress);
        Task RemoveEmailAddress(Email model);
        Task SetPrimaryEmailAddress(Email model);
    }
}
