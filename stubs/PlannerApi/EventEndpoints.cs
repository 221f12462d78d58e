// Replacement of the planner API server: events, availability, finalizing and chat (what EventSAL and EventsSAL call).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.AspNetCore.Routing;
using Newtonsoft.Json.Linq;
using Shared.Models.Enums;
using Shared.Models.Event.Actions.Other;

namespace PlannerApi
{
    /// <summary>
    /// The organizer key, participant keys and public key are what give access to an event; the
    /// token's user is needed to list one's events.
    /// </summary>
    public static class EventEndpoints
    {
        public static void Map(IEndpointRouteBuilder app, Api api)
        {
            api.Post(app, "event/edit", Edit);
            api.Get(app, "event/organisor/{key}", call => OrganizerView(call, OrganizerEvent(call, call.Route("key"))));
            api.Get(app, "event/participant/{key}", GetParticipantEvent);
            api.Get(app, "event/key/{key}", GetPublicEvent);
            api.Get(app, "events", ListEvents);
            api.Post(app, "event/delete", Delete);
            api.Post(app, "event/subscribe", Subscribe);
            api.Post(app, "event/votelocation", VoteLocation);
            api.Post(app, "event/setavailability", SetAvailability);
            api.Post(app, "event/OrganizerSetParticipantAvailability", OrganizerSetParticipantAvailability);
            api.Post(app, "event/unsubscribe", Unsubscribe);
            api.Post(app, "event/SetAvailabilityReminder", SetAvailabilityReminder);
            api.Post(app, "event/set", Finalize);
            api.Post(app, "message/create", CreateMessage);
            api.Post(app, "message/update", UpdateMessage);
            api.Post(app, "message/delete", DeleteMessage);
            api.Post(app, "event/extraMessage", ExtraMessage);
            api.Post(app, "event/cancel", Cancel);
            api.Post(app, "event/archive", Archive);
        }

        #region Reading

        static object GetParticipantEvent(Call call)
        {
            var (item, participant) = ParticipantEvent(call, call.Route("key"));
            if (call.User != null && participant.UserKey == null && !participant.IsOwner)
            {
                // A signed-in user who opens an invitation gets the event in their own list.
                participant.UserKey = call.User.Key;
            }

            return ViewFor(call, item, participant);
        }

        static object GetPublicEvent(Call call)
        {
            var item = call.Store.FindEventByPublicKey(call.Route("key")) ?? throw new ApiException(Errors.EventNotFound);
            return EventViews.Detail(item, Viewer.Public, null);
        }

        /// <summary>
        /// The user's events: those they organize (both keys) and those they take part in, by a
        /// participant linked to them or carrying one of their addresses once invited.
        /// </summary>
        static object ListEvents(Call call)
        {
            var user = call.RequireUser();
            var list = new JArray();
            var categories = CatalogEndpoints.Categories.Select(it => (it.Id, it.FontCode)).ToList();

            foreach (var item in call.Store.Events.OrderByDescending(it => it.Created))
            {
                if (item.OrganizerUserKey == user.Key)
                {
                    list.Add(EventViews.ListItem(item, item.OrganizerParticipant, true, categories));
                    continue;
                }

                var participant = item.ActiveParticipants.FirstOrDefault(it => it.UserKey == user.Key) ??
                                  item.ActiveParticipants.FirstOrDefault(it => it.UserKey == null && item.InvitationsSent && user.HasEmail(it.Email));
                if (participant != null && item.Status != nameof(EventStatus.Concept))
                {
                    list.Add(EventViews.ListItem(item, participant, false, categories));
                }
            }

            return list;
        }

        #endregion

        #region Saving

        /// <summary>
        /// EventDetail: without an organizer key a new event is made (with its organizer key, public
        /// key, the organizer as a participant, and ids and keys for the dates, locations and
        /// participants) for the token's user, or with no user for the organizer that its name and
        /// e-mail address give, who is mailed the organizer key; with one, that event is updated.
        /// The "send" and "concept" flags set the status. Answers the organizer's EventDetail.
        /// </summary>
        static object Edit(Call call)
        {
            var body = call.Body;
            var organizer = Json.Object(body, "Organizer");
            string organizerKey = Json.String(organizer, "OrganizerKey");

            EventRecord item = null;
            if (!string.IsNullOrEmpty(organizerKey))
            {
                item = OrganizerEvent(call, organizerKey);
            }

            if (string.IsNullOrWhiteSpace(call.String("Title")))
            {
                throw new ApiException(Errors.EventTitleRequired);
            }

            int dates = item == null ? 0 : item.Dates.Count;
            foreach (var date in Json.Array(body, "Dates"))
            {
                int id = Json.Int(date, "Id");
                bool delete = Json.Bool(date, "Delete");
                if (id == 0 && !delete && !string.IsNullOrEmpty(Json.String(date, "Start")))
                {
                    dates++;
                }
                else if (id != 0 && delete && item != null && item.Dates.Any(it => it.Id == id))
                {
                    dates--;
                }
            }

            if (item != null && !Json.Bool(body, "FlagDelete") && body.ContainsKey("FlagDelete"))
            {
                var listed = new HashSet<int>(Json.Array(body, "Dates").Select(it => Json.Int(it, "Id")));
                dates -= item.Dates.Count(it => !listed.Contains(it.Id));
            }

            if (dates <= 0)
            {
                throw new ApiException(Errors.EventMinimumOneDateRequired);
            }

            bool created = item == null;
            if (created)
            {
                var user = call.User;
                item = new EventRecord
                {
                    Id = call.Store.NextId(),
                    OrganizerKey = Store.NewKey(),
                    PublicKey = Store.NewKey(),
                    OrganizerUserKey = user?.Key,
                    Created = DateTime.Now,
                    OrganizerName = NonEmpty(Json.String(organizer, "Name"), user?.Name) ?? throw new ApiException(Errors.NameRequired),
                    OrganizerEmail = NonEmpty(Json.String(organizer, "EmailAddress"), user?.PrimaryEmail) ?? throw new ApiException(Errors.EmailAddressRequired)
                };
                var owner = new ParticipantRecord
                {
                    Id = call.Store.NextId(),
                    Key = Store.NewKey(),
                    Name = item.OrganizerName,
                    Email = item.OrganizerEmail,
                    UserKey = user?.Key,
                    IsOwner = true,
                    Invited = true
                };
                item.Participants.Add(owner);
                item.OrganizerParticipantId = owner.Id;
                call.Store.Events.Add(item);
                if (user == null)
                {
                    call.Store.Mail(item.OrganizerEmail, $"you organize \"{Json.String(body, "Title").Trim()}\"; manage it with organizer key {item.OrganizerKey}");
                }
            }
            else
            {
                item.OrganizerName = NonEmpty(Json.String(organizer, "Name"), item.OrganizerName);
                item.OrganizerEmail = NonEmpty(Json.String(organizer, "EmailAddress"), item.OrganizerEmail);
                item.OrganizerParticipant.Name = item.OrganizerName;
                item.OrganizerParticipant.Email = item.OrganizerEmail;
            }

            ApplyFields(item, body);
            bool flagDelete = !body.ContainsKey("FlagDelete") || Json.Bool(body, "FlagDelete");
            ApplyDates(call.Store, item, Json.Array(body, "Dates"), flagDelete);
            ApplyLocations(call.Store, item, Json.Array(body, "Locations"), flagDelete);
            ApplyParticipants(call.Store, item, Json.Array(body, "Participants"), flagDelete);

            bool wasOpen = item.InvitationsSent;
            if (item.Status == nameof(EventStatus.Concept) || created || item.Status == nameof(EventStatus.Created) || item.Status == nameof(EventStatus.New))
            {
                if (call.Bool("concept"))
                {
                    item.Status = nameof(EventStatus.Concept);
                }
                else if (call.Bool("send") || item.InvitationsSent)
                {
                    item.Status = nameof(EventStatus.InvitationsSent);
                    item.InvitationsSent = true;
                }
                else
                {
                    item.Status = nameof(EventStatus.Created);
                }
            }

            if (item.InvitationsSent)
            {
                SendInvitations(call, item);
                if (wasOpen && item.SendUpdates && !created)
                {
                    foreach (var participant in item.Invitees.Where(it => it.Invited))
                    {
                        call.Store.Mail(participant.Email, $"{item.OrganizerName} changed \"{item.Title}\"; see it with {Link(call, participant)}");
                    }
                }
            }

            UpdateResponseStatus(item);
            AddToAddressBook(call, item);

            return OrganizerView(call, item);
        }

        static void ApplyFields(EventRecord item, JObject body)
        {
            item.Title = Json.String(body, "Title").Trim();
            item.Description = Json.String(body, "Description");
            if (body.ContainsKey("CategoryId") && Json.Int(body, "CategoryId") != 0)
            {
                item.CategoryId = Json.Int(body, "CategoryId");
                item.Category = Json.String(body, "Category") ?? CatalogEndpoints.Categories.FirstOrDefault(it => it.Id == item.CategoryId)?.Name;
            }

            string type = Json.String(body, "Type");
            if (!string.IsNullOrEmpty(type) && Enum.TryParse(type, true, out EventType eventType) && Enum.IsDefined(typeof(EventType), eventType))
            {
                item.Type = eventType.ToString();
            }

            item.ImageKey = Json.String(body, "ImageKey");
            var background = Json.Find(body, "Background");
            item.Background = background == null || background.Type == JTokenType.Null ? null : background.DeepClone();
            item.SubscriptionId = Json.Int(Json.Object(body, "EventSubscription"), "EventSubscriptionId");
            item.SendNotifications = Json.Bool(body, "SendNotifications");
            item.SendUpdates = Json.Bool(body, "SendUpdates");
            item.AddToAddressbook = Json.Bool(body, "AddToAddressbook");
            item.UseOpenRegistration = Json.Bool(body, "UseOpenRegistration");
            item.HideParticipants = Json.Bool(body, "HideParticipants");
            item.AlwaysAllowResponses = Json.Bool(body, "AlwaysAllowResponses");
            item.Formal = Json.NullableBool(body, "Formal");
            item.LocationSuggestions = Json.NullableBool(body, "LocationSuggestions");
            item.MaxPerDate = Positive(Json.NullableInt(body, "MaxPerDate"));
            item.MaxPerParticipant = Positive(Json.NullableInt(body, "MaxPerParticipant"));
            item.Platform = Json.String(Json.Object(body, "Meta"), "Platform") ?? item.Platform;
        }

        /// <summary>
        /// Id 0 adds, Delete removes, other ids update; with FlagDelete off, saved dates that the
        /// request leaves out are removed too.
        /// </summary>
        static void ApplyDates(Store store, EventRecord item, JArray dates, bool flagDelete)
        {
            var listed = new HashSet<int>();
            foreach (var json in dates)
            {
                int id = Json.Int(json, "Id");
                listed.Add(id);
                var date = id == 0 ? null : item.Dates.FirstOrDefault(it => it.Id == id);
                if (Json.Bool(json, "Delete"))
                {
                    if (date != null)
                    {
                        item.Dates.Remove(date);
                    }

                    continue;
                }

                if (date == null)
                {
                    if (string.IsNullOrEmpty(Json.String(json, "Start")))
                    {
                        continue;
                    }

                    date = new DateRecord { Id = store.NextId() };
                    item.Dates.Add(date);
                }

                date.Start = Json.String(json, "Start");
                date.End = Json.String(json, "End");
                date.StartDay = Json.Bool(json, "StartDay");
                date.EndDay = Json.Bool(json, "EndDay");
                date.Favorite = Json.Bool(json, "Favorite");
                date.Unsuitable = Json.Bool(json, "Unsuitable");
            }

            if (!flagDelete)
            {
                item.Dates.RemoveAll(it => !listed.Contains(it.Id));
            }
        }

        static void ApplyLocations(Store store, EventRecord item, JArray locations, bool flagDelete)
        {
            var listed = new HashSet<int>();
            foreach (var json in locations)
            {
                int id = Json.Int(json, "Id");
                listed.Add(id);
                var location = id == 0 ? null : item.Locations.FirstOrDefault(it => it.Id == id);
                if (Json.Bool(json, "Delete"))
                {
                    if (location != null)
                    {
                        item.Locations.Remove(location);
                    }

                    continue;
                }

                if (location == null)
                {
                    if (string.IsNullOrWhiteSpace(Json.String(json, "Name")) && string.IsNullOrWhiteSpace(Json.String(json, "Address")))
                    {
                        continue;
                    }

                    location = new LocationRecord { Id = store.NextId() };
                    item.Locations.Add(location);
                    listed.Add(location.Id);
                }

                location.Name = Json.String(json, "Name");
                location.Address = Json.String(json, "Address");
                location.PlaceId = Json.String(json, "PlaceId");
                location.Key = Json.String(json, "Key");
                location.Favorite = Json.Bool(json, "Favorite");
                location.PhotoReference = Json.String(json, "PhotoReference");
                location.Image = Json.String(json, "Image");
                location.ImageThumb = Json.String(json, "ImageThumb") ?? location.Image;
                var geocode = Json.Object(json, "Geocode");
                location.Lat = geocode == null ? null : Double(geocode, "Lat");
                location.Lng = geocode == null ? null : Double(geocode, "Lng");
            }

            if (!flagDelete)
            {
                item.Locations.RemoveAll(it => !listed.Contains(it.Id));
            }
        }

        /// <summary>
        /// The organizer's own participant is kept by the server; a new participant needs a name
        /// or an address, and one with an address already in the event is not added twice.
        /// </summary>
        static void ApplyParticipants(Store store, EventRecord item, JArray participants, bool flagDelete)
        {
            var listed = new HashSet<int> { item.OrganizerParticipantId };
            foreach (var json in participants)
            {
                int id = Json.Int(json, "Id");
                listed.Add(id);
                if (Json.Bool(json, "IsOwner") || id == item.OrganizerParticipantId)
                {
                    continue;
                }

                var participant = id == 0 ? null : item.ActiveParticipants.FirstOrDefault(it => it.Id == id);
                string name = Json.String(json, "Name")?.Trim();
                string email = Json.String(json, "EmailAddress")?.Trim();
                if (Json.Bool(json, "Delete"))
                {
                    if (participant != null)
                    {
                        RemoveParticipant(item, participant);
                    }

                    continue;
                }

                if (participant == null)
                {
                    if (string.IsNullOrWhiteSpace(name) && string.IsNullOrWhiteSpace(email))
                    {
                        continue;
                    }

                    if (!string.IsNullOrWhiteSpace(email) && item.ActiveParticipants.Any(it => Store.SameEmail(it.Email, email)))
                    {
                        continue;
                    }

                    participant = new ParticipantRecord { Id = store.NextId(), Key = Store.NewKey() };
                    item.Participants.Add(participant);
                    listed.Add(participant.Id);
                }

                participant.Name = string.IsNullOrWhiteSpace(name) ? email : name;
                participant.Email = string.IsNullOrWhiteSpace(email) ? null : email;
                participant.Phone = Json.String(json, "Phone");
                participant.Ref = Json.String(json, "Ref");
            }

            if (!flagDelete)
            {
                foreach (var participant in item.ActiveParticipants.Where(it => !listed.Contains(it.Id)).ToList())
                {
                    RemoveParticipant(item, participant);
                }
            }
        }

        static void RemoveParticipant(EventRecord item, ParticipantRecord participant)
        {
            participant.Removed = true;
            foreach (var date in item.Dates)
            {
                date.Responses.RemoveAll(it => it.ParticipantId == participant.Id);
                date.Planned.Remove(participant.Id);
            }

            foreach (var location in item.Locations)
            {
                location.Responses.RemoveAll(it => it.ParticipantId == participant.Id);
            }
        }

        static void SendInvitations(Call call, EventRecord item)
        {
            foreach (var participant in item.Invitees.Where(it => !it.Invited))
            {
                participant.Invited = true;
                call.Store.Mail(participant.Email, $"{item.OrganizerName} invites you to \"{item.Title}\"; give your availability with {Link(call, participant)}");
            }
        }

        /// <summary>
        /// With "add to address book" on, the participants' addresses join the organizer's contacts.
        /// </summary>
        static void AddToAddressBook(Call call, EventRecord item)
        {
            var user = call.Store.FindUser(item.OrganizerUserKey);
            if (!item.AddToAddressbook || user == null)
            {
                return;
            }

            foreach (var participant in item.Invitees.Where(it => !string.IsNullOrEmpty(it.Email)))
            {
                if (!user.Contacts.Any(it => Store.SameEmail(it.EmailAddress, participant.Email)))
                {
                    user.Contacts.Add(new ContactRecord { Id = call.Store.NextId(), Name = participant.Name, EmailAddress = participant.Email });
                }
            }
        }

        static object Delete(Call call)
        {
            var item = OrganizerEvent(call, call.String("OrganizerKey"));
            call.Store.Events.Remove(item);
            if (item.InvitationsSent && !item.IsCancelled)
            {
                foreach (var participant in item.Invitees)
                {
                    call.Store.Mail(participant.Email, $"\"{item.Title}\" by {item.OrganizerName} was removed");
                }
            }

            return true;
        }

        #endregion

        #region Taking part

        /// <summary>
        /// Subscribe (PublicKey, Name, EmailAddress): a visitor of the public link joins the event
        /// and gets a participant key; a signed-in user who already takes part gets their own key back.
        /// </summary>
        static object Subscribe(Call call)
        {
            var item = call.Store.FindEventByPublicKey(call.String("PublicKey")) ?? throw new ApiException(Errors.EventNotFound);
            CheckOpen(item);

            string name = call.String("Name")?.Trim();
            string email = call.String("EmailAddress")?.Trim();
            if (string.IsNullOrWhiteSpace(name))
            {
                throw new ApiException(Errors.NameRequired);
            }

            if (call.User != null)
            {
                var mine = item.ActiveParticipants.FirstOrDefault(it => it.UserKey == call.User.Key || (it.UserKey == null && call.User.HasEmail(it.Email)));
                if (mine != null)
                {
                    mine.UserKey ??= call.User.Key;
                    return new SubscribeResultModel { ParticipantKey = mine.Key };
                }
            }

            if (!string.IsNullOrEmpty(email) && item.ActiveParticipants.Any(it => Store.SameEmail(it.Email, email)))
            {
                throw new ApiException(Errors.EmailAddressAlreadyExists);
            }

            var participant = new ParticipantRecord
            {
                Id = call.Store.NextId(),
                Key = Store.NewKey(),
                Name = name,
                Email = string.IsNullOrEmpty(email) ? null : email,
                UserKey = call.User?.Key,
                Invited = true
            };
            item.Participants.Add(participant);
            UpdateResponseStatus(item);

            call.Store.Mail(participant.Email, $"you joined \"{item.Title}\"; give your availability with {Link(call, participant)}");
            if (item.SendNotifications)
            {
                call.Store.Mail(item.OrganizerEmail, $"{name} joined \"{item.Title}\"");
            }

            return new SubscribeResultModel { ParticipantKey = participant.Key };
        }

        /// <summary>
        /// VoteLocation (ParticipantKey, LocationId, Like): a like is a Vote answer for the location.
        /// </summary>
        static object VoteLocation(Call call)
        {
            var (item, participant) = ParticipantEvent(call, call.String("ParticipantKey"));
            CheckOpen(item);
            var location = item.Locations.FirstOrDefault(it => it.Id == call.Int("LocationId")) ?? throw new ApiException(Errors.LocationNotFound);

            location.Responses.RemoveAll(it => it.ParticipantId == participant.Id);
            if (call.Bool("Like"))
            {
                location.Responses.Add(new ResponseRecord { ParticipantId = participant.Id, Score = (int)EventScore.Vote });
            }

            return true;
        }

        /// <summary>
        /// SetAvailability (ParticipantKey, Dates[EventDateId, Score, Remark], Locations[LocationId,
        /// Score, Remark]): stores the participant's answers, marks them Responded and answers the
        /// participant's EventDetail (the organizer's, for the organizer's own answers).
        /// </summary>
        static object SetAvailability(Call call)
        {
            var (item, participant) = ParticipantEvent(call, call.String("ParticipantKey"));
            CheckOpen(item);
            StoreAnswers(call, item, participant);

            if (item.SendNotifications && !participant.IsOwner)
            {
                call.Store.Mail(item.OrganizerEmail, $"{participant.Name} gave their availability for \"{item.Title}\"");
            }

            return ViewFor(call, item, participant);
        }

        /// <summary>
        /// The same body, sent by the organizer (the token's user) for one of the participants;
        /// answers the organizer's EventDetail.
        /// </summary>
        static object OrganizerSetParticipantAvailability(Call call)
        {
            var user = call.RequireUser();
            var (item, participant) = ParticipantEvent(call, call.String("ParticipantKey"));
            if (item.OrganizerUserKey != user.Key)
            {
                throw new ApiException(Errors.NotAllowed);
            }

            CheckOpen(item);
            StoreAnswers(call, item, participant);
            return OrganizerView(call, item);
        }

        static void StoreAnswers(Call call, EventRecord item, ParticipantRecord participant)
        {
            var dateAnswers = new List<(DateRecord Date, int Score, string Remark)>();
            foreach (var json in Json.Array(call.Body, "Dates"))
            {
                var date = item.Dates.FirstOrDefault(it => it.Id == Json.Int(json, "EventDateId")) ?? throw new ApiException(Errors.DateNotFound);
                dateAnswers.Add((date, Score(json), Json.String(json, "Remark")));
            }

            var locationAnswers = new List<(LocationRecord Location, int Score, string Remark)>();
            foreach (var json in Json.Array(call.Body, "Locations"))
            {
                var location = item.Locations.FirstOrDefault(it => it.Id == Json.Int(json, "LocationId")) ?? throw new ApiException(Errors.LocationNotFound);
                locationAnswers.Add((location, Score(json), Json.String(json, "Remark")));
            }

            if (item.Type == nameof(EventType.Subscription))
            {
                CheckSubscriptionLimits(item, participant, dateAnswers);
            }

            foreach (var (date, score, remark) in dateAnswers)
            {
                SetAnswer(date.Responses, participant, score, remark);
            }

            foreach (var (location, score, remark) in locationAnswers)
            {
                SetAnswer(location.Responses, participant, score, remark);
            }

            participant.Responded = true;
            UpdateResponseStatus(item);
        }

        static void SetAnswer(List<ResponseRecord> responses, ParticipantRecord participant, int score, string remark)
        {
            responses.RemoveAll(it => it.ParticipantId == participant.Id);
            if (score != (int)EventScore.NotSpecified)
            {
                responses.Add(new ResponseRecord { ParticipantId = participant.Id, Score = score, Remark = remark });
            }
        }

        /// <summary>
        /// A subscription refuses a Yes for a picked date, for a date that has its maximum of Yes
        /// answers, and past the participant's maximum of dates.
        /// </summary>
        static void CheckSubscriptionLimits(EventRecord item, ParticipantRecord participant, List<(DateRecord Date, int Score, string Remark)> answers)
        {
            int yes = (int)EventScore.Yes;
            foreach (var (date, score, _) in answers.Where(it => it.Score == yes))
            {
                bool already = date.Responses.Any(it => it.ParticipantId == participant.Id && it.Score == yes);
                if (already)
                {
                    continue;
                }

                if (date.Picked)
                {
                    throw new ApiException(Errors.AlreadyPicked);
                }

                if (item.MaxPerDate.HasValue && date.Responses.Count(it => it.Score == yes) >= item.MaxPerDate.Value)
                {
                    throw new ApiException(Errors.MaxParticipantsPerDate);
                }
            }

            if (item.MaxPerParticipant.HasValue)
            {
                var answered = new HashSet<int>(answers.Select(it => it.Date.Id));
                int total = item.Dates.Count(it => !answered.Contains(it.Id) && it.Responses.Any(res => res.ParticipantId == participant.Id && res.Score == yes)) +
                            answers.Count(it => it.Score == yes);
                if (total > item.MaxPerParticipant.Value)
                {
                    throw new ApiException(Errors.MaxDatesPerParticipant);
                }
            }
        }

        /// <summary>
        /// EndEventParticipation (ParticipantKey, Message): the participant leaves, with their answers.
        /// </summary>
        static object Unsubscribe(Call call)
        {
            var (item, participant) = ParticipantEvent(call, call.String("ParticipantKey"));
            if (participant.IsOwner)
            {
                throw new ApiException(Errors.NotAllowed);
            }

            RemoveParticipant(item, participant);
            UpdateResponseStatus(item);
            string message = call.String("Message");
            call.Store.Mail(item.OrganizerEmail, $"{participant.Name} no longer takes part in \"{item.Title}\"" + (string.IsNullOrWhiteSpace(message) ? string.Empty : $": {message}"));

            return true;
        }

        static object Archive(Call call)
        {
            var (item, participant) = ParticipantEvent(call, call.String("ParticipantKey"));
            participant.Archived = call.Bool("Hide");
            return ViewFor(call, item, participant);
        }

        #endregion

        #region Organizer actions

        /// <summary>
        /// SetAvailabilityReminder (OrganizerKey, Type NotResponded or All): mails the reminder.
        /// </summary>
        static object SetAvailabilityReminder(Call call)
        {
            var item = OrganizerEvent(call, call.String("OrganizerKey"));
            CheckOpen(item);
            bool all = string.Equals(call.String("Type"), nameof(AvailabilityReminderType.All), StringComparison.OrdinalIgnoreCase);
            foreach (var participant in item.Invitees.Where(it => all || !it.Responded))
            {
                participant.Invited = true;
                call.Store.Mail(participant.Email, $"reminder from {item.OrganizerName}: please give your availability for \"{item.Title}\" with {Link(call, participant)}");
            }

            return true;
        }

        /// <summary>
        /// event/set, told apart by the body: "Roster" (FinalizeRosterEvent: the planned
        /// participants per date; a date with any is picked), "LocationIds" (FinalizeSingleEvent:
        /// the picked dates and locations, none to undo) or only "DateIds"
        /// (FinalizeRegistrationEvent). Picked dates complete the event; none reopen it. Answers
        /// the organizer's EventDetail.
        /// </summary>
        static object Finalize(Call call)
        {
            var item = OrganizerEvent(call, call.String("OrganizerKey"));
            CheckOpen(item);

            if (call.Body.ContainsKey("Roster"))
            {
                var roster = Json.Array(call.Body, "Roster");
                foreach (var json in roster)
                {
                    var date = item.Dates.FirstOrDefault(it => it.Id == Json.Int(json, "DateId")) ?? throw new ApiException(Errors.DateNotFound);
                    date.Planned.Clear();
                    foreach (var planned in Json.Array(json, "Participants").Where(it => Json.Bool(it, "Planned")))
                    {
                        int id = Json.Int(planned, "ParticipantId");
                        if (item.ActiveParticipants.Any(it => it.Id == id))
                        {
                            date.Planned.Add(id);
                        }
                    }

                    // A date with people planned on it is part of the roster.
                    date.Picked = Json.Bool(json, "Picked") || date.Planned.Any();
                }

                var rostered = new HashSet<int>(roster.Select(it => Json.Int(it, "DateId")));
                foreach (var date in item.Dates.Where(it => !rostered.Contains(it.Id)))
                {
                    date.Picked = false;
                    date.Planned.Clear();
                }
            }
            else
            {
                var dateIds = Json.Array(call.Body, "DateIds").Select(it => (int)it).ToList();
                if (dateIds.Any(id => item.Dates.All(it => it.Id != id)))
                {
                    throw new ApiException(Errors.DateNotFound);
                }

                foreach (var date in item.Dates)
                {
                    date.Picked = dateIds.Contains(date.Id);
                }

                if (call.Body.ContainsKey("LocationIds"))
                {
                    var locationIds = Json.Array(call.Body, "LocationIds").Select(it => (int)it).ToList();
                    if (locationIds.Any(id => item.Locations.All(it => it.Id != id)))
                    {
                        throw new ApiException(Errors.LocationNotFound);
                    }

                    foreach (var location in item.Locations)
                    {
                        location.Picked = locationIds.Contains(location.Id);
                    }

                    item.FinalRemark = call.String("Remark");
                }
            }

            var picked = item.Dates.Where(it => it.Picked).OrderBy(it => it.Start, StringComparer.Ordinal).ToList();
            if (picked.Any())
            {
                item.Status = nameof(EventStatus.Completed);
                string where = string.Join(", ", item.Locations.Where(it => it.Picked).Select(it => it.Name));
                string text = $"\"{item.Title}\" is set: {string.Join("; ", picked.Select(EventViews.DateText))}" +
                              (where.Length > 0 ? $" at {where}" : string.Empty) +
                              (string.IsNullOrWhiteSpace(item.FinalRemark) ? string.Empty : $" ({item.FinalRemark})");
                foreach (var participant in item.Invitees)
                {
                    call.Store.Mail(participant.Email, text);
                }
            }
            else
            {
                foreach (var location in item.Locations)
                {
                    location.Picked = false;
                }

                item.Status = item.InvitationsSent ? nameof(EventStatus.InvitationsSent) : nameof(EventStatus.Created);
                UpdateResponseStatus(item);
            }

            return OrganizerView(call, item);
        }

        /// <summary>
        /// ExtraEventMessage (OrganizerKey, Body, Participants ids; none means all): mails the message.
        /// </summary>
        static object ExtraMessage(Call call)
        {
            var item = OrganizerEvent(call, call.String("OrganizerKey"));
            string body = call.String("Body");
            if (string.IsNullOrWhiteSpace(body))
            {
                throw new ApiException(Errors.MessageRequired);
            }

            var ids = Json.Array(call.Body, "Participants").Select(it => (int)it).ToList();
            foreach (var participant in item.Invitees.Where(it => ids.Count == 0 || ids.Contains(it.Id)))
            {
                call.Store.Mail(participant.Email, $"message from {item.OrganizerName} about \"{item.Title}\": {body}");
            }

            return true;
        }

        /// <summary>
        /// CancelEvent (OrganizerKey, Message): cancels and mails the participants.
        /// </summary>
        static object Cancel(Call call)
        {
            var item = OrganizerEvent(call, call.String("OrganizerKey"));
            item.Status = nameof(EventStatus.Cancelled);
            string message = call.String("Message");
            foreach (var participant in item.Invitees.Where(it => it.Invited))
            {
                call.Store.Mail(participant.Email, $"\"{item.Title}\" is cancelled by {item.OrganizerName}" + (string.IsNullOrWhiteSpace(message) ? string.Empty : $": {message}"));
            }

            return OrganizerView(call, item);
        }

        #endregion

        #region Chat

        /// <summary>
        /// EditEventMessage (Body, OrganizerKey and/or ParticipantKey): the participant key names
        /// the writer; the organizer key alone writes as the organizer.
        /// </summary>
        static object CreateMessage(Call call)
        {
            var (item, author, _) = MessageWriter(call);
            string body = call.String("Body");
            if (string.IsNullOrWhiteSpace(body))
            {
                throw new ApiException(Errors.MessageRequired);
            }

            item.Messages.Add(new MessageRecord { Id = call.Store.NextId(), ParticipantId = author.Id, Body = body.Trim(), Date = DateTime.Now });
            return true;
        }

        static object UpdateMessage(Call call)
        {
            var (item, message) = WritableMessage(call);
            string body = call.String("Body");
            if (string.IsNullOrWhiteSpace(body))
            {
                throw new ApiException(Errors.MessageRequired);
            }

            message.Body = body.Trim();
            message.Modified = true;
            return true;
        }

        static object DeleteMessage(Call call)
        {
            var (item, message) = WritableMessage(call);
            item.Messages.Remove(message);
            return true;
        }

        /// <summary>
        /// The organizer may change every message, a participant only their own.
        /// </summary>
        static (EventRecord, MessageRecord) WritableMessage(Call call)
        {
            var (item, author, organizer) = MessageWriter(call);
            var message = item.Messages.FirstOrDefault(it => it.Id == call.Int("Id")) ?? throw new ApiException(Errors.MessageNotFound);
            if (!organizer && message.ParticipantId != author.Id)
            {
                throw new ApiException(Errors.NotAllowed);
            }

            return (item, message);
        }

        static (EventRecord Event, ParticipantRecord Author, bool Organizer) MessageWriter(Call call)
        {
            string organizerKey = call.String("OrganizerKey");
            string participantKey = call.String("ParticipantKey");
            EventRecord item = string.IsNullOrEmpty(organizerKey) ? null : OrganizerEvent(call, organizerKey);

            if (!string.IsNullOrEmpty(participantKey))
            {
                var (own, participant) = ParticipantEvent(call, participantKey);
                if (item != null && own != item)
                {
                    throw new ApiException(Errors.NotAllowed);
                }

                return (own, participant, item != null || participant.IsOwner);
            }

            if (item == null)
            {
                throw new ApiException(Errors.EventNotFound);
            }

            return (item, item.OrganizerParticipant, true);
        }

        #endregion

        #region Helpers

        static EventRecord OrganizerEvent(Call call, string key)
        {
            return call.Store.FindEventByOrganizerKey(key) ?? throw new ApiException(Errors.EventNotFound);
        }

        static (EventRecord, ParticipantRecord) ParticipantEvent(Call call, string key)
        {
            var (item, participant) = call.Store.FindParticipant(key);
            if (item == null)
            {
                throw new ApiException(Errors.ParticipantNotFound);
            }

            return (item, participant);
        }

        static JObject OrganizerView(Call call, EventRecord item) => EventViews.Detail(item, Viewer.Organizer, item.OrganizerParticipant);

        /// <summary>
        /// A participant's view of the event; the organizer's own participant sees the organizer's view.
        /// </summary>
        static JObject ViewFor(Call call, EventRecord item, ParticipantRecord participant)
        {
            return participant.IsOwner ? OrganizerView(call, item) : EventViews.Detail(item, Viewer.Participant, participant);
        }

        static void CheckOpen(EventRecord item)
        {
            if (item.IsCancelled)
            {
                throw new ApiException(Errors.EventCancelled);
            }
        }

        /// <summary>
        /// While invitations are out, the status follows whether every invitee has answered.
        /// </summary>
        static void UpdateResponseStatus(EventRecord item)
        {
            if (item.Status != nameof(EventStatus.InvitationsSent) && item.Status != nameof(EventStatus.EveryoneResponded))
            {
                return;
            }

            bool everyone = item.Invitees.Any() && item.Invitees.All(it => it.Responded);
            item.Status = everyone ? nameof(EventStatus.EveryoneResponded) : nameof(EventStatus.InvitationsSent);
        }

        static int Score(JToken json)
        {
            int score = Json.Int(json, "Score");
            if (!Enum.IsDefined(typeof(EventScore), score))
            {
                throw new ApiException(Errors.RequestInvalid);
            }

            return score;
        }

        static string Link(Call call, ParticipantRecord participant) => $"participant key {participant.Key}";

        static string NonEmpty(string value, string fallback) => string.IsNullOrWhiteSpace(value) ? fallback : value.Trim();

        static int? Positive(int? value) => value.HasValue && value.Value > 0 ? value : null;

        static double? Double(JToken json, string name)
        {
            string text = Json.String(json, name);
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double value) ? value : null;
        }

        #endregion
    }
}
