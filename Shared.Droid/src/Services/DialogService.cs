/*
 * Shows native dialogs and the in-app review prompt on the current activity. The Alert overloads
 * funnel into two builders: one reports the pressed button to an Action<bool> as true or false,
 * the other runs an Action only for the positive button. Both run on the UI thread of
 * Platform.CurrentActivity and do nothing when there is no current activity. Any exception raised
 * while building or showing the dialog goes to App Center crash reporting. ReviewDialog starts a
 * Play review request, and its success callback arrives in OnSuccess.
 */
using System;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using Com.Google.Android.Play.Core.Review;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.View.Agenda;
using Zenriria.Core.Services;
using Java.Interop;
using Microsoft.AppCenter.Crashes;
using Shared.Models.Event.Date;
using Xamarin.Essentials;

namespace Shared.Droid.Services
{
    using Platform = Xamarin.Essentials.Platform;

    public class DialogService : Java.Lang.Object, IDialogService, Com.Google.Android.Play.Core.Tasks.IOnSuccessListener
    {
        private string DefaultButtonText => "Ok".Localize();

        /// <summary>
        /// Set when a review is requested and read again in OnSuccess, so the callback uses the
        /// same manager that started the request.
        /// </summary>
        private IReviewManager _reviewManager;

        public void ReviewDialog()
        {
            // Below Lollipop, no review prompt is attempted.
            if (Build.VERSION.SdkInt < BuildVersionCodes.Lollipop)
            {
                return;
            }

            Platform.CurrentActivity?.RunOnUiThread(() =>
            {
                _reviewManager = ReviewManagerFactory.Create(Platform.CurrentActivity);

                var request = _reviewManager.RequestReviewFlow();
                // Only a success listener is registered, and that listener is this object's
                // OnSuccess.
                request.AddOnSuccessListener(this);
            });
        }

        public void OnSuccess(Java.Lang.Object result)
        {
            // The Java result is cast to ReviewInfo, which launching the review flow requires.
            var reviewInfo = result.JavaCast<ReviewInfo>();
            _reviewManager.LaunchReviewFlow(Platform.CurrentActivity, reviewInfo);
        }


        public void Alert(string message, string buttonText = null)
        {
            // Single-button overloads chain down to the Action overload with a null no-button, so
            // they show only a positive button. A null buttonText becomes the localized "Ok".
            Alert(null, message, buttonText ?? DefaultButtonText);
        }

        public void Alert(string title, string message, string buttonText = null)
        {
            Alert(title, message, null, buttonText ?? DefaultButtonText);
        }

        public void Alert(string message, Action action, string buttonText = null)
        {
            Alert(null, message, action, buttonText ?? DefaultButtonText);
        }

        public void Alert(string title, string message, Action action, string buttonText = null)
        {
            Alert(title, message, buttonText ?? DefaultButtonText, null, action);
        }

        public void Alert(string message, string yesButton, string noButton, Action<bool> action)
        {
            Alert(null, message, yesButton, noButton, action);
        }

        /// <summary>
        /// The callback gets true for the positive button and false for the negative one. A button
        /// whose text is null or empty is left out.
        /// </summary>
        public void Alert(string title, string message, string yesButton, string noButton, Action<bool> action)
        {
            Platform.CurrentActivity?.RunOnUiThread(() =>
            {
                try
                {
                    var builder = new AlertDialog.Builder(Platform.CurrentActivity);

                    if (!string.IsNullOrEmpty(title))
                    {
                        builder.SetTitle(title);
                    }

                    if (!string.IsNullOrEmpty(yesButton))
                    {
                        builder.SetPositiveButton(yesButton, (sender, args) => { action?.Invoke(true); });
                    }

                    if (!string.IsNullOrEmpty(noButton))
                    {
                        builder.SetNegativeButton(noButton, (sender, args) => { action?.Invoke(false); });
                    }

                    builder.SetMessage(message);
                    // Not cancelable, so back presses and taps outside the dialog do not close it;
                    // only a button does.
                    builder.SetCancelable(false);

                    builder.Show();
                }
                catch (Exception e)
                {
                   // Failures while building or showing the dialog are reported to App Center
                   // crash reporting instead of being thrown from the UI thread callback.
                   Crashes.TrackError(e);
                }
            });
        }

        public void Alert(string message, string yesButton, string noButton, Action action)
        {
            Alert(null, message, yesButton, noButton, action);
        }

        /// <summary>
        /// The negative button only closes the dialog; the action runs for the positive button
        /// alone.
        /// </summary>
        public void Alert(string title, string message, string yesButton, string noButton, Action action)
        {
            Platform.CurrentActivity?.RunOnUiThread(() =>
            {
                try
                {
                    var builder = new AlertDialog.Builder(Platform.CurrentActivity);

                    if (!string.IsNullOrEmpty(title))
                    {
                        builder.SetTitle(title);
                    }

                    if (!string.IsNullOrEmpty(yesButton))
                    {
                        builder.SetPositiveButton(yesButton, (sender, args) => { action?.Invoke(); });
                    }

                    if (!string.IsNullOrEmpty(noButton))
                    {
                        builder.SetNegativeButton(noButton, (sender, args) => { });
                    }

                    builder.SetMessage(message);
                    builder.SetCancelable(false);

                    builder.Show();
                }
                catch (Exception e)
                {
                    Crashes.TrackError(e);
                }
            });
        }

        public void AlertCalendar(EventDate eventDate, Action deleteAction, Action copyAction)
        {
        }

        public void AlertCalendarAllDay(CalendarDay calendarDay, Action<EventDate> deleteAction,
            Action<EventDate> copyAction)
        {
        }
        
        /// <summary>
        /// Forwards to the Action&lt;bool&gt; overload unchanged.
        /// </summary>
        public void AlertFromTabViewController(string title, string message, string yesButton, string noButton, Action<bool> action)
        {
            Alert(title, message, yesButton, noButton, action);
        }
    }
}
