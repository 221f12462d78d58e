using System;
using Shared.Models.Event.Date;
using Zenriria.Core.Models.View.Agenda;

namespace Zenriria.Core.Services
{
    /// <summary>
    /// Dialogs the Core shows without a screen of its own; the platform implements them. A button
    /// text left null is the localized "Ok".
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Asks the user to rate the app in the store.
        /// </summary>
        void ReviewDialog();

        /// <summary>
        /// Shows a message with one button that closes it.
        /// </summary>
        void Alert(string message, string buttonText = null);

        void Alert(string title, string message, string buttonText = null);

        /// <summary>
        /// Shows a message with one button that runs action.
        /// </summary>
        void Alert(string message, Action action, string buttonText = null);

        void Alert(string title, string message, Action action, string buttonText = null);

        /// <summary>
        /// Asks a question; action gets true for the yes button and false for the no button.
        /// </summary>
        void Alert(string message, string yesButton, string noButton, Action<bool> action);

        void Alert(string title, string message, string yesButton, string noButton, Action<bool> action);

        /// <summary>
        /// Asks for confirmation; action runs only for the yes button.
        /// </summary>
        void Alert(string message, string yesButton, string noButton, Action action);

        void Alert(string title, string message, string yesButton, string noButton, Action action);

        /// <summary>
        /// Offers to delete or copy a time picked in the calendar component.
        /// </summary>
        void AlertCalendar(EventDate eventDate, Action deleteAction, Action copyAction);

        /// <summary>
        /// Offers to delete or copy one of a day's whole-day dates in the calendar component.
        /// </summary>
        void AlertCalendarAllDay(CalendarDay calendarDay, Action<EventDate> deleteAction, Action<EventDate> copyAction);

        /// <summary>
        /// Asks a question from a screen inside the main screen's tabs; action gets true for yes.
        /// </summary>
        void AlertFromTabViewController(string title, string message, string yesButton, string noButton, Action<bool> action);
    }
}
