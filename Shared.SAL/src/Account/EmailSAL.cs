/*
 * Manages a user's email addresses through four account endpoints. Adding and removing share one
 * model type and return nothing, and editing takes its own model. Only setting the primary address
 * returns a value, the User from the response.
 */
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using System.Threading.Tasks;
using Shared.SAL.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using Shared.Models.User.Actions;
using Shared.Models.User;
using Shared.Models.User.Actions.EmailAddress;
using Shared.IConfiguration;

namespace Shared.SAL.Account
{
    public class EmailSAL : BaseSAL, IEmailSAL
    {
        public EmailSAL(IHttpService httpService, IJWTService jwtService, ILocalSettingsService localSettingsService, IConfigurationService configurationService): base(jwtService, httpService, localSettingsService, configurationService)
        {
        }

        public async Task AddEmailAddress(BaseActionEmailAddress model)
        {
            await Post<BaseActionEmailAddress>("account/AddEmailAddress", model);
        }

        public async Task EditEmailAddress(EditEmailAddress model)
        {
            await Post<EditEmailAddress>("account/EditEmailAddress", model);
        }

        public async Task RemoveEmailAddress(BaseActionEmailAddress model)
        {
            await Post<BaseActionEmailAddress>("account/RemoveEmailAddress", model);
        }

        public async Task<User> SetPrimaryEmailAddress(BaseActionEmailAddress model)
        {
            // The response Result is returned as deserialized, so it is null if the server sent no
            // Result.
            return await Post<User, BaseActionEmailAddress>("account/SetPrimaryEmailAddress", model);
        }
    }
}
