/*
 * The kinds of image a venue may have.
 */
namespace Shared.Models.Locations
{
    public enum VenueImageType
    {
        Photo,
        Logo,
        Map
    }
}
