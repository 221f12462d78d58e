namespace Zenriria.Core.Models.View.AddressBook
{
    /// <summary>
    /// A group of contacts as the address book lists it; an implementation is also a Row, which
    /// says what a tap does.
    /// </summary>
    public interface IGroupModel
    {
        string Name { get; }

        /// <summary>
        /// How many contacts the group has, as shown under its name.
        /// </summary>
        string AmountOfContacts { get; }
    }
}
