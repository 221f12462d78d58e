using System.Collections.Generic;
using System.Linq;

namespace Platform.ICore.Services.Contacts.Caching
{
    /// <summary>
    /// Keeps the contacts read from the phone and their pictures until reset.
    /// </summary>
    public interface IContactsCacheService
    {
        bool HasContacts();
        IEnumerable<LocalContact> GetContacts();
        void SetContacts(IEnumerable<LocalContact> contacts);
        ContactImage GetContactThumbnail(LocalContact contact);
        void AddContactThumbnail(LocalContact contact, ContactImage image);
        void Reset();
    }

    /// <summary>
    /// The contacts cache in memory.
    /// </summary>
    public class ContactsCacheService : IContactsCacheService
    {
        List<LocalContact> _contacts;
        readonly Dictionary<string, ContactImage> _thumbnails = new Dictionary<string, ContactImage>();

        /// <summary>
        /// True once contacts were stored and not reset since.
        /// </summary>
        public bool HasContacts() => _contacts != null;

        public IEnumerable<LocalContact> GetContacts() => _contacts;

        public void SetContacts(IEnumerable<LocalContact> contacts) => _contacts = contacts?.ToList();

        public ContactImage GetContactThumbnail(LocalContact contact) => _thumbnails.TryGetValue(contact.Id, out var image) ? image : null;

        public void AddContactThumbnail(LocalContact contact, ContactImage image) => _thumbnails[contact.Id] = image;

        /// <summary>
        /// Forgets the contacts and pictures, so the next read asks the phone again.
        /// </summary>
        public void Reset()
        {
            _contacts = null;
            _thumbnails.Clear();
        }
    }
}
