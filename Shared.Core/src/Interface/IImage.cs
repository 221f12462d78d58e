namespace Shared.Core.Interface
{
    /// <summary>
    /// An image held as raw bytes.
    /// </summary>
    public interface IImage
    {
        byte[] Bytes { get; set; }
    }
}
