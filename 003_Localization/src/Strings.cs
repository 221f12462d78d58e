using System.Collections.Generic;

namespace Localization
{
    /// <summary>
    /// The app's labels and messages by key. A key without a text comes back as the key itself,
    /// so a missing text shows up on screen instead of failing.
    /// </summary>
    public class Strings
    {
        static readonly Dictionary<string, string> English = new Dictionary<string, string>
        {
            ["ErrorOccurred"] = "An error occurred, please try again.",
            ["Add"] = "Add",
            ["Done"] = "Done",
            ["Save"] = "Save",
            ["Cancel"] = "Cancel",
            ["Edit"] = "Edit",
            ["Remove"] = "Remove",
            ["Search"] = "Search",
            ["Name"] = "Name",
            ["Email_address"] = "E-mail address",
            ["Add_contact"] = "Add contact",
            ["Edit_contact"] = "Edit contact",
            ["Add_group"] = "Add group",
            ["Edit_group"] = "Rename group",
            ["Edit_name"] = "Rename",
            ["Edit_contacts"] = "Choose contacts",
            ["Amount_of_contacts"] = "{0} contacts",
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

        public string this[string key] => key != null && English.TryGetValue(key, out var text) ? text : key;
    }
}
