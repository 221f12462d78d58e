/*
 * Drives the app through command lists handed to Run, and searches the text Run returns for what
 * the app printed: screen dumps, dialogs, toasts and mailed messages. Each test starts logged out.
 * It gets there either through LogOut alone or after LogInNewUser has made an account that LogOut
 * then leaves. The sign-up test also restarts the app once more to check that the login survives.
 */
using System;
using System.Collections.Generic;
using Shared.Core.Interface;
using Xunit;
using Zenriria.Droid.Services;
using static Droid.Tests.Runner;

namespace Droid.Tests
{
    /// <summary>
    /// The account screens from the home screen of a device that is not logged in: sign-up with
    /// the device confirmation, login, and the forgotten password.
    /// </summary>
    public class AccountTests
    {
        static void LogOut()
        {
            // The app is quit before the stored identifier is removed, so the next "restart" finds
            // no identifier.
            Run("quit");
            new LocalSettingsService().RemoveKey(LocalSettingsKeys.Identifier);
        }

        /// <summary>
        /// This is an iterator, so MailedCode runs only when the enumeration reaches that yield. By
        /// then the sign-up commands before it have been handed out, so the code it reads comes
        /// after that sign-up.
        /// </summary>
        static IEnumerable<string> SignUpAndConfirm(string emailAddress)
        {
            yield return "restart";
            yield return "wait";
            yield return "tap SignupButtonContainer";
            yield return "wait";
            yield return "type NameTextField Ann";
            yield return "type EmailTextField " + emailAddress;
            yield return "type PasswordTextField secret1";
            yield return "type PasswordRepeatTextField secret1";
            yield return "tap SignupButton";
            yield return "wait";
            yield return "screen";
            yield return "tap ConfirmButton";
            yield return "wait";
            yield return "type TextField " + MailedCode(emailAddress);
            yield return "dialog \"Confirm\"";
            yield return "wait";
            yield return "screen";
        }

        [Fact]
        public void ANewUserSignsUpConfirmsTheDeviceAndStaysLoggedIn()
        {
            LogOut();
            // Makes a fresh address on each run: "new" plus the first 8 of the Guid's 32 hex
            // digits. This keeps the sign-up from meeting an account that an earlier run made.
            var emailAddress = "new" + Guid.NewGuid().ToString("N").Substring(0, 8) + "@example.nl";

            var output = Run(SignUpAndConfirm(emailAddress));
            // A separate run restarts the app, so this assertion shows that the confirmed device
            // is still logged in.
            var restarted = Run("restart", "wait", "screen", "quit");

            Assert.Contains("#EmailTextView TextView \"" + emailAddress + "\"", output);
            Assert.Contains("== MainActivity", output);
            Assert.Contains("== MainActivity", restarted);
        }

        [Fact]
        public void ALoginWithAWrongPasswordShowsTheCredentialsMessageAndTheRightOneAsksForTheCode()
        {
            var emailAddress = LogInNewUser();
            LogOut();

            // The wrong password's dialog is dismissed with OK. The right password is then
            // submitted with the keyboard action rather than the button.
            var output = Run("restart", "wait", "tap LoginWithEmailButtonContainer", "wait",
                             "type LoginEmailTextField " + emailAddress, "type LoginPasswordTextField wrong11", "tap LoginButton", "wait", "screen", "dialog \"OK\"",
                             "type LoginPasswordTextField secret1", "ime LoginPasswordTextField", "wait", "screen", "quit");

            Assert.Contains("-- dialog (AlertDialog) --\n  TextView \"Your e-mail address or password is incorrect.\"", output);
            Assert.Contains("#EmailSendToTextView TextView \"We mailed a confirmation code to\"", output);
            Assert.Matches("MAIL to " + emailAddress + ": your confirmation code is", output);
        }

        [Fact]
        public void AnEmptyEmailAddressShowsTheRequiredMessageOnTheEmailField()
        {
            LogOut();

            // The login button is tapped with every field empty, so the required-address error
            // should appear on the e-mail field's container.
            var output = Run("restart", "wait", "tap LoginWithEmailButtonContainer", "wait", "tap LoginButton", "wait", "screen", "quit");

            Assert.Contains("#LoginEmailTextFieldContainer TextInputLayout hint=\"E-mail address\" error=\"Your e-mail address is required.\"", output);
        }

        [Fact]
        public void AForgottenPasswordIsMailed()
        {
            var emailAddress = LogInNewUser();
            LogOut();

            // The address is typed before the reset link is tapped, and the assertions expect the
            // new password to be mailed to that address.
            var output = Run("restart", "wait", "tap LoginWithEmailButtonContainer", "wait",
                             "type LoginEmailTextField " + emailAddress, "tap ResetPasswordTextView", "wait", "screen", "quit");

            Assert.Contains("MAIL to " + emailAddress + ": your password was reset", output);
            Assert.Contains("toast: A new password was mailed to you.", output);
        }
    }
}
