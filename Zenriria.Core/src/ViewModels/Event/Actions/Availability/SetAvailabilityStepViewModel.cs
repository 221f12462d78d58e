using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Zenriria.Core.UI.Style.Button;
using Zenriria.Core.ViewModels.Event.Detail;

namespace Zenriria.Core.ViewModels.Event.Actions.Availability
{
    /// <summary>
    /// The answers being given: the event, whose answers they are, the date step to show next,
    /// the screens of the steps so far, and the detail to reload once they are sent.
    /// </summary>
    public class SetAvailabilityModel
    {
        /// <summary>
        /// The answers of the detail's own participant (a visitor's placeholder on a public event).
        /// </summary>
        public SetAvailabilityModel(EventViewModel detail)
        {
            Detail = detail;
            Event = detail.Event;
            Participant = detail.Event.Participant;
        }

        public EventViewModel Detail { get; }

        public EventDetail Event { get; }

        public EventParticipant Participant { get; }

        public int Index { get; set; }

        public List<IMvxViewModel> Steps { get; } = new List<IMvxViewModel>();

        /// <summary>
        /// The visitor of a public event, as they said who they are.
        /// </summary>
        public string Name { get; set; }

        public string EmailAddress { get; set; }

        /// <summary>
        /// The dates the participant may answer.
        /// </summary>
        public IList<EventDate> Dates => Event.SetAvailabilityDatesWithParticipant(Participant).Where(it => !it.Delete).ToList();
    }

    /// <summary>
    /// A step of the answering: Back closes it, Next goes on; the last step sends the answers
    /// through EventBL, closes every step and reloads the detail.
    /// </summary>
    public abstract class SetAvailabilityStepViewModel : BaseViewModel, IMvxViewModel<SetAvailabilityModel>
    {
        protected SetAvailabilityStepViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService)
        {
            EventBL = eventBL;
            LeftCommand = new MvxCommand(() => Run(Back));
            RightCommand = new MvxCommand(() => Run(Next));
        }

        protected IEventBL EventBL { get; }

        protected SetAvailabilityModel Model { get; private set; }

        public IMvxCommand LeftCommand { get; }

        public IMvxCommand RightCommand { get; }

        public WizardButtonType LeftButtonType => WizardButtonType.Back;

        public WizardButtonType RightButtonType => WizardButtonType.Next;

        public bool LeftButtonEnabled => true;

        public virtual bool RightButtonEnabled => true;

        /// <summary>
        /// Tapping a step of the progress bar does nothing here.
        /// </summary>
        public IMvxCommand StepAction => null;

        public virtual void Prepare(SetAvailabilityModel model)
        {
            Model = model;
            model.Steps.Add(this);
        }

        protected abstract Task Next();

        Task Back()
        {
            Model.Steps.Remove(this);
            return NavigationService.Close(this);
        }

        /// <summary>
        /// Sends the answers (a visitor of a public event first subscribes under the name and
        /// address given, and the answers move to the new participant), closes every step and
        /// reloads the detail.
        /// </summary>
        protected async Task Finish()
        {
            var eventDetail = Model.Event;
            if (eventDetail.IsPublicEvent)
            {
                eventDetail = await EventBL.SubscribeToEvent(eventDetail, Model.Name, Model.EmailAddress);
                foreach (var date in Model.Event.Dates)
                {
                    var response = date.GetResponse(Model.Participant);
                    if (response != null)
                        eventDetail.Dates.First(it => it.Id == date.Id).UpdateResponse(eventDetail, eventDetail.Participant, response.ScoreEnum).Remark = response.Remark;
                }

                foreach (var location in Model.Event.Locations.Where(it => it.Responses?.Any(r => r.ParticipantId == Model.Participant.Id) == true))
                    eventDetail.Locations.First(it => it.Id == location.Id).Like(eventDetail.Participant, true);

                if (Model.Detail is PublicEventViewModel publicEvent)
                    publicEvent.ParticipantKey = eventDetail.Participant.Key;
            }

            await EventBL.SetAvailability(eventDetail);
            foreach (var step in Enumerable.Reverse(Model.Steps).ToList())
                await NavigationService.Close(step);
            Model.Detail?.RefreshCommand.Execute();
        }
    }
}
