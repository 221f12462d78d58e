using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Zenriria.Core.Extensions;
using Zenriria.Core.Messages;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Components.Radio;
using Zenriria.Core.UI.Style.Button;
using Zenriria.Core.ViewModels.Event.Detail;
using Zenriria.Core.ViewModels.Event.Manage;

namespace Zenriria.Core.ViewModels.Base
{
    /// <summary>
    /// One step of the event wizard: the event shared by all steps, the step number and progress,
    /// and the left (back) and right (next, or save on the last step) buttons. A separate step
    /// edits one part of an existing event and saves it at once.
    /// </summary>
    public abstract class BaseManageEventStepViewModel : BaseViewModel, IMvxViewModel<ManageEventModel>
    {
        static readonly Type[] Steps =
        {
            typeof(ManageEventStepCategoryViewModel),
            typeof(ManageEventStepGeneralViewModel),
            typeof(ManageEventStepDateViewModel),
            typeof(ManageEventStepTimeViewModel),
            typeof(ManageEventStepLocationViewModel),
            typeof(ManageEventStepParticipantsViewModel),
            typeof(ManageEventStepOrganizerViewModel),
            typeof(ManageEventStepPreviewViewModel)
        };

        protected readonly IEventBL EventBL;

        protected BaseManageEventStepViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService)
        {
            EventBL = eventBL;
            LeftCommand = new MvxAsyncCommand(() => NavigationService.Close(this));
            RightCommand = new MvxAsyncCommand(() => Run(Next));
        }

        public ManageEventModel Model { get; private set; }

        public Shared.Models.Event.Detail.EventDetail Event => Model.Event;

        /// <summary>
        /// True for the Seperate… steps, which edit one part of an event on their own.
        /// </summary>
        protected virtual bool Separate => false;

        int StepIndex => Array.IndexOf(Steps, Separate ? GetType().BaseType : GetType());

        public virtual void Prepare(ManageEventModel parameter)
        {
            Model = parameter;
            Model.Steps.Add(this);
            ViewTitle = (Event.IsEditing ? "Edit_event" : "New_event").Localize();
            NotifyChangesToParticipantsItems = new[] { NotifyItem(true), NotifyItem(false) };
        }

        RadioItem NotifyItem(bool notify) =>
            GroupItem(new RadioItem { TitleLabel = (notify ? "Notify_participants" : "Do_not_notify_participants").Localize(), Selected = Model.NotifyParticipants == notify },
                () => Model.NotifyParticipants = notify, () => NotifyChangesToParticipantsItems);

        /// <summary>
        /// Makes the item one of a group: choosing it runs the action and unselects the group's others.
        /// </summary>
        protected static RadioItem GroupItem(RadioItem item, Action choose, Func<IEnumerable<RadioItem>> group)
        {
            item.SelectViewCommand = new MvxCommand(() =>
            {
                choose();
                foreach (var other in group())
                    other.Selected = other == item;
            });
            return item;
        }

        public abstract string StepTitleLabel { get; }

        public string StepSubTitleLabel => Separate ? null : string.Format("Step_of".Localize(), CurrentStepNumber, TotalStepNumber);

        public int TotalStepNumber => Steps.Length;

        public int CurrentStepNumber => StepIndex + 1;

        public ICommand StepAction { get; set; }

        public bool ProgressBarHidden => Separate;

        public bool ButtonsBottomVisible => true;

        public bool ShowNotifyChangesToParticipants => Event.IsEditing && (Separate || StepIndex == Steps.Length - 1);

        public IEnumerable<RadioItem> NotifyChangesToParticipantsItems { get; private set; }

        public WizardButtonType LeftButtonType => WizardButtonType.Back;

        public virtual WizardButtonType RightButtonType => Separate || StepIndex == Steps.Length - 1 ? WizardButtonType.NewEvent : WizardButtonType.Next;

        public IMvxAsyncCommand LeftCommand { get; }

        public IMvxAsyncCommand RightCommand { get; }

        /// <summary>
        /// Checks the step's input; a step that finds a fault shows it and answers false.
        /// </summary>
        protected virtual Task<bool> Validate() => Task.FromResult(true);

        async Task Next()
        {
            if (!await Validate())
                return;

            if (Separate || StepIndex == Steps.Length - 1)
                await Save();
            else
                await NavigationService.Navigate(Steps[StepIndex + 1], Model);
        }

        /// <summary>
        /// Saves the event through EventBL (a new event sends its invitations; an edited one tells
        /// the participants when chosen so) and tells the list of events, then closes the wizard; a
        /// new event opens its detail.
        /// </summary>
        async Task Save()
        {
            var creating = Event.IsCreating;
            var notify = creating || Model.NotifyParticipants;
            Event.SendUpdatesToParticipants = notify;
            Model.Event = await EventBL.SaveEvent(Event, false, notify);
            Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new EventChangedMessage(this));
            foreach (var step in Enumerable.Reverse(Model.Steps).ToList())
                await NavigationService.Close(step);
            if (creating)
                await NavigationService.Navigate<OrganizerEventViewModel, string>(Model.Event.Organizer.OrganizerKey);
        }
    }
}
