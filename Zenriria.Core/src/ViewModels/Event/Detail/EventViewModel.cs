/*
 * Base for an event's detail screen. Prepare stores a key, and Initialize and RefreshCommand load
 * the event through the role's Get. Show then replaces Event, the title, the menu and every
 * section in one go. Each action that changes the event (adding, editing or deleting a chat
 * message, archiving) awaits the event its call returns and passes it to Show, so the screen is
 * rebuilt rather than patched. Roles supply Get and Menu; items with no command drop out of the
 * menu, which is how LinkItems hides sharing when the event has no link.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Platform.ICore.Services.OpenApp;
using Shared.BL.Interfaces;
using Shared.Models.Enums;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Shared.Models.Event.Location;
using Zenriria.Core.Extensions;
using Zenriria.Core.Messages;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Alert;
using Zenriria.Core.Models.Message.Copy;
using Zenriria.Core.Models.Message.Input;
using Zenriria.Core.Models.Message.Info;
using Zenriria.Core.Models.Message.Scroll;
using Zenriria.Core.Models.Message.Share;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Ads;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.Models.View.Event.Completed;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels.Event.Detail
{
    /// <summary>
    /// What an event's detail shows in every role: the event, loaded by its key, in sections (cover,
    /// final date, dates with their answers, locations, participants, chat), and the actions every
    /// role has: the chat, archiving, sharing and copying the link. The roles add their menu.
    /// </summary>
    public abstract class EventViewModel : BaseViewModel, IMvxViewModel<string>
    {
        /// <summary>
        /// Publishes EventChangedMessage and ScrollChatMessageModel to whoever listens.
        /// </summary>
        readonly IMvxMessenger _messenger;
        /// <summary>
        /// Stored by Prepare and read by every load, so Prepare must run before Initialize or a
        /// refresh.
        /// </summary>
        string _key;
        IEnumerable<Section> _sections;
        /// <summary>
        /// Holds the refresh started by RefreshCommand; its failures are passed to ShowError.
        /// </summary>
        MvxNotifyTask _refreshTask;

        protected EventViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IMvxMessenger messenger) : base(navigationService)
        {
            EventBL = eventBL;
            _messenger = messenger;
            // Unlike the other commands, refresh is wrapped in an MvxNotifyTask stored in
            // RefreshTask, so the view can follow its progress through that property.
            RefreshCommand = new MvxCommand(() => RefreshTask = MvxNotifyTask.Create(Load, ShowError));
            AddMessageCommand = new MvxCommand<string>(message => Run(() => AddMessage(message)));
            MessageOptionsCommand = new MvxCommand<EventChatModel>(ShowMessageOptions);
            ArchiveCommand = new MvxCommand(() => Run(Archive));
            // Event is read when the command runs, not when it is built, so it shares the link of
            // the event last shown.
            ShareCommand = new MvxCommand(() => Interaction.Raise(new InteractionShareModel(new OpenAppModel { Type = OpenAppType.Event, Name = Event.Title, Url = Event.OpenRegistrationLink })));
            CopyLinkCommand = new MvxCommand(() =>
            {
                // The link is copied first, then an info message with the key Link_copied is
                // raised.
                Interaction.Raise(new InteractionCopyModel(Event.OpenRegistrationLink));
                Interaction.Raise(new InteractionMessageModel("Link_copied", type: InterActionMessageType.Info));
            });
        }

        protected IEventBL EventBL { get; }

        /// <summary>
        /// The event as last loaded.
        /// </summary>
        public EventDetail Event { get; protected set; }

        public IMvxCommand RefreshCommand { get; }
        public IMvxCommand AddMessageCommand { get; }
        public IMvxCommand MessageOptionsCommand { get; }
        public IMvxCommand ArchiveCommand { get; }
        public IMvxCommand ShareCommand { get; }
        public IMvxCommand CopyLinkCommand { get; }

        public bool RefreshEnabled => true;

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

        /// <summary>
        /// The key of the event in this role: the organizer's or the participant's key.
        /// </summary>
        public void Prepare(string key) => _key = key;

        /// <summary>
        /// Load ends in Show, so the sections appear only after Get has returned.
        /// </summary>
        public override Task Initialize() => Run(Load);

        /// <summary>
        /// Gets the event by the key of this role.
        /// </summary>
        protected abstract Task<EventDetail> Get(string key);

        /// <summary>
        /// The menu of this role; items whose command is not set are left out.
        /// </summary>
        protected abstract IEnumerable<MenuItem> Menu();

        async Task Load()
        {
            Show(await Get(_key));
        }

        /// <summary>
        /// Shows the event: its title, its menu and its sections.
        /// </summary>
        protected void Show(EventDetail eventDetail)
        {
            Event = eventDetail;
            ViewTitle = eventDetail.Title;
            // Menu is built from the Event set just above, so items that depend on it, such as
            // Archive or Restore, follow each reload.
            MenuItems = Menu().Where(it => it.Command != null).ToList();
            Sections = BuildSections();
        }

        protected MenuItem Item(string key, IMvxCommand command) => new MenuItem { Text = key.Localize(), Command = command };

        /// <summary>
        /// Share and copy the link only while the event has one.
        /// </summary>
        protected IEnumerable<MenuItem> LinkItems()
        {
            // A null link leaves both link commands null, and Show then drops those two items. The
            // archive item always stays, labelled by the current Archived state.
            var link = Event.OpenRegistrationLink != null;
            yield return Item("Share_link", link ? ShareCommand : null);
            yield return Item("Copy_link", link ? CopyLinkCommand : null);
            yield return Item(Event.Archived ? "Restore" : "Archive", ArchiveCommand);
        }

        /// <summary>
        /// Tells the list of events that this event changed.
        /// </summary>
        protected void Changed() => _messenger.Publish(new EventChangedMessage(this));

        protected Task Close() => NavigationService.Close(this);

        /// <summary>
        /// Asks whether to go on; Yes runs the work.
        /// </summary>
        protected void Confirm(string titleKey, System.Func<Task> work)
        {
            // The Cancel button has no command and only dismisses the alert; the work runs,
            // through Run, only on Yes.
            Interaction.Raise(new InteractionAlertModel
            {
                Title = titleKey.Localize(),
                Buttons =
                {
                    new InteractionButtonModel { Label = "Yes".Localize(), Command = new MvxCommand(() => Run(work)) },
                    new InteractionButtonModel { Type = InteractionButtonType.Cancel, Label = "Cancel".Localize() }
                }
            });
        }

        IEnumerable<Section> BuildSections()
        {
            // The top section always holds the cover and an ad row. A cancelled notice and the
            // final summary are added after them when they apply.
            var top = new List<Row>
            {
                new EventCoverModel
                {
                    Title = Event.Title,
                    ImageUrl = Event.EventCover?.Preview?.Large,
                    OrganizedBy = string.Format("Organized_by_0".Localize(), Event.Organizer?.Name),
                    NumberOfParticipants = Event.Participants.Count().ToString(),
                    NumberOfChatMessages = (Event.Messages?.Count ?? 0).ToString()
                },
                new EventsOverviewAd { EventCategory = Event.Category, Organizer = Event.Organizer?.Name }
            };
            if (Event.IsCancelled)
                top.Add(new EventMessageModel { Message = "Event_cancelled".Localize(), Color = EventMessageType.Error.GetBackgroundColor() });

            // Both sections are built before the summary, so Completed can take the very sections
            // its scroll commands point to.
            var dates = new EventSection { Header = "Dates".Localize(), Rows = Event.Dates.Select(DateRow).ToList() };
            var locations = new EventSection { Header = "Locations".Localize(), Rows = Event.Locations.Where(it => !it.Delete).Select(LocationRow).ToList() };
            // The summary shows as soon as either a final date or a final location exists; the
            // part that is missing is left null in it.
            if (Event.HasFinalDates || Event.HasFinalLocations)
                top.Add(Completed(Event, dates, locations));

            var sections = new List<Section> { new Section { Rows = top }, dates };
            // An event with no undeleted locations gets no Locations section at all, while Dates
            // always gets one, even when it is empty.
            if (locations.Rows.Any())
                sections.Add(locations);
            // Participants always show; with none, a single placeholder row stands in.
            sections.Add(new EventSection { Header = "Participants".Localize(), Rows = OrEmpty(Event.Participants.Select(ParticipantRow), "No_participants_yet") });
            if (Event.CanShowMessages())
                sections.Add(new EventSection { Header = "Messages".Localize(), Rows = ChatRows() });
            return sections;
        }

        /// <summary>
        /// Materializes the rows once. When there are none, it adds one EventEmptySectionModel
        /// holding the localized emptyKey, so the returned list is never empty.
        /// </summary>
        static List<Row> OrEmpty(IEnumerable<Row> rows, string emptyKey)
        {
            var list = rows.ToList();
            if (!list.Any())
                list.Add(new EventEmptySectionModel { Texts = { new EventEmptySectionTextModel(emptyKey.Localize()) } });
            return list;
        }

        EventCompletedModel Completed(EventDetail eventDetail, Section dates, Section locations)
        {
            // Only the first final date and the first final location are shown; Multiple marks
            // that more exist.
            var date = eventDetail.FinalDates.FirstOrDefault();
            var location = eventDetail.FinalLocations.FirstOrDefault();
            // Day and Month come from the start date, for example 7 and the abbreviated month name
            // under the current culture.
            return new EventCompletedModel
            {
                CompletedDateModel = date == null ? null : new EventCompletedDateModel
                {
                    Day = date.StartDateTime.Day.ToString(),
                    Month = date.StartDateTime.ToString("MMM"),
                    TitleLabel = date.DateText,
                    Multiple = eventDetail.FinalDates.Count() > 1,
                    MoreLabel = "More_dates".Localize()
                },
                CompletedLocationModel = location == null ? null : new EventCompletedLocationModel
                {
                    Url = location.Image,
                    TitleLabel = location.Name,
                    SubTitleLabel = location.Address,
                    Multiple = eventDetail.FinalLocations.Count() > 1,
                    MoreLabel = "More_locations".Localize()
                },
                AddToCalendarLabel = "Add_to_calendar".Localize(),
                BackgroundColor = EventMessageType.Info.GetBackgroundColor(),
                ScrollToDatesCommand = new MvxCommand(() => Interaction.Raise(new InteractionScrollModel(dates))),
                ScrollToLocationsCommand = new MvxCommand(() => Interaction.Raise(new InteractionScrollModel(locations))),
                AddToCalendarCommand = new MvxCommand(() => Actions.EventActions.Open<Actions.AddToAgendaViewModel>(NavigationService, Event))
            };
        }

        Row DateRow(EventDate date)
        {
            // Turns the responses of one score into name and remark pairs in the compact form,
            // with ShowAllResponses false.
            EventScoreResponseModel Answers(EventScore score) => Responses(date.GetResponses(score).Select(it => (it.ParticipantName, it.Remark)));

            // Each count and each answer list comes from GetResponses for its score. Rostered
            // names are looked up by ParticipantId among the participants, and a name is null when
            // no participant matches.
            return new EventDateModel
            {
                EventDetail = Event,
                Title = date.DateText,
                Picked = date.Picked,
                YesCount = date.GetResponses(EventScore.Yes).Count(),
                MaybeCount = date.GetResponses(EventScore.Maybe).Count(),
                NoCount = date.GetResponses(EventScore.No).Count(),
                Percentage = date.ScorePercentage,
                YesModel = Answers(EventScore.Yes),
                MaybeModel = Answers(EventScore.Maybe),
                NoModel = Answers(EventScore.No),
                RosteredModel = Responses(date.Availabilities.Select(it => (Event.Participants.FirstOrDefault(p => p.Id == it.ParticipantId)?.Name, (string)null))),
                ShowAllResponsesCommand = new MvxCommand<EventDateModel>(ShowAllResponses)
            };
        }

        /// <summary>
        /// all defaults to false; ShowAllResponses passes true to switch a date to the full list.
        /// </summary>
        static EventScoreResponseModel Responses(IEnumerable<(string Name, string Remark)> responses, bool all = false)
        {
            return new EventScoreResponseModel
            {
                ShowAllResponses = all,
                Responses = responses.Select(it => new EventResponseModel { ParticipantName = it.Name, Remark = it.Remark }).ToList()
            };
        }

        /// <summary>
        /// Lists the answers of the date one a line, with their remarks.
        /// </summary>
        static void ShowAllResponses(EventDateModel date)
        {
            // Rebuilds each model from its own responses with all set to true, and assigns new
            // models to the three properties instead of changing the old ones in place.
            EventScoreResponseModel All(EventScoreResponseModel model) => Responses(model.Responses.Select(it => (it.ParticipantName, it.Remark)), true);

            date.YesModel = All(date.YesModel);
            date.MaybeModel = All(date.MaybeModel);
            date.NoModel = All(date.NoModel);
        }

        Row LocationRow(EventLocation location)
        {
            // A location without responses gets an empty vote list rather than null.
            return new EventLocationModel
            {
                Name = location.Name,
                Address = location.Address,
                Picked = location.Picked,
                Percentage = location.Percentage,
                ShowPercentage = true,
                ImageUrl = location.ImageThumb,
                VoteModel = Responses((location.Responses ?? new List<EventLocationResponse>()).Select(it => (it.ParticipantName, it.Remark)))
            };
        }

        Row ParticipantRow(EventParticipant participant)
        {
            // Status checks the organizer first, so an organizer who has responded still reads
            // Organizer; the colour only follows HasResponded.
            return new EventParticipantModel
            {
                Name = participant.Name,
                Email = participant.Emailaddress,
                Avatar = participant.AvatarText,
                Status = (participant.IsOrganizer ? "Organizer" : participant.HasResponded ? "Responded" : "Not_responded").Localize(),
                Color = (participant.HasResponded ? "7ed321" : "999999").ToColor()
            };
        }

        List<Row> ChatRows()
        {
            // Deleted messages are skipped and a null Messages list counts as none; when nothing
            // is left, the placeholder row is used.
            var rows = OrEmpty(Event.Messages?.Where(it => !it.Deleted).Select(ChatRow) ?? Enumerable.Empty<Row>(), "No_messages_yet");
            // The text field is added last, after the placeholder row as well when there are no
            // messages.
            if (Event.CanAddMessage())
                rows.Add(new EventChatTextFieldModel { Placeholder = "Write_a_message".Localize(), Command = AddMessageCommand });
            return rows;
        }

        Row ChatRow(EventMessage message)
        {
            // The sender falls back to the organizer's name when the message has no participant.
            // OptionsCommand is set only when the user may edit or remove the message, so other
            // rows offer no options.
            return new EventChatModel
            {
                Name = message.Participant?.Name ?? Event.Organizer?.Name,
                Avatar = message.Participant?.AvatarText,
                Date = message.Date.ToString("d MMM HH:mm"),
                Body = message.Body,
                Mine = message.Participant?.Id == Event.Participant?.Id,
                OptionsCommand = Event.CanEditMessage(message) || Event.CanRemoveMessage(message) ? MessageOptionsCommand : null,
                Data = message
            };
        }

        async Task AddMessage(string message)
        {
            // Show runs before the scroll message is published, so listeners scroll a list that
            // already holds the new message.
            Show(await EventBL.NewChatMessage(Event, message));
            _messenger.Publish(new ScrollChatMessageModel(this));
        }

        /// <summary>
        /// Offers to edit or delete the message, as far as the user may.
        /// </summary>
        void ShowMessageOptions(EventChatModel chat)
        {
            // Data carries the EventMessage that ChatRow built the row from.
            var message = (EventMessage)chat.Data;
            var alert = new InteractionAlertModel { Title = chat.Body };
            // Edit and Delete are offered only as far as CanEditMessage and CanRemoveMessage
            // allow; Cancel is always added last.
            if (Event.CanEditMessage(message))
                alert.Buttons.Add(new InteractionButtonModel { Label = "Edit".Localize(), Command = new MvxCommand(() => EditMessage(message)) });
            if (Event.CanRemoveMessage(message))
                alert.Buttons.Add(new InteractionButtonModel { Type = InteractionButtonType.Neutral, Label = "Delete".Localize(), Command = new MvxCommand(() => Run(async () => Show(await EventBL.DeleteChatMessage(Event, message)))) });
            alert.Buttons.Add(new InteractionButtonModel { Type = InteractionButtonType.Cancel, Label = "Cancel".Localize() });
            Interaction.Raise(alert);
        }

        void EditMessage(EventMessage message)
        {
            var field = new InteractionTextFieldModel { Placeholder = "Write_a_message".Localize(), Text = message.Body };
            // The edit is sent as a new EventMessage holding only the id, the sender and the new
            // body, so the message on screen stays unchanged until the returned event is shown.
            var edited = new EventMessage { Id = message.Id, Participant = message.Participant };
            Interaction.Raise(new InteractionAlertModel
            {
                Title = "Edit_message".Localize(),
                TextFields = { field },
                Buttons =
                {
                    new InteractionButtonModel
                    {
                        Label = "Save".Localize(),
                        Command = new MvxCommand(() => Run(async () =>
                        {
                            // The text is read when Save is pressed, not when the alert opens.
                            edited.Body = field.Text;
                            Show(await EventBL.EditChatMessage(Event, edited));
                        }))
                    },
                    new InteractionButtonModel { Type = InteractionButtonType.Cancel, Label = "Cancel".Localize() }
                }
            });
        }

        /// <summary>
        /// Archives the event, or takes it out of the archive again.
        /// </summary>
        async Task Archive()
        {
            // Passes the opposite of the current state, so the same command archives and restores.
            // Changed runs only after Show, so the event list is told once the new state is in.
            Show(await EventBL.ArchiveEvent(Event, !Event.Archived));
            Changed();
        }
    }
}
