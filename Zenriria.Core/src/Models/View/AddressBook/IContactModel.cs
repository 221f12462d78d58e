namespace Zenriria.Core.Models.View.AddressBook
{
    /// <summary>
    /// A contact as the address book lists it; an implementation is also a Row, which says what a
    /// tap does.
    /// </summary>
    public interface IContactModel
    {
        string Name { get; }

        string EmailAddress { get; }

        /// <summary>
        /// Whether the contact has a picture; without one its initials are shown.
        /// </summary>
        bool HasImage { get; }

        /// <summary>
        /// The initials shown instead of a picture.
        /// </summary>
        string AvatarText { get; }
    }
}
