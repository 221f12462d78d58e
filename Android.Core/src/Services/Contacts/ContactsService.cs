/*
 * Loads device contacts that have at least one e-mail address and serves them through a cache
 * service, and reads contact thumbnails on demand. Name rows from the contacts Data table become
 * contacts keyed by raw contact id. These are joined with all e-mail rows by that id, giving one
 * entry per address. The result is stored in the cache, and a content observer registered at
 * construction clears it whenever contacts change, so the next GetContacts call rebuilds it.
 * Thumbnails are looked up in the cache first and otherwise read from the provider and added to
 * it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime;

using Android.App;
using Android.Core.Extensions;

using Android.Database;
using Android.Net;
using Android.Provider;

using Platform.ICore.Permissions;
using Platform.ICore.Services.Contacts;
using Platform.ICore.Services.Contacts.Caching;

using Uri = Android.Net.Uri;

namespace Android.Core.Services.Contacts
{
    public class ContactsService : PermissionsService, IContactsService
    {
        #region Models

        public class AndroidContact : LocalContact
        {
            public string ThumbnailUri { get; set; }
        }

        public class AndroidContactEmailAddress
        {
            public string EmailAddress { get; set; }
            public string EmailAddressType { get; set; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// The cache must be assigned before GetContacts runs, since that call reads and fills it.
        /// This warm-up returns early and loads nothing when permission is missing.
        /// </summary>
        public ContactsService(IContactsCacheService contactsCacheService)
        {
            _contactsCacheService = contactsCacheService;

            GetContacts();
            RegisterForUpdates();
        }

        #endregion

        #region Properties

        readonly IContactsCacheService _contactsCacheService;

        public override IEnumerable<string> Names => new List<string>
        {
            Android.Manifest.Permission.ReadContacts
        };

        static readonly Uri _contactsUri = ContactsContract.Data.ContentUri;
        static readonly Uri _emailUri = ContactsContract.CommonDataKinds.Email.ContentUri;

        /// <summary>
        /// On the Data table, name rows hold the given name in data2 and the family name in data3;
        /// on e-mail rows, data1 is the address and data2 is its type.
        /// </summary>
        static readonly string[] _contactProjection = {
            "contact_id",
            "raw_contact_id",
            "photo_thumb_uri",
            "data2",
            "data3"
        };

        static readonly string[] _emailProjection = {
            "raw_contact_id",
            "data1",
            "data2"
        };

        #endregion

        #region Functions

        static ICursor GetContactsCursor()
        {
            // Selects only structured-name rows, giving one row per raw contact that has a name.
            var mimeType = "vnd.android.cursor.item/name";

            var selection =
                $"mimetype = '{mimeType}'";
            return CursorExtensions.CreateCursor(_contactsUri, _contactProjection,
                selection);
        }

        static ICursor GetContactCursor(string id)
        {
            var mimeType = "vnd.android.cursor.item/name";

            // Parsing to long means only digits reach the selection string; an id that does not
            // parse yields null instead of a query.
            if (!long.TryParse(id, out var rawContactId))
                return null;

            var selection =
                $"mimetype = '{mimeType}' AND raw_contact_id = {rawContactId}";
            return CursorExtensions.CreateCursor(_contactsUri, _contactProjection,
                selection);
        }

        static ICursor GetEmailsCursor()
        {
            // With no selection, every e-mail row on the device is read.
            return CursorExtensions.CreateCursor(_emailUri, _emailProjection);
        }

        /// <summary>
        /// Resets the cache whenever the phone's contacts change.
        /// </summary>
        public void RegisterForUpdates()
        {
            // Descendant URIs are observed too, and the handler on the main looper delivers change
            // callbacks on the main thread. Each call adds another observer; the constructor calls
            // it once.
            Application.Context.ContentResolver.RegisterContentObserver(ContactsContract.Contacts.ContentUri, true,
                new ContactsContentObserver(new Android.OS.Handler(Android.OS.Looper.MainLooper), _contactsCacheService));
        }

        static Uri GetThumbnailUri(ICursor cursor)
        {
            return Uri.Parse(cursor.GetString("photo_thumb_uri"));
        }

        static AndroidContact GetContact(ICursor cursor)
        {
            var thumbnailUri = cursor.GetString("photo_thumb_uri");

            // Id is the raw contact id, not the aggregate contact id, and it must match the key
            // GetEmails uses for the join. HasImage only records that a thumbnail URI exists.
            return new AndroidContact
            {
                Id = cursor.GetString("raw_contact_id"),
                GivenName = cursor.GetString("data2"),
                FamilyName = cursor.GetString("data3"),
                ThumbnailUri = thumbnailUri,
                HasImage = thumbnailUri != null
            };
        }

        static Dictionary<string, List<AndroidContactEmailAddress>> GetEmails()
        {
            var result = new Dictionary<string, List<AndroidContactEmailAddress>>();
            var cursor = GetEmailsCursor();

            try
            {
                // Addresses are grouped by raw contact id, so a contact with two addresses gets a
                // list of two. Any exception is logged, and the entries read so far are still
                // returned.
                if (cursor.Count > 0)
                {
                    while (cursor.MoveToNext())
                    {
                        var contactId = cursor.GetString("raw_contact_id");
                        var emailAddress = cursor.GetString("data1");
                        var emailAddressType = cursor.GetString("data2");

                        if (!result.ContainsKey(contactId))
                            result.Add(contactId, new List<AndroidContactEmailAddress>());

                        result[contactId].Add(new AndroidContactEmailAddress
                        {
                            EmailAddress = emailAddress,
                            EmailAddressType = emailAddressType
                        });
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                cursor.Close();
            }

            return result;
        }

        #endregion

        #region Methods

        public IEnumerable<LocalContact> GetContacts()
        {
            if (GetPermissionStatus() != PermissionStatus.Granted)
                return null;

            // A filled cache wins over the provider, so results stay the same until the observer
            // resets the cache.
            if (_contactsCacheService.HasContacts())
                return _contactsCacheService.GetContacts();

            var contactsCursor = GetContactsCursor();
            if (contactsCursor == null || contactsCursor.Count == 0)
            {
                contactsCursor?.Close();
                return null;
            }

            var contacts = new List<LocalContact>();
            try
            {
                // An exception while mapping rows is swallowed, leaving the contacts read before
                // it.
                if (contactsCursor.Count > 0)
                    while (contactsCursor.MoveToNext())
                        contacts.Add(GetContact(contactsCursor));
            }
            catch (Exception) { }
            finally
            {
                contactsCursor.Close();
            }

            var emailContacts = new List<LocalContact>();
            foreach (var item in GetEmails())
            {
                // Each e-mail group does a linear search. The cast holds because the list only
                // contains AndroidContact objects from GetContact. E-mail rows whose raw contact
                // has no name row are skipped.
                var contact = (AndroidContact)contacts.Find(localContact => localContact.Id == item.Key);
                if (contact == null)
                    continue;

                // Each address gets its own copy of the contact, so the list holds the contact once
                // per address.
                foreach (var androidContactEmailAddress in item.Value)
                {
                    emailContacts.Add(new AndroidContact
                    {
                        Id = contact.Id,
                        GivenName = contact.GivenName,
                        FamilyName = contact.FamilyName,
                        ThumbnailUri = contact.ThumbnailUri,
                        HasImage = contact.HasImage,
                        EmailAddress = androidContactEmailAddress.EmailAddress,
                        EmailAddressType = androidContactEmailAddress.EmailAddressType
                    });
                }
            }

            // Only contacts with at least one e-mail address go into the cache, and the return value
            // is that same list, so a later call from the cache answers alike.
            _contactsCacheService.SetContacts(emailContacts);

            return emailContacts;
        }

        public ContactImage GetContactThumbnail(string emailAddress)
        {
            if (GetPermissionStatus() != PermissionStatus.Granted)
                return null;

            if (!_contactsCacheService.HasContacts())
                return null;

            // Searches only the cache, so an empty cache gives null rather than a provider load.
            // When several entries share the address the first one wins. No match passes null,
            // which the overload turns into null.
            var contact = _contactsCacheService.GetContacts().FirstOrDefault(cachedContact => cachedContact.EmailAddress == emailAddress);
            return GetContactThumbnail(contact);
        }

        public ContactImage GetContactThumbnail(LocalContact contact)
        {
            if (GetPermissionStatus() != PermissionStatus.Granted || contact == null || !contact.HasImage)
                return null;

            var image = _contactsCacheService.GetContactThumbnail(contact);

            if (image != null)
                return image;

            // The thumbnail URI is re-read from the contact's name row rather than taken from the
            // cached ThumbnailUri.
            var contactCursor = GetContactCursor(contact.Id);
            if (contactCursor == null || contactCursor.Count == 0)
            {
                contactCursor?.Close();
                return null;
            }

            try
            {
                if (contactCursor.Count > 0)
                {
                    contactCursor.MoveToFirst();

                    // The whole image is copied into memory, stored in the cache against the
                    // contact, and returned. Any failure in opening or copying is logged and ends
                    // in null.
                    using var imageStream = Android.App.Application.Context.ContentResolver.OpenInputStream(GetThumbnailUri(contactCursor));

                    using var ms = new MemoryStream();
                    imageStream.CopyTo(ms);
                    imageStream.Flush();

                    image = new ContactImage
                    {
                        Bytes = ms.ToArray()
                    };

                    _contactsCacheService.AddContactThumbnail(contact, image);
                    return image;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
                contactCursor.Close();
            }

            return null;
        }

        #endregion
    }
}
