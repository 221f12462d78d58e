using Shared.Models.AddressBook;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;

namespace Zenriria.Core.Models.View.AddressBook
{
    /// <summary>
    /// A group of the address book as a row; Data is the group.
    /// </summary>
    public class GroupModel : Row, IGroupModel
    {
        public GroupModel(AddressBookGroup group)
        {
            Group = group;
            Title = group.Name;
            Data = group;
        }

        public AddressBookGroup Group { get; }

        public string Name => Group.Name;

        public string AmountOfContacts => string.Format("Amount_of_contacts".Localize(), Group.Contacts.Count);
    }
}
