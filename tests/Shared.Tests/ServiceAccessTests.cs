/*
 * Checks, without any server, how the SAL turns an error envelope into an exception and how
 * LocalSettingsBL stores the events sort. HelpdeskSAL is used only for IsValidResult, built over
 * in-memory settings and the test configuration.
 */
using Shared.BL.Settings;
using Shared.Core.Exceptions;
using Shared.Infrastructure.Http.Http;
using Shared.Infrastructure.Http.JWT;
using Shared.Models.Enums.Sort;
using Shared.SAL.Helpdesk;
using Shared.SAL.Models;
using Xunit;

namespace Shared.Tests
{
    public class ServiceAccessTests
    {
        readonly HelpdeskSAL _sal = new HelpdeskSAL(new HttpService(), new JWTService(), new MemorySettings(), new TestConfiguration());

        /// <summary>
        /// Each row maps a server error code to the exception type, Key and Field it must produce.
        /// An unknown code passes through as the key of a base DTPException, and a null code gives
        /// a null key.
        /// </summary>
        [Theory]
        [InlineData("UserAccesstokenInvalid", typeof(DTPUnauthorizedException), "Your_login_session_is_invalid__you_are_logged_out", null)]
        [InlineData("DeviceNotActivated", typeof(DTPUnauthorizedException), "DeviceNotActivated", "login_confirmation")]
        [InlineData("EmailAddressRequired", typeof(DTPArgumentException), "YourEmailRequired", "emailAddress")]
        [InlineData("CredentialsInvalid", typeof(DTPUnauthorizedException), "Your_credentials_are_invalid", null)]
        [InlineData("EventTitleRequired", typeof(DTPArgumentException), "EventTitleRequiredEmpty", "title")]
        [InlineData("EventMinimumOneDateRequired", typeof(DTPException), "Select_one_or_more_dates", null)]
        [InlineData("SomethingNew", typeof(DTPException), "SomethingNew", null)]
        [InlineData(null, typeof(DTPException), null, null)]
        public void AnErrorEnvelopeBecomesTheExceptionForItsCode(string code, System.Type type, string key, string field)
        {
            var error = Assert.ThrowsAny<DTPException>(() => _sal.IsValidResult(new ApiResult<object> { ErrorOccurred = true, ErrorMessage = code }));
            // The exact type is compared because ThrowsAny also accepts subclasses of
            // DTPException.
            Assert.Equal(type, error.GetType());
            Assert.Equal(key, error.Key);
            Assert.Equal(field, error.Field);
        }

        [Fact]
        public void NoEnvelopeIsAnErrorAndACleanOneIsValid()
        {
            // A missing envelope is itself an error, with key "ErrorOccurred".
            Assert.Equal("ErrorOccurred", Assert.Throws<DTPException>(() => _sal.IsValidResult<object>(null)).Key);
            // When ErrorOccurred is false, the ErrorMessage is ignored and the result counts as
            // valid.
            Assert.True(_sal.IsValidResult(new ApiResult<object> { ErrorMessage = "ignored" }));
        }

        [Fact]
        public void SortOrdersAreStoredByTheirIdentifier()
        {
            var settings = new MemorySettings();
            var localSettings = new LocalSettingsBL(settings);

            // With nothing stored, the sort defaults to Name.
            Assert.Equal(EventsSort.Name, localSettings.GetEventsSort());
            localSettings.SetEventsSort(EventsSort.ByTitle);
            // The setting holds the sort's identifier string, "title", not the enum name.
            Assert.Equal("title", settings.GetString(Shared.Core.Interface.LocalSettingsKeys.EventsSort));
            Assert.Equal(EventsSort.ByTitle, localSettings.GetEventsSort());

            // An unrecognised stored value falls back to Name rather than throwing.
            settings.SetString(Shared.Core.Interface.LocalSettingsKeys.EventsSort, "gone");
            Assert.Equal(EventsSort.Name, localSettings.GetEventsSort());
        }
    }
}
