/*
 * Contract for email-address management, implemented by EmailSAL; only setting the primary address
 * returns the updated User.
 */
using System.Threading.Tasks;
using Shared.Models.User;
using Shared.Models.User.Actions.EmailAddress;

namespace Shared.SAL.Interface
{
    public interface IEmailSAL
    {
        Task AddEmailAddress(BaseActionEmailAddress addEmailAddress);
        Task RemoveEmailAddress(BaseActionEmailAddress removeEmailAddress);
        Task EditEmailAddress(EditEmailAddress editEmailAddress);
        Task<User> SetPrimaryEmailAddress(BaseActionEmailAddress setPrimaryEmailAddress);
    }
}
