/*
 * Manages the extra email addresses on the user account. Each address is checked, lowercased and
 * compared against the user's current list before the email service layer is called. Adding and
 * editing fetch the user from IAccountBL on every call so that the duplicate check sees the
 * server's current list, and removal does the same to confirm the address belongs to the user.
 * Setting the primary address skips that fetch.
 */
using System.Linq;
using System.Threading.Tasks;
using Shared.BL.Interfaces;
using Shared.Core.Exceptions;
using Shared.Core.Extensions;
using Shared.Models.User;
using Shared.Models.User.Actions.EmailAddress;
using Shared.SAL.Interface;

namespace Shared.BL.Account
{
    public class EmailBL : IEmailBL
    {
        readonly IEmailSAL _emailSAL;
        readonly IAccountBL _accountBL;

        public EmailBL(IAccountBL accountBL, IEmailSAL emailSAL)
        {
            _accountBL = accountBL;
            _emailSAL = emailSAL;
        }

        public async Task AddEmailAddress(string emailAddress)
        {
            if (string.IsNullOrEmpty(emailAddress))
                throw new DTPArgumentException("Please_enter_the_email_address_of_the_participant", nameof(emailAddress));

            emailAddress = emailAddress.ToLower();
            if (!emailAddress.IsValidEmailAddress())
                throw new DTPArgumentException("EmailAddressInvalid", nameof(emailAddress));

            var user = await _accountBL.GetUser();
            // A duplicate throws DTPException and passes the address as a second argument
            // alongside the message text.
            if (user.EmailAddresses.Any(it => it.EmailAddress == emailAddress))
                throw new DTPException("_is_already_linked_to_your_account", emailAddress);
          
            await _emailSAL.AddEmailAddress(new BaseActionEmailAddress {EmailAddress = emailAddress});
        }

        public async Task EditEmailAdress(Models.User.Email model, string newEmailAddress)
        {
            if (model == null)
                throw new DTPArgumentException("model required", nameof(model));

            if (string.IsNullOrEmpty(newEmailAddress))
                throw new DTPArgumentException("Please_enter_the_email_address_of_the_participant", "emailAddress");

            // Same lowercasing as AddEmailAddress, so the new address is validated and compared in
            // lowercase.
            newEmailAddress = newEmailAddress.ToLower();
            if (!newEmailAddress.IsValidEmailAddress())
                throw new DTPArgumentException("EmailAddressInvalid", "emailAddress");

            var user = await _accountBL.GetUser();
            // Unlike AddEmailAddress, this duplicate error is raised without the address.
            if (user.EmailAddresses.Any(it => it.EmailAddress == newEmailAddress))
                throw new DTPException("_is_already_linked_to_your_account");

            // The old address is sent exactly as it appears in the model, without lowercasing.
            await _emailSAL.EditEmailAddress(new EditEmailAddress
                                                 {
                                                     OldEmailAddress = model.EmailAddress,
                                                     NewEmailAddress = newEmailAddress
                                                 });
        }

        public async Task RemoveEmailAddress(Models.User.Email model)
        {
            if (model == null)
                throw new DTPArgumentException("model required", nameof(model));

            var user = await _accountBL.GetUser();
            // Throws when no stored address equals the model's, which includes a user with an
            // empty list. The comparison is case-sensitive.
            if (user.EmailAddresses.All(it => it.EmailAddress != model.EmailAddress))
                throw new DTPException("EmailAddressInvalid");

            await _emailSAL.RemoveEmailAddress(new BaseActionEmailAddress {EmailAddress = model.EmailAddress});
        }

        public async Task SetPrimaryEmailAddress(Models.User.Email model)
        {
            if (model == null)
                throw new DTPArgumentException("model required", nameof(model));

            // An address already marked primary returns without a service call. No membership
            // check is made here.
            if (model.IsPrimary)
                return;

            await _emailSAL.SetPrimaryEmailAddress(new BaseActionEmailAddress {EmailAddress = model.EmailAddress});
        }
    }
}
