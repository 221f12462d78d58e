/*
 * Builds and submits a helpdesk request from a user's message. It checks the message, loads the
 * current user through the account layer and shortens long names. It fills the title and tags from
 * the configured app name, device platform, OS version and app version and build, then sends the
 * request through the service layer. It returns true once the send completes and never returns
 * false.
 */
using Shared.BL.Interfaces;
using Shared.Core.Exceptions;
using Shared.Models.Settings;
using Shared.SAL.Interface;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Shared.IConfiguration;

namespace Shared.BL.Settings
{
    public class HelpdeskBL : IHelpdeskBL
    {
        #region Variables

        private readonly IAccountBL _accountBL;
        private readonly IHelpdeskSAL _helpdeskSAL;
        private readonly IConfigurationService _configurationService;

        #endregion

        #region Constructors

        public HelpdeskBL(IAccountBL accountBL, IHelpdeskSAL helpdeskSAL, IConfigurationService configurationService)
        {
            _accountBL = accountBL;
            _helpdeskSAL = helpdeskSAL;
            _configurationService = configurationService;
        }

        #endregion

        #region Public Methods

        public async Task<bool> SendRequest(string message)
        {
            // Empty or whitespace-only messages throw before any user lookup or send.
            if (string.IsNullOrWhiteSpace(message))
                throw new DTPArgumentException("Please_enter_a_comment", nameof(message));

            var user = await _accountBL.GetUser();

            var name = user.Name;

            // Names of 40 or more characters become their first 37 characters plus "...", so 40 in
            // all. For example a 45-character name yields 37 + 3 = 40, while a 39-character name
            // is kept as is. user and its Name must be non-null here.
            if (name.Length >= 40)
                name = name.Substring(0, 37) + "...";

            // The three tags hold the platform alone, the app version and build prefixed with "V",
            // and the platform followed by its OS version string.
            var request = new HelpdeskRequest
            {
                Title = string.Format("Help / feedback for {0} {1}", _configurationService.Name, DeviceInfo.Platform),

                Name = name,

                EmailAddress = user.MainEmailAddress,

                Tags = new List<string>
                {
                    DeviceInfo.Platform.ToString(),

                    $"V{VersionTracking.CurrentVersion} {VersionTracking.CurrentBuild}",

                    $"{DeviceInfo.Platform} {DeviceInfo.VersionString}"
                },

                Body = message
            };

            await _helpdeskSAL.SendRequest(request);

            // Reached only after the send completes.
            return true;
        }

        #endregion
    }
}
