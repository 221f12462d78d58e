/*
 * Shows the event's undeleted locations as one section of rows, each with a Yes button that
 * reflects whether the current participant has a response on that location. Pressing the button
 * flips the participant's like on the location object itself, then reads the state back onto the
 * row. The step counter treats this screen as the last one, after one step per date in the model.
 * Next hands over to Finish of the base class, with the likes held on the model's event locations.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.Event.Location;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.ViewModels.Event.Actions.Availability
{
    /// <summary>
    /// The last step: the event's locations, each liked or not with its button; Next sends the
    /// answers.
    /// </summary>
    public class SetLocationAvailabilityViewModel : SetAvailabilityStepViewModel
    {
        IEnumerable<Section> _sections;

        public SetLocationAvailabilityViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }

        /// <summary>
        /// One step per date plus this one: with three dates it reads 4, and since
        /// CurrentStepNumber equals it, this screen shows as 4 of 4.
        /// </summary>
        public int TotalStepNumber => Model.Dates.Count + 1;

        public int CurrentStepNumber => TotalStepNumber;

        public bool ProgressBarHidden => false;

        public IEnumerable<Section> Sections
        {
            get => _sections;
            set => SetProperty(ref _sections, value);
        }

        public override void Prepare(SetAvailabilityModel model)
        {
            base.Prepare(model);
            ViewTitle = model.Event.Title;
            // The rows are built once, from the model's event, and locations flagged Delete are
            // skipped.
            Sections = new List<Section>
            {
                new EventSection { Header = "Locations".Localize(), Rows = model.Event.Locations.Where(it => !it.Delete).Select(Row).ToList() }
            };
        }

        Row Row(EventLocation location)
        {
            return new EventLocationModel
            {
                Name = location.Name,
                Address = location.Address,
                ImageUrl = location.ImageThumb,
                ActionButtonType = ActionButtonType.Yes,
                ActionButtonSelected = Liked(location),
                ActionCommand = new MvxCommand<EventLocationModel>(model =>
                {
                    // An empty list is put in first when the location has none yet, so Like is
                    // never called on a location without a list.
                    location.Responses ??= new List<EventLocationResponse>();
                    // Passes the opposite of the present state, so each press flips it. The button
                    // is then set from Liked again rather than from the value passed, so it shows
                    // what the location holds after Like.
                    location.Like(Model.Participant, !Liked(location));
                    model.ActionButtonSelected = Liked(location);
                })
            };
        }

        /// <summary>
        /// True only when a response with the current participant's Id exists. A null list gives
        /// null, and == true turns that into false.
        /// </summary>
        bool Liked(EventLocation location) => location.Responses?.Any(it => it.ParticipantId == Model.Participant.Id) == true;

        protected override Task Next() => Finish();
    }
}
