// Replacement of the planner API server: the user's address book of contacts and groups (what AddressBookSAL calls).
using System.Linq;
using Microsoft.AspNetCore.Routing;
using Shared.Models.AddressBook;

namespace PlannerApi
{
    /// <summary>
    /// Id 0 adds a contact or group, another id edits it; removing a contact takes it out of the
    /// groups too.
    /// </summary>
    public static class ContactEndpoints
    {
        public static void Map(IEndpointRouteBuilder app, Api api)
        {
            api.Get(app, "contact", call => AddressBookView(call.RequireUser()));
            api.Post(app, "contact/editcontact", EditContact);
            api.Post(app, "contact/deletecontact", DeleteContact);
            api.Post(app, "contact/editgroup", EditGroup);
            api.Post(app, "contact/deletegroup", DeleteGroup);
        }

        /// <summary>
        /// EditAddressBookContact (Id, Name, EmailAddress).
        /// </summary>
        static object EditContact(Call call)
        {
            var user = call.RequireUser();
            string name = call.String("Name")?.Trim();
            string email = call.String("EmailAddress")?.Trim();
            if (string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(email))
            {
                throw new ApiException(Errors.ContactNameRequired);
            }

            if (!string.IsNullOrEmpty(email) && (email.IndexOf('@') <= 0 || email.Contains(' ')))
            {
                throw new ApiException(Errors.EmailAddressInvalid);
            }

            var contact = FindContact(user, call.Int("Id"), true);
            if (contact == null)
            {
                contact = new ContactRecord { Id = call.Store.NextId() };
                user.Contacts.Add(contact);
            }

            contact.Name = string.IsNullOrWhiteSpace(name) ? email : name;
            contact.EmailAddress = string.IsNullOrWhiteSpace(email) ? null : email;
            return AddressBookView(user);
        }

        static object DeleteContact(Call call)
        {
            var user = call.RequireUser();
            var contact = FindContact(user, call.Int("Id"), false);
            user.Contacts.Remove(contact);
            foreach (var group in user.Groups)
            {
                group.ContactIds.Remove(contact.Id);
            }

            return AddressBookView(user);
        }

        /// <summary>
        /// EditAddressBookGroup (Id, Name, ContactIds): the members are the user's own contacts.
        /// </summary>
        static object EditGroup(Call call)
        {
            var user = call.RequireUser();
            string name = call.String("Name")?.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ApiException(Errors.GroupNameRequired);
            }

            var ids = Json.Array(call.Body, "ContactIds").Select(it => (int)it).Distinct().ToList();
            if (ids.Any(id => user.Contacts.All(it => it.Id != id)))
            {
                throw new ApiException(Errors.ContactNotFound);
            }

            int id = call.Int("Id");
            var group = id == 0 ? null : user.Groups.FirstOrDefault(it => it.Id == id) ?? throw new ApiException(Errors.GroupNotFound);
            if (group == null)
            {
                group = new GroupRecord { Id = call.Store.NextId() };
                user.Groups.Add(group);
            }

            group.Name = name;
            group.ContactIds.Clear();
            group.ContactIds.AddRange(ids);
            return AddressBookView(user);
        }

        static object DeleteGroup(Call call)
        {
            var user = call.RequireUser();
            var group = user.Groups.FirstOrDefault(it => it.Id == call.Int("Id")) ?? throw new ApiException(Errors.GroupNotFound);
            user.Groups.Remove(group);
            return AddressBookView(user);
        }

        static ContactRecord FindContact(UserRecord user, int id, bool newAllowed)
        {
            if (id == 0 && newAllowed)
            {
                return null;
            }

            return user.Contacts.FirstOrDefault(it => it.Id == id) ?? throw new ApiException(Errors.ContactNotFound);
        }

        static AddressBook AddressBookView(UserRecord user)
        {
            var book = new AddressBook();
            foreach (var contact in user.Contacts.OrderBy(it => it.Name))
            {
                book.Contacts.Add(Contact(contact));
            }

            foreach (var group in user.Groups.OrderBy(it => it.Name))
            {
                var item = new AddressBookGroup { Id = group.Id, Name = group.Name };
                foreach (var contact in group.ContactIds.Select(id => user.Contacts.FirstOrDefault(it => it.Id == id)).Where(it => it != null))
                {
                    item.Contacts.Add(Contact(contact));
                }

                book.Groups.Add(item);
            }

            return book;
        }

        static AddressBookContact Contact(ContactRecord contact)
        {
            return new AddressBookContact { Id = contact.Id, Name = contact.Name, EmailAddress = contact.EmailAddress };
        }
    }
}
