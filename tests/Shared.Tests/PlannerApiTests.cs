/*
 * Runs the account and event BL classes over real HTTP against the shared server, with a new
 * Device for each simulated phone. Each test signs up with its own fresh address so tests that
 * share the server do not collide. Confirmation codes are read back from the server's printed mail
 * through MailedCode. A device must sign up and then confirm with the mailed code before any
 * logged-in call succeeds.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Shared.Core.Exceptions;
using Shared.Models.Device.Actions;
using Shared.Models.Enums;
using Shared.Models.Event.Date;
using Shared.Models.Event.Location;
using Xunit;

namespace Shared.Tests
{
    /// <summary>
    /// The BL over HTTP against the API replacement, as the app uses it.
    /// </summary>
    [Collection("PlannerApi")]
    public class PlannerApiTests
    {
        readonly PlannerApiFixture _api;

        public PlannerApiTests(PlannerApiFixture api)
        {
            _api = api;
        }

        static string NewAddress() => "ann" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.nl";

        /// <summary>
        /// Signs up and then confirms with the mailed code, so the returned device passes
        /// IsLoggedIn. MailedCode is read only after SignUp has returned, when the mail for this
        /// address has been printed.
        /// </summary>
        async Task<Device> SignedUp(string emailAddress)
        {
            var device = new Device(_api.Url);
            var registered = await device.AccountBL.SignUp("Ann", emailAddress, "secret1", "secret1");
            await device.AccountSAL.Confirm(new ConfirmDevice { Identifier = registered.Identifier, Code = _api.MailedCode(emailAddress) });
            return device;
        }

        [Fact]
        public async Task ADeviceIsLoggedInOnlyOnceConfirmedWithTheMailedCode()
        {
            var emailAddress = NewAddress();
            var device = new Device(_api.Url);
            var registered = await device.AccountBL.SignUp("Ann", emailAddress, "secret1", "secret1");

            // An unconfirmed device makes IsLoggedIn throw rather than return false. The key and
            // field name the pending confirmation.
            var refused = await Assert.ThrowsAsync<DTPUnauthorizedException>(() => device.AccountBL.IsLoggedIn());
            Assert.Equal("DeviceNotActivated", refused.Key);
            Assert.Equal("login_confirmation", refused.Field);

            await device.AccountSAL.Confirm(new ConfirmDevice { Identifier = registered.Identifier, Code = _api.MailedCode(emailAddress) });
            Assert.True(await device.AccountBL.IsLoggedIn());
            Assert.Equal("Ann", (await device.AccountBL.GetUser()).Name);
        }

        [Fact]
        public async Task LoginChecksTheCredentialsAndTheTokenKeys()
        {
            var emailAddress = NewAddress();
            await SignedUp(emailAddress);

            // A wrong password on a fresh device is refused with the credentials key.
            var wrong = await Assert.ThrowsAsync<DTPUnauthorizedException>(() => new Device(_api.Url).AccountBL.Login(emailAddress, "secret2"));
            Assert.Equal("Your_credentials_are_invalid", wrong.Key);

            // Logging in on a second device mails another code. MailedCode takes the last match,
            // so it returns this code and not the one from sign-up.
            var other = new Device(_api.Url);
            var device = await other.AccountBL.Login(emailAddress, "secret1");
            await other.AccountSAL.Confirm(new ConfirmDevice { Identifier = device.Identifier, Code = _api.MailedCode(emailAddress) });
            Assert.True(await other.AccountBL.IsLoggedIn());

            // This device signs its tokens with a key the server does not know, so a valid
            // identifier alone must not be enough.
            var forged = new Device(_api.Url, "another-private-key-that-the-server-does-not-know");
            // Writing the identifier straight into settings makes this device look as if it has
            // already logged in.
            forged.Settings.Values[Shared.Core.Interface.LocalSettingsKeys.Identifier] = device.Identifier;
            var refused = await Assert.ThrowsAsync<DTPUnauthorizedException>(() => forged.AccountBL.IsLoggedIn());
            Assert.Equal("Your_login_session_is_invalid__you_are_logged_out", refused.Key);
        }

        [Fact]
        public async Task AnEventIsCreatedAndItsOrganizerAnswersForADate()
        {
            var device = await SignedUp(NewAddress());
            Assert.True(await device.AccountBL.IsLoggedIn());

            var draft = await device.EventBL.CreateEventTemplate();
            Assert.Equal("Ann", draft.Organizer.Name);
            // A template with no title is refused with an argument exception.
            var untitled = await Assert.ThrowsAsync<DTPArgumentException>(() => device.EventBL.SaveEvent(draft));
            Assert.Equal("EventTitleRequiredEmpty", untitled.Key);

            draft.Title = "Dinner";
            draft.AddDate(new EventDate { StartDateTime = DateTime.Today.AddDays(3).AddHours(19) });
            draft.AddLocation(new EventLocation { Name = "Park", Address = "Main street 1" });
            var saved = await device.EventBL.SaveEvent(draft, sendInvitations: true);
            // Saving fills in the organizer key that the fresh template lacked.
            Assert.False(string.IsNullOrEmpty(saved.Organizer.OrganizerKey));
            Assert.Contains((await device.EventsBL.GetEvents()).OrganizerEvents, it => it.Title == "Dinner");

            // The organizer opens the saved event through its participant key, so it can answer as
            // a participant.
            var asParticipant = await device.EventBL.GetParticipantEvent(saved.Organizer.ParticipantKey);
            var date = asParticipant.Dates.Single();
            // This changes only the local copy. SetAvailability sends it and returns the server's
            // version, which the asserts then check.
            date.UpdateResponse(asParticipant, asParticipant.Participant, EventScore.Yes);
            var answered = await device.EventBL.SetAvailability(asParticipant);

            Assert.Equal(EventScore.Yes, answered.Dates.Single().GetResponse(answered.Participant).ScoreEnum);
            Assert.True(answered.Participant.HasResponded);

            var location = answered.Locations.Single();
            // The asserts read the same location object that was passed in, so the like and vote
            // count are expected on it after the call.
            await device.EventBL.LikeLocation(answered, location, true);
            Assert.True(location.DidLike(answered.Participant));
            Assert.Equal(1, location.Votes);
        }
    }
}
