/*
 * Holds the request plumbing shared by every SAL class. It builds the full URL from the configured
 * API base, attaches freshly built headers and a 30-second timeout, sends through IHttpService and
 * unwraps the ApiResult envelope. Every typed Get and Post overload passes its response to
 * IsValidResult. That method throws on a missing response and hands any server-flagged error to
 * ParseErrorMessage, which throws a DTP exception. Subclasses therefore only choose a path and
 * model types, and errors never come back as values.
 */
using System;
using System.Threading.Tasks;
using Shared.Infrastructure.Http.Http.Interface;
using Shared.Core.Interface;
using Shared.Infrastructure.Http.JWT.Interface;
using System.Collections.Generic;
using Shared.SAL.Headers;
using Shared.Infrastructure.Http.Http.Headers;
using Shared.Infrastructure.Http.Http.Headers.Interface;
using Shared.Infrastructure.Http.Http.Extensions;
using Plugin.Multilingual;
using Shared.SAL.Models;
using Shared.Core.Exceptions;
using Shared.IConfiguration;

namespace Shared.SAL
{
    public abstract class BaseSAL
    {
        private readonly IHttpService _httpService;
        private readonly ILocalSettingsService _localSettingsService;
        private readonly IJWTService _jwtService;

        /// <summary>
        /// Protected, unlike the other three services, so subclasses can read configuration
        /// directly.
        /// </summary>
        protected readonly IConfigurationService _configurationService;

        protected BaseSAL(IJWTService jwtService, IHttpService httpService, ILocalSettingsService localSettingsService, IConfigurationService configurationService)
        {
            _httpService = httpService;
            _localSettingsService = localSettingsService;
            _jwtService = jwtService;
            _configurationService = configurationService;
        }

        /// <summary>
        /// Built anew on every request, so a change of language or of the stored user token applies
        /// to the next call without recreating the SAL. The same two-letter code, such as "en" for
        /// an English culture, goes out under both the custom "language" header and the standard
        /// Accept-Language header.
        /// </summary>
        public IEnumerable<IHttpServiceHeader> GetHeaders()
        {
            return new List<IHttpServiceHeader> {
                new HttpServiceHeader
                {
                    Key = "language",
                    Value = CrossMultilingual.Current.CurrentCultureInfo.TwoLetterISOLanguageName
                },
                new HttpServiceHeader
                {
                    Key = "Accept-Language",
                    Value = CrossMultilingual.Current.CurrentCultureInfo.TwoLetterISOLanguageName
                },
                new JWTTokenHeader(
                    _jwtService,
                    _configurationService.PlannerApiPrivateKey,
                    _configurationService.PlannerApiPublicKey,
                    _configurationService.PlannerApiEnvironmentKey,
                    _localSettingsService.GetString(LocalSettingsKeys.UserToken))
            };
        }
       
       internal async virtual Task<T> Get<T>(string path)
            where T : new()
        {
            // Joining inserts exactly one slash, so paths are written without a leading slash; for
            // example, a base "X" and path "events" give the URL "X/events".
            var response = await _httpService.GetAsync<ApiResult<T>>(_configurationService.PlannerApiUrl + @"/" + path, GetHeaders(), Timeout);

            if (IsValidResult(response))
            {
                return response.Result;
            }

            return default;
        }

        internal async virtual Task Post<D>(string path, D data)
            where D : class
        {
            // The envelope is read with a dynamic Result, which is not returned; this overload
            // only checks the error fields.
            var response = await _httpService.PostAsync<ApiResult<dynamic>, D>(_configurationService.PlannerApiUrl + @"/" + path, data, GetHeaders(), Timeout);

            IsValidResult(response);
        }

        internal async virtual Task<T> Post<T, D>(string path, D data)
            where T : new()
            where D : class
        {
            var response = await _httpService.PostAsync<ApiResult<T>, D>(_configurationService.PlannerApiUrl + @"/" + path, data, GetHeaders(), Timeout);

            if (IsValidResult(response))
            {
                return response.Result;
            }

            return default;
        }

        /// <summary>
        /// For endpoints that take no request body; the header set is still sent.
        /// </summary>
        internal async virtual Task<T> Post<T>(string path)
            where T : new()
        {
            var response = await _httpService.PostAsync<ApiResult<T>>(_configurationService.PlannerApiUrl + @"/" + path, GetHeaders(), Timeout);

            if (IsValidResult(response))
            {
                return response.Result;
            }

            return default;
        }

        /// <summary>
        /// Virtual, so a subclass can change the 30-second limit passed to every request it makes.
        /// </summary>
        internal virtual TimeSpan Timeout
        {
            get
            {
                return new TimeSpan(0, 0, 30);
            }
        }

        /// <summary>
        /// A null response throws a DTPException with the message "ErrorOccurred". When
        /// ErrorOccurred is set, ParseErrorMessage throws before the false return is reached,
        /// because each of its branches throws.
        /// </summary>
        internal bool IsValidResult<T>(ApiResult<T> result) where T: new()
        {
            if (result == null)
            {
                throw new DTPException("ErrorOccurred");
            }

            if (result.ErrorOccurred)
            {
                ParseErrorMessage(result.ErrorMessage);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps server error codes to exceptions. Session, credential, device and account-state
        /// codes become DTPUnauthorizedException, and the two "Required" codes for email and title
        /// become DTPArgumentException with a second argument such as "title". Any other text,
        /// including null, becomes a plain DTPException carrying the server message unchanged.
        /// Matching is exact and case-sensitive, so a code with different casing falls to the
        /// default.
        /// </summary>
        internal void ParseErrorMessage(string errorMessage)
        {
            switch (errorMessage)
            {
                case "UserAccesstokenInvalid":
                    throw new DTPUnauthorizedException("Your_login_session_is_invalid__you_are_logged_out");

                case "DeviceNotActivated":
                    // Unlike the other unauthorized cases, this one passes a second argument,
                    // "login_confirmation".
                    throw new DTPUnauthorizedException("DeviceNotActivated", "login_confirmation");

                case "EmailAddressRequired":
                    throw new DTPArgumentException("YourEmailRequired", "emailAddress");

                case "AccountNotActivated":
                    throw new DTPUnauthorizedException("YourAccountIsNotActivated");

                case "AccountRemoved":
                    throw new DTPUnauthorizedException("AccountIsRemoved");

                case "CredentialsInvalid":
                    throw new DTPUnauthorizedException("Your_credentials_are_invalid");

                case "EventTitleRequired":
                    throw new DTPArgumentException("EventTitleRequiredEmpty", "title");

                case "EventMinimumOneDateRequired":
                    throw new DTPException("Select_one_or_more_dates");

                case "LoginSessionInvalid":
                    throw new DTPUnauthorizedException("LoginSessionInvalid");

                default:
                    throw new DTPException(errorMessage);
            }
        }
    }
}
