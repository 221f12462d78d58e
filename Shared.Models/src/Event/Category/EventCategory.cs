/*
 * Describes event categories with their subcategory titles, label, background cover and font code.
 * EventCategoryTitle holds the key and label of one subcategory.
 */
using Newtonsoft.Json;
using Shared.Core.Extensions;
using Shared.Models.Event.Cover;
using System.Collections.Generic;

namespace Shared.Models.Event.Category
{
    [JsonObject]
    public class EventCategory
    {
        [JsonProperty(PropertyName = "Id")]
        public int Id { get; set; }
        /// <summary>
        /// The JSON field "Key" is read into Name.
        /// </summary>
        [JsonProperty(PropertyName = "Key")]
        public string Name { get; set; }
        [JsonProperty(PropertyName = "ImageKey")]
        public string ImageKey { get; set; }
        [JsonProperty(PropertyName = "Subcategories")]
        public IEnumerable<EventCategoryTitle> Subcategories { get; set; }
        [JsonProperty(PropertyName = "Label")]
        public string Label { get; set; }
        [JsonProperty(PropertyName = "Background")]
        public EventCover EventBackground { get; set; }
        [JsonProperty(PropertyName = "FontCode")]
        public string FontCode { get; set; }

        /// <summary>
        /// Computed on each read by passing FontCode to the ToHex extension. Nothing is stored, so
        /// the value always follows the current FontCode.
        /// </summary>
        public string FontHex => FontCode.ToHex();
    }

    [JsonObject]
    public class EventCategoryTitle
    {
        [JsonProperty(PropertyName = "Key")]
        public string Key { get; set; }
        [JsonProperty(PropertyName = "Label")]
        public string Label { get; set; }
    }
}
