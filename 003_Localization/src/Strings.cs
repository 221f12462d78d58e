using System.Collections.Generic;
using System.Globalization;

namespace Localization
{
    /// <summary>
    /// The app's labels and messages by key. A key without a text comes back as the key itself,
    /// so a missing text shows up on screen instead of failing; in Dutch, a key
    /// without a Dutch text shows the English one.
    /// </summary>
    public class Strings
    {
        static readonly Dictionary<string, string> English = new Dictionary<string, string>
        {
            ["ErrorOccurred"] = "An error occurred, please try again.",
            ["Name"] = "Name",
            ["Account_type"] = "Account type",
            ["Account_Free"] = "Free",
            ["Account_Premium"] = "Premium",
            ["Account"] = "Account",
            ["Email_addresses"] = "E-mail addresses",
            ["Email_address"] = "E-mail address",
            ["Add_email_address"] = "Add e-mail address",
            ["Primary"] = "Primary",
            ["Make_primary"] = "Make primary",
            ["Remove"] = "Remove",
            ["PrimaryEmailAddressCannotBeRemoved"] = "The primary e-mail address cannot be removed.",
            ["Please_enter_the_email_address_of_the_participant"] = "Enter the e-mail address.",
            ["_is_already_linked_to_your_account"] = "This e-mail address is already linked to your account.",
            ["Password"] = "Password",
            ["Current_password"] = "Current password",
            ["New_password"] = "New password",
            ["Repeat_new_password"] = "Repeat new password",
            ["Password_changed"] = "Your password has been changed.",
            ["Calendar_feed"] = "Calendar feed",
            ["Activate"] = "Activate",
            ["App"] = "App",
            ["Language"] = "Language",
            ["Information"] = "Information",
            ["Version"] = "Version",
            ["Terms"] = "Terms of use",
            ["Terms_url"] = "https://www.zenriria.example/terms",
            ["Privacy"] = "Privacy policy",
            ["Privacy_url"] = "https://www.zenriria.example/privacy",
            ["Helpdesk"] = "Helpdesk",
            ["Helpdesk_description"] = "Questions or feedback? Write to us and we will answer by e-mail.",
            ["Your_message"] = "Your message",
            ["Helpdesk_sent"] = "Thank you, your message has been sent.",
            ["Log_out"] = "Log out",
            ["Save"] = "Save",
            ["Cancel"] = "Cancel",
            ["AccountIsRemoved"] = "This account has been removed.",
            ["YourAccountIsNotActivated"] = "Your account is not activated yet.",
            ["DeviceNotActivated"] = "Confirm this device with the code that was mailed to you.",
            ["LoginSessionInvalid"] = "Your login session is invalid.",
            ["Your_login_session_is_invalid__you_are_logged_out"] = "Your login session is invalid, you are logged out.",
            ["Your_credentials_are_invalid"] = "Your e-mail address or password is incorrect.",
            ["YourEmailRequired"] = "Your e-mail address is required.",
            ["EmailAddressInvalid"] = "This e-mail address is not valid.",
            ["EnterPassword"] = "Enter your password.",
            ["Name_required"] = "Your name is required.",
            ["CurrentPasswordMessage"] = "Enter your password.",
            ["NewPasswordMessage"] = "Enter a new password.",
            ["PasswordMinMessage"] = "The password needs at least 6 characters.",
            ["PasswordMismatch"] = "The passwords do not match.",
            ["EventTitleRequiredEmpty"] = "Give the event a title.",
            ["Select_one_or_more_dates"] = "Select one or more dates.",
            ["Please_enter_the_name_of_the_participant"] = "Enter the name.",
            ["Please_enter_a_comment"] = "Please enter a comment.",
            ["Social_login_unavailable"] = "Signing in with this account is not available right now.",
            ["Login_with_email"] = "Log in with e-mail",
            ["Login_with_Google"] = "Continue with Google",
            ["Login_with_Facebook"] = "Continue with Facebook",
            ["Sign_up"] = "Sign up",
            ["or"] = "or",
            ["Create_event"] = "Create event",
            ["Home_wizard_plan_title"] = "Plan together",
            ["Home_wizard_plan_text"] = "Create an event and propose dates and places.",
            ["Home_wizard_availability_title"] = "Everyone answers",
            ["Home_wizard_availability_text"] = "Participants say when and where they can.",
            ["Home_wizard_finalize_title"] = "Pick the best moment",
            ["Home_wizard_finalize_text"] = "Set the final date and let everyone know.",
            ["Events"] = "Events",
            ["Address_book"] = "Address book",
            ["_settings_"] = "Settings",
            ["No_events_yet"] = "No events yet",
            ["Create_your_first_event"] = "Create your first event and invite others.",
            ["Ok"] = "OK",
            ["Subscribe_to___"] = "Subscribe to ",
            ["ExportSendViaEmail"] = "Send via e-mail",
            ["My_events"] = "My events",
            ["Invitations"] = "Invitations",
            ["Archived"] = "Archived",
            ["Contacts"] = "Contacts",
            ["Groups"] = "Groups"
        };

        /// <summary>
        /// The settings screens' labels in Dutch, shown while the app's culture is Dutch.
        /// </summary>
        static readonly Dictionary<string, string> Dutch = new Dictionary<string, string>
        {
            ["_settings_"] = "Instellingen",
            ["Name"] = "Naam",
            ["Account_type"] = "Accounttype",
            ["Account_Free"] = "Gratis",
            ["Account"] = "Account",
            ["Email_addresses"] = "E-mailadressen",
            ["Password"] = "Wachtwoord",
            ["Calendar_feed"] = "Agendafeed",
            ["Activate"] = "Activeren",
            ["App"] = "App",
            ["Language"] = "Taal",
            ["Information"] = "Informatie",
            ["Helpdesk"] = "Helpdesk",
            ["Log_out"] = "Uitloggen"
        };

        public string this[string key] => key != null && (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "nl" && Dutch.TryGetValue(key, out var text) || English.TryGetValue(key, out text)) ? text : key;
    }
}
