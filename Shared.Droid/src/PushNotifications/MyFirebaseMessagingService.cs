/*
 * Receives Firebase Cloud Messaging events for the app. OnNewToken stores each new registration
 * token in preferences. OnMessageReceived reads the data payload, picks a participant, organizer
 * or public notification from whichever key field is present, and builds its text with GetMessage
 * from the Type field and the names sent. It then hands the result to SendNotification, which
 * posts a system notification on the default channel; tapping it opens SplashScreen with the key
 * and type as extras. A static counter supplies each notification's id and pending intent request
 * code.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Media;
using Android.OS;
using Android.Util;
using AndroidX.Core.App;
using Zenriria.Core.Services.Notifications.Model;
using Firebase.Messaging;
using Shared.Droid.Helpers;
using Xamarin.Essentials;
using Application = Android.App.Application;

namespace Shared.Droid.PushNotifications;

/// <summary>
/// Exported and filtered on the messaging event action, so the Firebase library can deliver
/// messages to this service.
/// </summary>
[Service(Exported = true)]
[IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
public class MyFirebaseMessagingService : FirebaseMessagingService
{
    const string DefaultChannelId = "Zenriria_Channel_Default";
    const string DefaultChannelName = "Default";
    const string Tag = "DTP";
    // Shared by all instances and used as both the notification id and the PendingIntent request
    // code. It is raised after each post, so successive notifications neither replace each other
    // nor share a pending intent. It starts again at 0 when the process restarts.
    private static int _count;

    public override void OnNewToken(string token)
    {
        base.OnNewToken(token);

        // Stored under the FireBaseToken key in the DTPFBM preferences file; code that reads the
        // token must use the same key and shared name.
        Preferences.Set("FireBaseToken", token, "DTPFBM");
    }

    public override void OnMessageReceived(RemoteMessage message)
    {
        Log.Debug(Tag, "Notification received from: " + message.From);

        // Messages without a data payload are only logged; nothing is posted for them.
        if (message.Data == null)
        {
            return;
        }

        PushNotification notification = null;

        // Missing fields become empty strings, so GetMessage can format them without null checks.
        var title = message.Data.ContainsKey("Title") ? message.Data["Title"] : "";
        var type = message.Data.ContainsKey("Type") ? message.Data["Type"] : "";
        var organizerName = message.Data.ContainsKey("OrganizerName") ? message.Data["OrganizerName"] : "";
        var participantName = message.Data.ContainsKey("ParticipantName") ? message.Data["ParticipantName"] : "";

        // The participant name wins when present; otherwise the organizer name is used. This
        // combined value is the name that comment messages show.
        var name = string.IsNullOrEmpty(participantName) ? organizerName : participantName;


        // Key fields are tested in a fixed priority: a non-empty ParticipantKey, then
        // OrganizerKey, then PublicKey. For example, an empty ParticipantKey together with
        // OrganizerKey "abc" yields an organizer notification with key "abc".
        if (message.Data.ContainsKey("ParticipantKey") && !string.IsNullOrEmpty(message.Data["ParticipantKey"]))
        {
            notification = new PushNotification
            {
                Title = title,
                Key = message.Data["ParticipantKey"],
                Type = PushNotificationType.Participant
            };
        }
        else if (message.Data.ContainsKey("OrganizerKey"))
        {
            notification = new PushNotification
            {
                Title = title,
                Key = message.Data["OrganizerKey"],
                Type = PushNotificationType.Organizer
            };
        }
        else if (message.Data.ContainsKey("PublicKey"))
        {
            notification = new PushNotification { Title = title, Key = message.Data["PublicKey"], Type = PushNotificationType.Public };
        }

        // The key must also be non-empty here, since OrganizerKey and PublicKey are only checked
        // for presence above. An unknown Type still produces a notification, with empty message
        // text.
        if (notification != null && !string.IsNullOrEmpty(notification.Key))
        {
            notification.Message = GetMessage(type, title, organizerName, participantName, name);

            SendNotification(notification);
        }
    }

    private void SendNotification(PushNotification notification)
    {
        if (notification == null) return;

        // From Android 13 (API 33), posting needs the POST_NOTIFICATIONS runtime permission.
        // Without it, the message is dropped without any notice.
        if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
        {
            if (CheckSelfPermission(Android.Manifest.Permission.PostNotifications) !=
                Android.Content.PM.Permission.Granted)
            {
                // Notification permission is not granted
                return;
            }
        }

        // The tap target is SplashScreen, with a Notification flag plus the key and the type name
        // as extras.
        var intent = new Intent(Application.Context, typeof(SplashScreen));
        intent.PutExtra("Notification", true);
        intent.PutExtra("Key", notification.Key);
        intent.PutExtra("Type", notification.Type.ToString());

        var notificationManager = NotificationManager.FromContext(Application.Context);

        // Set the importance level
        if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
        {
            // Notification channels exist from Android 8 (API 26). The channel is created on every
            // send, with the same id that the builder uses below.
            var channel = new NotificationChannel(DefaultChannelId, DefaultChannelName, NotificationImportance.Default);
            channel.EnableVibration(true);
            channel.EnableLights(true);
            channel.LightColor = (int) Color.Blue;

            notificationManager.CreateNotificationChannel(channel);
        }

        // Android 12 and later require a mutability flag on pending intents; OneShot lets this
        // intent fire only once.
        var pendingIntent = PendingIntent.GetActivity(this, _count, intent, PendingIntentFlags.Immutable |
                                                                             PendingIntentFlags.OneShot);

        var bigTextStyle = new NotificationCompat.BigTextStyle();
        bigTextStyle.BigText(notification.Message);
        bigTextStyle.SetSummaryText(notification.Message);

        // The title is the app's label. The message appears as the short text and, through the big
        // text style, as the expanded text and the summary.
        var builder = new NotificationCompat.Builder(Application.Context, DefaultChannelId)
            .SetAutoCancel(true)
            .SetContentIntent(pendingIntent)
            .SetContentTitle(Application.PackageManager.GetApplicationLabel(ApplicationInfo))
            .SetSmallIcon(Resource.Drawable.dtp_notification_icon)
            .SetContentText(notification.Message)
            .SetStyle(bigTextStyle)
            .SetSound(RingtoneManager.GetDefaultUri(RingtoneType.Notification));

        notificationManager.Notify(_count, builder.Build());

        Log.Debug(Tag, "Notification build");

        _count++;
    }

    // Maps a Type value to a localized format string. param is ordered title, organizer name,
    // participant name, combined name, so index 0 is the event title. For example, "remark_added"
    // passes the combined name first and the title second.
    private string GetMessage(string messageType, params string[] param)
    {
        switch (messageType)
        {
            case "changed":
                return string.Format(ContextHelper.GetString(Resource.String.__has_changed_the_event____), param[1],
                    param[0]);
            case "remark_edited":
                return string.Format(ContextHelper.GetString(Resource.String.__has_changed_a_comment_on_the_event____),
                    param[3], param[0]);
            case "set_final":
                return string.Format(ContextHelper.GetString(Resource.String.__has_set_a_final_date_for_the_event____),
                    param[1], param[0]);
            case "undo_set_final":
                return string.Format(ContextHelper.GetString(Resource.String.__has_unset_the_date_for_the_event____),
                    param[1], param[0]);
            case "roster_schedule_changed":
                return string.Format(
                    ContextHelper.GetString(Resource.String.__has_changed_your_schedule_for_the_event_____), param[1],
                    param[0]);
            case "everyone_responded":
                return string.Format(ContextHelper.GetString(Resource.String.everyone_has_responded_to_the_event___),
                    param[0]);
            case "roster_schedule":
                return string.Format(
                    ContextHelper.GetString(Resource.String.__has_scheduled_you_for_the_following_event_____), param[1],
                    param[0]);
            case "remark_added":
                return string.Format(ContextHelper.GetString(Resource.String.__has_added_a_comment_on_the_event____),
                    param[3], param[0]);
            // Responses name the participant only, at index 2, which is empty when the sender gave
            // no participant name.
            case "participant_responded":
                return string.Format(ContextHelper.GetString(Resource.String.__has_responded_to_the_event____), param[2],
                    param[0]);
            case "cancelled":
                return string.Format(ContextHelper.GetString(Resource.String.the_event____has_been_cancelled), param[0]);
            case "invitation":
                return string.Format(ContextHelper.GetString(Resource.String.__has_invited_you_to_the_event____),
                    param[1], param[0]);
            case "organizer_participant_responded":
                return string.Format(
                    ContextHelper.GetString(Resource.String.__has_changed_your_availability_for_the_event____), param[1],
                    param[0]);
            // Unknown types give an empty message.
            default:
                return string.Empty;
        }
    }
}
