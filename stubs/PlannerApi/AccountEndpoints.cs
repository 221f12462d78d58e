// Replacement of the planner API server: accounts, devices and e-mail addresses (what AccountSAL and EmailSAL call).
using System.Linq;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;
using Shared.Models.Device;
using Shared.Models.Enums;

namespace PlannerApi
{
    /// <summary>
    /// Sign-up, login and device confirmation by a mailed code, the session check that hands out
    /// the user key, and the account's own data (name, password, e-mail addresses, calendar feed).
    /// </summary>
    public static class AccountEndpoints
    {
        public static void Map(IEndpointRouteBuilder app, Api api)
        {
            api.Post(app, "account/RegisterDeviceLogin", RegisterDeviceLogin);
            api.Post(app, "account/logindevice", LoginDevice);
            api.Post(app, "account/activateuserdevice", ActivateUserDevice);
            api.Post(app, "account/getuserkeybydevice", GetUserKeyByDevice);
            api.Post(app, "account/unregisterdevice", UnregisterDevice);
            api.Post(app, "account/SyncApplicationGuidAndDevice", SyncApplicationGuidAndDevice);
            api.Get(app, "account", call => UserView(call.RequireUser()));
            api.Post(app, "account/edit", Edit);
            api.Post(app, "account/ActivateCalendarFeed", ActivateCalendarFeed);
            api.Post(app, "account/forgotpassword", ForgotPassword);
            api.Post(app, "account/editpassword", EditPassword);
            api.Post(app, "account/AddEmailAddress", AddEmailAddress);
            api.Post(app, "account/EditEmailAddress", EditEmailAddress);
            api.Post(app, "account/RemoveEmailAddress", RemoveEmailAddress);
            api.Post(app, "account/SetPrimaryEmailAddress", SetPrimaryEmailAddress);
        }

        /// <summary>
        /// LoginDeviceModel (Name, Email, Password, DeviceType): a new e-mail address makes a new
        /// user and a device that waits for the mailed code; a known one is refused.
        /// </summary>
        static object RegisterDeviceLogin(Call call)
        {
            string name = call.String("Name")?.Trim();
            string email = call.String("Email")?.Trim();
            string password = call.String("Password");

            RequireEmail(email);
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ApiException(Errors.NameRequired);
            }

            CheckPassword(password);
            if (call.Store.FindUserByEmail(email) != null)
            {
                throw new ApiException(Errors.EmailAddressAlreadyExists);
            }

            var user = new UserRecord { Key = Store.NewKey(), Name = name, Password = password };
            user.Emails.Add(new EmailRecord { Id = call.Store.NextId(), Address = email.ToLowerInvariant(), IsPrimary = true });
            call.Store.Users.Add(user);

            return NewDevice(call, user, email, call.Int("DeviceType"), null);
        }

        /// <summary>
        /// LoginAccount (EmailAddress, Password, DeviceType, DeviceToken): every login registers a
        /// new device that waits for the mailed code.
        /// </summary>
        static object LoginDevice(Call call)
        {
            string email = call.String("EmailAddress")?.Trim();
            RequireEmail(email);

            var user = call.Store.FindUserByEmail(email);
            if (user == null || user.Password != call.String("Password"))
            {
                throw new ApiException(Errors.CredentialsInvalid);
            }

            return NewDevice(call, user, email, call.Int("DeviceType"), call.String("DeviceToken"));
        }

        static Device NewDevice(Call call, UserRecord user, string email, int deviceType, string deviceToken)
        {
            var device = new DeviceRecord
            {
                Identifier = Store.NewKey(),
                UserKey = user.Key,
                Code = Store.NewCode(),
                DeviceType = deviceType,
                DeviceToken = deviceToken
            };
            call.Store.Devices[device.Identifier] = device;
            call.Store.Mail(email, $"your confirmation code is {device.Code}");

            return new Device(deviceType) { Identifier = device.Identifier, DeviceToken = deviceToken, EmailAddress = email };
        }

        /// <summary>
        /// ConfirmDevice (Identifier, Code): the mailed code activates the device and its account.
        /// </summary>
        static object ActivateUserDevice(Call call)
        {
            var device = FindDevice(call, call.String("Identifier"));
            if (!device.Activated)
            {
                if (string.IsNullOrEmpty(call.String("Code")) || call.String("Code").Trim() != device.Code)
                {
                    throw new ApiException(Errors.ConfirmationCodeInvalid);
                }

                device.Activated = true;
            }

            var user = call.Store.FindUser(device.UserKey);
            user.Activated = true;

            return DeviceView(device, user);
        }

        /// <summary>
        /// Device (Identifier): the confirmed device gets the user key as its UserToken, which the
        /// app then sends as the "user" claim of every token.
        /// </summary>
        static object GetUserKeyByDevice(Call call)
        {
            var device = FindDevice(call, call.String("Identifier"));
            if (!device.Activated)
            {
                throw new ApiException(Errors.DeviceNotActivated);
            }

            if (!string.IsNullOrEmpty(call.String("DeviceToken")))
            {
                device.DeviceToken = call.String("DeviceToken");
            }

            return DeviceView(device, call.Store.FindUser(device.UserKey));
        }

        static object UnregisterDevice(Call call)
        {
            string identifier = call.String("Identifier");
            if (!string.IsNullOrEmpty(identifier))
            {
                call.Store.Devices.Remove(identifier);
            }

            return true;
        }

        /// <summary>
        /// Device (Identifier, DeviceToken, DeviceType): stores the notification token of a device.
        /// </summary>
        static object SyncApplicationGuidAndDevice(Call call)
        {
            var device = FindDevice(call, call.String("Identifier"));
            device.DeviceToken = call.String("DeviceToken");
            if (call.Int("DeviceType") != 0)
            {
                device.DeviceType = call.Int("DeviceType");
            }

            return true;
        }

        static DeviceRecord FindDevice(Call call, string identifier)
        {
            if (string.IsNullOrEmpty(identifier) || !call.Store.Devices.TryGetValue(identifier, out var device) || call.Store.FindUser(device.UserKey) == null)
            {
                throw new ApiException(Errors.LoginSessionInvalid);
            }

            return device;
        }

        static Device DeviceView(DeviceRecord device, UserRecord user)
        {
            return new Device(device.DeviceType)
            {
                Identifier = device.Identifier,
                DeviceToken = device.DeviceToken,
                EmailAddress = user.PrimaryEmail,
                UserToken = device.Activated ? user.Key : null
            };
        }

        /// <summary>
        /// User: only the name is changed here; addresses have their own calls.
        /// </summary>
        static object Edit(Call call)
        {
            var user = call.RequireUser();
            string name = call.String("Name")?.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ApiException(Errors.NameRequired);
            }

            user.Name = name;
            return UserView(user);
        }

        static object ActivateCalendarFeed(Call call)
        {
            var user = call.RequireUser();
            if (string.IsNullOrEmpty(user.CalendarFeedUrl))
            {
                user.CalendarFeedUrl = $"{call.BaseUrl}/calendar/{Store.NewKey()}.ics";
            }

            return UserView(user);
        }

        /// <summary>
        /// ForgotPassword (EmailAddress): a known address gets a new password by mail; an unknown
        /// one is answered the same way, so addresses cannot be probed.
        /// </summary>
        static object ForgotPassword(Call call)
        {
            string email = call.String("EmailAddress")?.Trim();
            RequireEmail(email);

            var user = call.Store.FindUserByEmail(email);
            if (user != null)
            {
                user.Password = "pw" + Store.NewCode();
                call.Store.Mail(email, $"your password was reset, your new password is {user.Password}");
            }

            return true;
        }

        /// <summary>
        /// SetPassword (OldPassword, Password, PasswordConfirmation).
        /// </summary>
        static object EditPassword(Call call)
        {
            var user = call.RequireUser();
            if (user.Password != call.String("OldPassword"))
            {
                throw new ApiException(Errors.CurrentPasswordInvalid);
            }

            string password = call.String("Password");
            CheckPassword(password);
            if (call.Body.ContainsKey("PasswordConfirmation") && password != call.String("PasswordConfirmation"))
            {
                throw new ApiException(Errors.PasswordMismatch);
            }

            user.Password = password;
            return true;
        }

        static object AddEmailAddress(Call call)
        {
            var user = call.RequireUser();
            string email = call.String("EmailAddress")?.Trim().ToLowerInvariant();
            RequireEmail(email);
            CheckFree(call, user, email);

            user.Emails.Add(new EmailRecord { Id = call.Store.NextId(), Address = email });
            call.Store.Mail(email, $"this address was added to the account of {user.Name}");
            return UserView(user);
        }

        /// <summary>
        /// EditEmailAddress (OldEmailAddress, NewEmailAddress).
        /// </summary>
        static object EditEmailAddress(Call call)
        {
            var user = call.RequireUser();
            var email = FindEmail(user, call.String("OldEmailAddress"));
            string address = call.String("NewEmailAddress")?.Trim().ToLowerInvariant();
            RequireEmail(address);
            if (!Store.SameEmail(address, email.Address))
            {
                CheckFree(call, user, address);
            }

            email.Address = address;
            return UserView(user);
        }

        static object RemoveEmailAddress(Call call)
        {
            var user = call.RequireUser();
            var email = FindEmail(user, call.String("EmailAddress"));
            if (email.IsPrimary)
            {
                throw new ApiException(Errors.PrimaryEmailAddressCannotBeRemoved);
            }

            user.Emails.Remove(email);
            return UserView(user);
        }

        static object SetPrimaryEmailAddress(Call call)
        {
            var user = call.RequireUser();
            var email = FindEmail(user, call.String("EmailAddress"));
            foreach (var item in user.Emails)
            {
                item.IsPrimary = item == email;
            }

            return UserView(user);
        }

        static EmailRecord FindEmail(UserRecord user, string address)
        {
            return user.Emails.FirstOrDefault(it => Store.SameEmail(it.Address, address)) ?? throw new ApiException(Errors.EmailAddressNotFound);
        }

        static void CheckFree(Call call, UserRecord user, string address)
        {
            if (user.HasEmail(address))
            {
                throw new ApiException(Errors.EmailAddressAlreadyLinked);
            }

            if (call.Store.FindUserByEmail(address) != null)
            {
                throw new ApiException(Errors.EmailAddressAlreadyExists);
            }
        }

        static void RequireEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                throw new ApiException(Errors.EmailAddressRequired);
            }

            int at = email.IndexOf('@');
            if (at <= 0 || at != email.LastIndexOf('@') || email.IndexOf('.', at) < at + 2 || email.EndsWith(".") || email.Contains(' '))
            {
                throw new ApiException(Errors.EmailAddressInvalid);
            }
        }

        static void CheckPassword(string password)
        {
            if (string.IsNullOrEmpty(password) || password.Length < 6)
            {
                throw new ApiException(Errors.PasswordTooShort);
            }
        }

        /// <summary>
        /// The User model's JSON (its AccountType binds a private member, so it is written here).
        /// </summary>
        public static JObject UserView(UserRecord user)
        {
            return new JObject
            {
                ["MainEmailAddress"] = user.PrimaryEmail,
                ["EmailAddresses"] = new JArray(user.Emails.Select(it => new JObject
                {
                    ["Id"] = it.Id,
                    ["EmailAddress"] = it.Address,
                    ["IsPrimary"] = it.IsPrimary,
                    ["Status"] = (int)EmailStatus.Confirmed
                })),
                ["AccountType"] = AccountType.Free.ToString(),
                ["CalendarFeedURL"] = user.CalendarFeedUrl,
                ["Name"] = user.Name,
                ["Image"] = null,
                ["SmsEnabled"] = false,
                ["HasPassword"] = true
            };
        }
    }
}
