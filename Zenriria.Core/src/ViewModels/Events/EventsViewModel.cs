using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Shared.Models.Enums;
using Shared.Models.Enums.Sort;
using Shared.Models.Event.List;
using Zenriria.Core.Enums;
using Zenriria.Core.Extensions;
using Zenriria.Core.Messages;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Alert;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Menu;
using Zenriria.Core.ViewModels.Event.Detail;

namespace Zenriria.Core.ViewModels.Events
{
    /// <summary>
    /// The list of the user's events, the first tab of the main screen: the events they organize,
    /// those they are invited to and the archived ones, each group under its header. The floating
    /// button creates an event; a header's options choose the order of the list.
    /// </summary>
    public class EventsViewModel : BaseViewModel
    {
        readonly IEventsBL _eventsBL;
        readonly ILocalSettingsBL _localSettingsBL;
        IEnumerable<Section> _sections;
        MvxNotifyTask _refreshTask;
        readonly MvxSubscriptionToken _changedToken;
        bool _tokenRequested;

        public EventsViewModel(IMvxNavigationService navigationService, IEventsBL eventsBL, IEventBL eventBL, IMvxMessenger messenger, ILocalSettingsBL localSettingsBL) : base(navigationService)
        {
            _eventsBL = eventsBL;
            _localSettingsBL = localSettingsBL;
            CreateEventCommand = new MvxAsyncCommand(() => Run(() => ManageEventModel.Create(NavigationService, eventBL)));
            MenuItems = new[] { new MenuItem { Text = CreateEventLabel, Icon = MenuItemIcon.Add, AndroidPosition = AndroidPosition.FloatingActionButton, Command = CreateEventCommand } };
            SortCommand = new MvxCommand(ShowSortOrders);
            ViewTitle = "Events".Localize();
            RefreshCommand = new MvxCommand(() => RefreshTask = MvxNotifyTask.Create(Load, ShowError));
            EventSelectedCommand = new MvxCommand<EventListModel>(Open);
            // An event changed on its detail: the list is loaded again.
            _changedToken = messenger.Subscribe<EventChangedMessage>(_ => RefreshCommand.Execute());
        }

        public string NoEventsYetLabel => "No_events_yet".Localize();
        public string CreateFirstEventLabel => "Create_your_first_event".Localize();
        public string CreateEventLabel => "Create_event".Localize();

        public IMvxAsyncCommand CreateEventCommand { get; }
        public IMvxCommand EventSelectedCommand { get; }
        public IMvxCommand RefreshCommand { get; }

        /// <summary>
        /// Offers the orders of the list; the chosen one is kept and the list loaded in it.
        /// </summary>
        public IMvxCommand SortCommand { get; }

        public bool RefreshEnabled => true;

        /// <summary>
        /// Null until the first load has answered; the list shows it is loading till then.
        /// </summary>
        public IEnumerable<Section> Sections
        {
            get => _sections;
            set => SetProperty(ref _sections, value);
        }

        public MvxNotifyTask RefreshTask
        {
            get => _refreshTask;
            set => SetProperty(ref _refreshTask, value);
        }

        public override Task Initialize() => Run(Load);

        /// <summary>
        /// The first time the list appears, the screen is asked to hand the device's push token to
        /// the API.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            if (_tokenRequested)
                return;

            _tokenRequested = true;
            Interaction.Raise(new InteractionNotificationTokenModel());
        }

        async Task Load()
        {
            var events = await _eventsBL.GetEvents();

            Sections = new[]
                {
                    Section("My_events", events.OrganizerEvents),
                    Section("Invitations", events.Invitations),
                    Section("Archived", events.ArchivedInvitations)
                }
                .Where(it => it.Rows.Any())
                .ToList();
        }

        /// <summary>
        /// A closed list no longer reloads on a changed event.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            if (viewFinishing)
                _changedToken.Dispose();
            base.ViewDestroy(viewFinishing);
        }

        void ShowSortOrders()
        {
            var alert = new InteractionAlertModel { Type = InteractionAlertType.BottomSheet, Title = "Sort".Localize() };
            foreach (EventsSort sort in Enum.GetValues(typeof(EventsSort)))
                alert.Buttons.Add(new InteractionButtonModel
                {
                    Label = ("Sort_" + sort).Localize(),
                    Command = new MvxCommand(() =>
                    {
                        _localSettingsBL.SetEventsSort(sort);
                        RefreshCommand.Execute();
                    })
                });
            alert.Buttons.Add(new InteractionButtonModel { Type = InteractionButtonType.Cancel, Label = "Cancel".Localize() });
            Interaction.Raise(alert);
        }

        /// <summary>
        /// Opens the event's detail in the user's role: organizer or participant.
        /// </summary>
        void Open(EventListModel model)
        {
            var item = (EventListItem)model.Data;
            if (item.IsOrganizer)
                NavigationService.Navigate<OrganizerEventViewModel, string>(item.OrganizerKey);
            else
                NavigationService.Navigate<ParticipantEventViewModel, string>(item.ParticipantKey);
        }

        Section Section(string headerKey, IEnumerable<EventListItem> items)
        {
            return new EventSection
            {
                Header = headerKey.Localize(),
                OptionsLabel = "Sort".Localize(),
                SettingsCommand = SortCommand,
                Rows = items?.Select(it => (Row)new EventListModel
                       {
                           Title = it.Title,
                           FontCode = it.FontCode,
                           IsOrganizer = it.IsOrganizer,
                           OrganizerLabel = it.OrganizerName,
                           StatusLabel = ("Status_" + it.EventStatus).Localize(),
                           StatusColor = (it.EventStatus == EventStatus.Cancelled ? EventMessageType.Error : EventMessageType.Info).GetBackgroundColor(),
                           ParticipantCountLabel = it.ParticipantCount,
                           Data = it
                       }).ToList() ?? new List<Row>()
            };
        }
    }
}
