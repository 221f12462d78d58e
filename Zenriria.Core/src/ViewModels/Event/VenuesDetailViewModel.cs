/*
 * Shows one venue of the location step and lets the user add it to the event or take it out.
 * Prepare stores the event and the chosen location before Initialize loads the full venue through
 * LocationBL. Until the venue arrives, the name and address fall back to the passed location. Once
 * it is loaded, every binding is refreshed and one menu item is offered for each navigation app.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Platform.ICore.Services.OpenApp;
using Shared.BL.Interfaces;
using Shared.Models.Event.Detail;
using Shared.Models.Event.Location;
using Shared.Models.Locations;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message.Share;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Menu;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.ViewModels.Event
{
    /// <summary>
    /// A venue of the wizard's location step, loaded through LocationBL: its name, address,
    /// description, opening hours, pictures and place on the map, the apps that navigate there, and
    /// a button that adds it to the event's locations or takes it out again.
    /// </summary>
    public class VenuesDetailViewModel : BaseViewModel, IMvxViewModel<(EventDetail Event, EventLocation Location)>
    {
        readonly ILocationBL _locationBL;
        readonly IOpenAppService _openAppService;
        EventDetail _event;
        EventLocation _location;
        Venue _venue;

        public VenuesDetailViewModel(IMvxNavigationService navigationService, ILocationBL locationBL, IOpenAppService openAppService) : base(navigationService)
        {
            _locationBL = locationBL;
            _openAppService = openAppService;
            AddOrRemoveLocationSelectedCommand = new MvxCommand(AddOrRemove);
        }

        /// <summary>
        /// Prefers the loaded venue's data and falls back to the passed location; the same pair is
        /// used by Selected.
        /// </summary>
        public string NameLabel => _venue?.Name ?? _location?.Name;

        public string AddressLabel => _venue?.Address ?? _location?.Address;

        public string DescriptionLabel => _venue?.Description;

        public string OpeningHoursLabel => _venue?.OpeningHours;

        public VenueGeocode VenueGeocode => _venue?.Geocode;

        public IEnumerable<EventVenueImageModel> EventVenueImageModel => _venue?.Images?.Select(it => new EventVenueImageModel { Url = it.TemplateUrl }).ToList();

        public EventVenueImageModel Image => EventVenueImageModel?.FirstOrDefault();

        /// <summary>
        /// Whether the venue is among the event's locations.
        /// </summary>
        public bool Selected => _event.Locations.Any(it => !it.Delete && it.Name == NameLabel && it.Address == AddressLabel);

        /// <summary>
        /// The label and the button style follow Selected, which matches event locations by name
        /// and address.
        /// </summary>
        public string AddLabel => (Selected ? "Remove" : "Add").Localize();

        public ButtonType ButtonType => Selected ? ButtonType.Outlined : ButtonType.Primary;

        public IMvxCommand AddOrRemoveLocationSelectedCommand { get; }

        public void Prepare((EventDetail Event, EventLocation Location) parameter)
        {
            (_event, _location) = parameter;
            // The title comes from the passed location, so it is shown before the venue has
            // loaded.
            ViewTitle = _location.Name;
        }

        public override Task Initialize() => Run(async () =>
        {
            _venue = await _locationBL.GetVenue(_event, _location);
            // The coordinates are null when the venue has no geocode.
            var apps = _openAppService.GetNavigationApps(NameLabel, AddressLabel, VenueGeocode?.Latitude, VenueGeocode?.Longitude);
            MenuItems = apps.Select(app => new MenuItem { Text = "Navigate".Localize(), Command = new MvxCommand(() => Interaction.Raise(new InteractionShareModel(app))) }).ToList();
            // An empty property name tells the view to refresh every binding at once.
            await RaisePropertyChanged(string.Empty);
        });

        void AddOrRemove()
        {
            // The loaded venue's own location is preferred, and the passed one is used only when
            // the lookup returned nothing.
            var location = _venue?.ToEventLocation() ?? _location;
            if (Selected)
                _event.RemoveLocation(location);
            else
                _event.AddLocation(location);
            // Selected is computed, so the label and the button style are announced again after
            // the change.
            RaisePropertyChanged(nameof(AddLabel));
            RaisePropertyChanged(nameof(ButtonType));
        }
    }
}
