/*
 * Holds a review name and the rating read from the AverageRating field.
 */
using Newtonsoft.Json;

namespace Shared.Models.Locations
{
    public class Review
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("AverageRating")]
        public double Rating { get; set; }
    }
}
