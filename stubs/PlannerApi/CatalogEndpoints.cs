// Replacement of the planner API server: categories, cover banners, content meta, helpdesk and the venue look-up.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Shared.Models.Event.Category;
using Shared.Models.Event.Cover;
using Shared.Models.Event.Cover.Request;
using Shared.Models.Event.Meta;
using Shared.Models.Locations;

namespace PlannerApi
{
    /// <summary>
    /// One category of events the server offers, with its subcategories and its icon font code.
    /// </summary>
    public record CategoryDefinition(int Id, string Name, string Label, string FontCode, (string Key, string Label)[] Subcategories);

    /// <summary>
    /// A venue of the look-up, with the categories it suits.
    /// </summary>
    public record VenueDefinition(string Key, string Name, string Address, string Country, double Lat, double Lng, string Description, string OpeningHours, int[] Categories);

    /// <summary>
    /// The fixed lists the planner offers: event categories and their covers, and a small set of
    /// venues searched by text and ordered by country and distance.
    /// </summary>
    public static class CatalogEndpoints
    {
        public static readonly CategoryDefinition[] Categories =
        {
            new CategoryDefinition(1, "dinner", "Dinner", "e900", new[] { ("lunch", "Lunch"), ("dinner", "Dinner"), ("drinks", "Drinks") }),
            new CategoryDefinition(2, "meeting", "Meeting", "e901", new[] { ("meeting", "Meeting"), ("call", "Call"), ("workshop", "Workshop") }),
            new CategoryDefinition(3, "sports", "Sports", "e902", new[] { ("football", "Football"), ("running", "Running"), ("tennis", "Tennis") }),
            new CategoryDefinition(4, "party", "Party", "e903", new[] { ("birthday", "Birthday"), ("wedding", "Wedding"), ("reunion", "Reunion") }),
            new CategoryDefinition(5, "outing", "Day out", "e904", new[] { ("museum", "Museum"), ("cinema", "Cinema"), ("walk", "Walk") }),
            new CategoryDefinition(6, "other", "Other", "e905", new (string, string)[0])
        };

        public static readonly VenueDefinition[] Venues =
        {
            new VenueDefinition("venue-de-kas", "Restaurant De Kas", "Kamerlingh Onneslaan 3, Amsterdam", "NL", 52.3552, 4.9297, "Restaurant in a greenhouse", "Mon-Sat 12:00-22:00", new[] { 1, 4 }),
            new VenueDefinition("venue-cafe-loetje", "Cafe Loetje", "Johannes Vermeerstraat 52, Amsterdam", "NL", 52.3533, 4.8856, "Cafe known for its steak", "Daily 11:00-23:00", new[] { 1 }),
            new VenueDefinition("venue-pllek", "Pllek", "TT Neveritaweg 59, Amsterdam", "NL", 52.3997, 4.8931, "Beach bar by the IJ", "Daily 09:30-01:00", new[] { 1, 4 }),
            new VenueDefinition("venue-rijksmuseum", "Rijksmuseum", "Museumstraat 1, Amsterdam", "NL", 52.3600, 4.8852, "National museum of art and history", "Daily 09:00-17:00", new[] { 5 }),
            new VenueDefinition("venue-vondelpark", "Vondelpark", "Vondelpark, Amsterdam", "NL", 52.3580, 4.8686, "City park for a walk or a run", "Always open", new[] { 3, 5 }),
            new VenueDefinition("venue-olympisch-stadion", "Olympisch Stadion", "Olympisch Stadion 2, Amsterdam", "NL", 52.3434, 4.8540, "Stadium and running track", "Mon-Fri 08:00-22:00", new[] { 3 }),
            new VenueDefinition("venue-b-amsterdam", "B. Amsterdam", "Johan Huizingalaan 763a, Amsterdam", "NL", 52.3490, 4.8350, "Meeting rooms and workshop space", "Mon-Fri 08:00-18:00", new[] { 2 }),
            new VenueDefinition("venue-tivoli", "TivoliVredenburg", "Vredenburgkade 11, Utrecht", "NL", 52.0929, 5.1128, "Concert hall and party venue", "Daily 10:00-02:00", new[] { 4, 5 }),
            new VenueDefinition("venue-de-rotterdam", "Hotel New York", "Koninginnenhoofd 1, Rotterdam", "NL", 51.9036, 4.4843, "Hotel, restaurant and meeting rooms", "Daily 07:00-01:00", new[] { 1, 2 }),
            new VenueDefinition("venue-grote-markt", "Cafe Het Elfde Gebod", "Zeedijk 5, Amsterdam", "NL", 52.3762, 4.9003, "Belgian beer cafe", "Daily 16:00-01:00", new[] { 1, 4 }),
            new VenueDefinition("venue-bozar", "Bozar", "Rue Ravenstein 23, Brussels", "BE", 50.8440, 4.3596, "Centre for fine arts", "Tue-Sun 10:00-18:00", new[] { 5 }),
            new VenueDefinition("venue-borough", "Borough Market", "8 Southwark Street, London", "GB", 51.5055, -0.0910, "Food market", "Tue-Sun 10:00-17:00", new[] { 1, 5 })
        };

        public static void Map(IEndpointRouteBuilder app, Api api)
        {
            api.Get(app, "event/categories", GetCategories);
            api.Post(app, "eventbanners", GetBanners);
            api.Post(app, "event/GetContentMeta", GetContentMeta);
            api.Post(app, "helpdesk", Helpdesk);
            api.GetBare(app, "venues/search", SearchVenues);
            api.PostBare(app, "venues/suggestions", SuggestVenues);
            api.GetBare(app, "venues/venue", GetVenue);
        }

        /// <summary>
        /// event/categories?size=1: every category with its subcategories, label, font code and cover.
        /// </summary>
        static object GetCategories(Call call)
        {
            return new EventCategories
            {
                Categories = Categories.Select(it => new EventCategory
                {
                    Id = it.Id,
                    Name = it.Name,
                    Label = it.Label,
                    FontCode = it.FontCode,
                    ImageKey = it.Name + "-1",
                    EventBackground = Cover(call, it.Name + "-1", false),
                    Subcategories = it.Subcategories.Select(sub => new EventCategoryTitle { Key = sub.Key, Label = sub.Label }).ToList()
                }).ToList()
            };
        }

        /// <summary>
        /// EventCoverRequest (category, event_image_key, subscription_id): the category's covers,
        /// or all of them, after the event's own uploaded image.
        /// </summary>
        static object GetBanners(Call call)
        {
            int category = call.Int("category");
            var covers = new List<EventCover>();
            string own = call.String("event_image_key");
            if (!string.IsNullOrEmpty(own) && !Categories.Any(it => own.StartsWith(it.Name + "-", StringComparison.Ordinal)))
            {
                covers.Add(Cover(call, own, true));
            }

            foreach (var item in Categories.Where(it => category == 0 || it.Id == category))
            {
                for (int i = 1; i <= 3; i++)
                {
                    covers.Add(Cover(call, $"{item.Name}-{i}", false));
                }
            }

            return new CoverResult { Covers = covers };
        }

        static EventCover Cover(Call call, string key, bool own)
        {
            string url = $"{call.BaseUrl}/images/covers/{Uri.EscapeDataString(key)}";
            return new EventCover
            {
                Key = key,
                Mask = !own,
                IsDeleteable = own,
                Preview = new EventCoverUrls { Small = url + "-small.png", Medium = url + "-medium.png", Large = url + "-large.png", XLarge = url + "-xlarge.png" }
            };
        }

        /// <summary>
        /// RequestEventMeta (evn_name, evn_description, evn_category): the campaign is the
        /// subcategory or category that the title or description names, else the chosen category.
        /// </summary>
        static object GetContentMeta(Call call)
        {
            string text = (call.String("evn_name") + " " + call.String("evn_description")).ToLowerInvariant();
            var words = text.Split(new[] { ' ', ',', '.', '!', '?', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string campaign = Categories.SelectMany(it => it.Subcategories.Select(sub => sub.Key)).FirstOrDefault(key => words.Contains(key)) ??
                              Categories.FirstOrDefault(it => words.Contains(it.Name))?.Name ??
                              Categories.FirstOrDefault(it => it.Id == call.Int("evn_category"))?.Name;

            return new EventMeta { Campaign = campaign };
        }

        /// <summary>
        /// HelpdeskRequest (name, email_address, subject, body, tags): printed as the desk would receive it.
        /// </summary>
        static object Helpdesk(Call call)
        {
            if (string.IsNullOrWhiteSpace(call.String("body")))
            {
                throw new ApiException(Errors.MessageRequired);
            }

            var tags = Json.Array(call.Body, "tags").Select(it => it.ToString());
            Console.WriteLine($"HELPDESK from {call.String("name")} <{call.String("email_address")}>: {call.String("subject")} | {call.String("body")} | tags: {string.Join(",", tags)}");
            return true;
        }

        /// <summary>
        /// venues/search?q=..&amp;geocode=lat,lng&amp;country=..: the venues whose name, address or
        /// description hold every word of the query, those in the country first, nearest first.
        /// </summary>
        static object SearchVenues(Call call)
        {
            var words = (call.Query("q") ?? string.Empty).ToLowerInvariant().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                return new List<VenueGraphQL>();
            }

            var found = Venues.Where(it => words.All(word => (it.Name + " " + it.Address + " " + it.Description).ToLowerInvariant().Contains(word)));
            return Ordered(call, found, call.Query("geocode"), call.Query("country")).Take(20).ToList();
        }

        /// <summary>
        /// RequestSuggestions (evn_category, search.input, geocode, country): venues that suit the
        /// category or hold the typed text, at most five.
        /// </summary>
        static object SuggestVenues(Call call)
        {
            int category = call.Int("evn_category");
            string input = Json.String(Json.Object(call.Body, "search"), "input")?.ToLowerInvariant();
            var found = Venues.Where(it => (category != 0 && it.Categories.Contains(category)) ||
                                           (!string.IsNullOrWhiteSpace(input) && (it.Name + " " + it.Address).ToLowerInvariant().Contains(input.Trim())));
            if (category == 0 && string.IsNullOrWhiteSpace(input))
            {
                found = Venues;
            }

            return Ordered(call, found, call.String("geocode"), call.String("country")).Take(5).ToList();
        }

        /// <summary>
        /// venues/venue?key=..&amp;organizer=..: the venue of that key.
        /// </summary>
        static object GetVenue(Call call)
        {
            var venue = Venues.Where(it => it.Key == call.Query("key"));
            return Ordered(call, venue, null, null).FirstOrDefault() ?? throw new ApiException(Errors.LocationNotFound);
        }

        static IEnumerable<VenueGraphQL> Ordered(Call call, IEnumerable<VenueDefinition> venues, string geocode, string country)
        {
            var here = ParseGeocode(geocode);
            return venues
                .OrderBy(it => string.IsNullOrEmpty(country) || string.Equals(it.Country, country, StringComparison.OrdinalIgnoreCase) ? 0 : 1)
                .ThenBy(it => here == null ? 0 : Math.Pow(it.Lat - here.Value.Lat, 2) + Math.Pow((it.Lng - here.Value.Lng) * Math.Cos(it.Lat * Math.PI / 180), 2))
                .ThenBy(it => it.Name)
                .Select(it => new VenueGraphQL
                {
                    Key = it.Key,
                    Name = it.Name,
                    Address = it.Address,
                    Description = it.Description,
                    OpeningHours = it.OpeningHours,
                    Geocode = new VenueGeocode { Latitude = it.Lat, Longitude = it.Lng },
                    Images = new[] { $"{call.BaseUrl}/images/venues/{it.Key}.png" }
                });
        }

        /// <summary>
        /// "lat,lng"; a comma-decimal culture on the phone sends "52,1,4,3", read as two pairs.
        /// </summary>
        static (double Lat, double Lng)? ParseGeocode(string geocode)
        {
            if (string.IsNullOrWhiteSpace(geocode))
            {
                return null;
            }

            var parts = geocode.Split(',');
            if (parts.Length == 4)
            {
                parts = new[] { parts[0] + "." + parts[1], parts[2] + "." + parts[3] };
            }

            if (parts.Length == 2 &&
                double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out double lat) &&
                double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double lng))
            {
                return (lat, lng);
            }

            return null;
        }
    }
}
