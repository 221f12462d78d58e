/*
 * Implements IImage by holding an image as a raw byte array.
 */
using Shared.Core.Interface;

namespace Shared.Models
{
    public class ImageData : IImage
    {
        public byte[] Bytes { get; set; }
    }
}
