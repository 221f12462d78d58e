using System.Collections.Generic;

using Platform.ICore.Permissions;

namespace Platform.ICore.Services.Contacts
{
    /// <summary>
    /// Reads the phone's contacts with their e-mail addresses and pictures.
    /// </summary>
    public interface IContactsService : IPermissionsService
    {
        IEnumerable<LocalContact> GetContacts();

        ContactImage GetContactThumbnail(string emailAddress);

        ContactImage GetContactThumbnail(LocalContact contact);

        void RegisterForUpdates();
    }

    /// <summary>
    /// A contact of the phone with one of its e-mail addresses.
    /// </summary>
    public class LocalContact
    {
        public string Id { get; set; }
        public string GivenName { get; set; }
        public string FamilyName { get; set; }
        public string EmailAddress { get; set; }
        public string EmailAddressType { get; set; }
        public bool HasImage { get; set; }

        /// <summary>
        /// Given and family name joined by a space.
        /// </summary>
        public string FullName => $"{GivenName} {FamilyName}".Trim();
    }

    /// <summary>
    /// A contact's picture.
    /// </summary>
    public class ContactImage
    {
        public byte[] Bytes { get; set; }
    }
}
