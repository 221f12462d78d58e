namespace Platform.ICore.Services.Locations
{
    /// <summary>
    /// Where the phone is: its coordinate and the country it is in.
    /// </summary>
    public class Location
    {
        public LocationCoordinate Coordinate { get; set; }

        /// <summary>
        /// Two-letter ISO country code, such as "NL".
        /// </summary>
        public string CountryCode { get; set; }
    }

    public class LocationCoordinate
    {
        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
