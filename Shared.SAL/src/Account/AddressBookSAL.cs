/*
 * Reads and edits the contact book. One GET fetches the whole AddressBook, and four POSTs add,
 * edit or remove a single contact or group, each sending its action model to its own path under
 * "contact". The write calls return nothing, so a caller that needs the updated book must call
 * GetAddressBook again.
 */
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using System.Threading.Tasks;
using Shared.Models.AddressBook;
using Shared.SAL.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.Models.AddressBook.Actions;
using Shared.IConfiguration;

namespace Shared.SAL.Account
{
    public class AddressBookSAL : BaseSAL, IAddressBookSAL
    {

        public AddressBookSAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService): base(jwtService, httpService, localSettingsService, configurationService)
        {
        }

        public async Task<AddressBook> GetAddressBook()
        {
            return await Get<AddressBook>($"contact");
        }

        public async Task AddOrEditAddressBookContact(EditAddressBookContact model)
        {
            // The generic type is inferred here, which picks the body-only Post overload; that
            // overload checks the response for errors but does not return its Result.
            await Post($"contact/editcontact", model);
        }

        public async Task RemoveAddressBookContact(RemoveAddressBookContact model)
        {
            await Post($"contact/deletecontact", model);
        }

        public async Task AddOrEditAddressBookGroup(EditAddressBookGroup model)
        {
            await Post($"contact/editgroup", model);
        }

        public async Task RemoveAddressBookGroup(RemoveAddressBookGroup model)
        {
            await Post($"contact/deletegroup", model);
        }
    }
}
