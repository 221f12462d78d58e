using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Shared.Models.Event.Detail;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.ViewModels.Event.Actions
{
    /// <summary>
    /// A screen that acts on an event for its organizer: it gets the event and hands the changed
    /// event back when it closes (null when nothing changed). Back closes it, Next runs its step.
    /// </summary>
    public abstract class EventActionViewModel : BaseViewModel, IMvxViewModel<EventDetail, EventDetail>
    {
        protected EventActionViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService)
        {
            EventBL = eventBL;
            LeftCommand = new MvxCommand(() => Done(null));
            RightCommand = new MvxCommand(() => Run(Next));
        }

        protected IEventBL EventBL { get; }

        public EventDetail Event { get; private set; }

        public TaskCompletionSource<object> CloseCompletionSource { get; set; }

        public WizardButtonType LeftButtonType => WizardButtonType.Back;

        public WizardButtonType RightButtonType => WizardButtonType.Next;

        public bool LeftButtonEnabled => true;

        public bool RightButtonEnabled => true;

        public IMvxCommand LeftCommand { get; }

        public IMvxCommand RightCommand { get; }

        public virtual void Prepare(EventDetail parameter) => Event = parameter;

        /// <summary>
        /// The step of the Next button.
        /// </summary>
        protected virtual Task Next() => Task.CompletedTask;

        /// <summary>
        /// Closes the screen, handing the changed event back (null when nothing changed).
        /// </summary>
        protected Task Done(EventDetail result) => NavigationService.Close(this, result);

        /// <summary>
        /// Opens the next screen on the event; when that one hands back a changed event, this one
        /// closes with it.
        /// </summary>
        protected async Task Step<TViewModel, TParameter>(TParameter parameter) where TViewModel : IMvxViewModel<TParameter, EventDetail>
        {
            var result = await NavigationService.Navigate<TViewModel, TParameter, EventDetail>(parameter);
            if (result != null)
                await Done(result);
        }
    }

    /// <summary>
    /// Opens the organizer's screens on an event; each answers the changed event, or null.
    /// </summary>
    public static class EventActions
    {
        public static Task<EventDetail> Open<TViewModel>(this IMvxNavigationService navigationService, EventDetail eventDetail) where TViewModel : IMvxViewModel<EventDetail, EventDetail>
        {
            return navigationService.Navigate<TViewModel, EventDetail, EventDetail>(eventDetail);
        }

        /// <summary>
        /// Opens the finalizing of the event's type: a roster, a registration list or its date.
        /// </summary>
        public static Task<EventDetail> Finalize(this IMvxNavigationService navigationService, EventDetail eventDetail)
        {
            switch (eventDetail.EventType)
            {
                case Shared.Models.Enums.EventType.Roster:
                    return navigationService.Open<Finalize.FinalizeRosterEventViewModel>(eventDetail);
                case Shared.Models.Enums.EventType.Subscription:
                    return navigationService.Open<Finalize.FinalizeRegistrationEventViewModel>(eventDetail);
                default:
                    return navigationService.Open<Finalize.FinalizeEventViewModel>(eventDetail);
            }
        }
    }
}
