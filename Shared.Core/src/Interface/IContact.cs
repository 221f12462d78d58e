namespace Shared.Core.Interface
{
    /// <summary>
    /// Someone who can be invited: a name and an e-mail address, either of which may be empty.
    /// </summary>
    public interface IContact
    {
        string Name { get; }
        string EmailAddress { get; }
    }
}
