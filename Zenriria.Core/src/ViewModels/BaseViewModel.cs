using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.Core.Exceptions;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message;
using Zenriria.Core.Models.Message.Alert;
using Zenriria.Core.UI.Menu;

namespace Zenriria.Core.ViewModels
{
    /// <summary>
    /// Base of every screen's view model: its title, its menu, the requests it makes of the screen
    /// (messages, dialogs, sharing) and the work it is busy with.
    /// </summary>
    public abstract class BaseViewModel : MvxViewModel
    {
        string _viewTitle;
        IEnumerable<MenuItem> _menuItems;
        MvxNotifyTask _taskNotifier;

        protected BaseViewModel(IMvxNavigationService navigationService)
        {
            NavigationService = navigationService;
            CloseCommand = new MvxCommand(() => NavigationService.Close(this));
        }

        protected IMvxNavigationService NavigationService { get; }

        public string ViewTitle
        {
            get => _viewTitle;
            set => SetProperty(ref _viewTitle, value);
        }

        public IEnumerable<MenuItem> MenuItems
        {
            get => _menuItems;
            set => SetProperty(ref _menuItems, value);
        }

        /// <summary>
        /// Closes the screen.
        /// </summary>
        public IMvxCommand CloseCommand { get; protected set; }

        public MvxInteraction<InteractionModel> Interaction { get; } = new MvxInteraction<InteractionModel>();

        /// <summary>
        /// The work in progress; the screens show their loading indicator until it completes.
        /// </summary>
        public MvxNotifyTask TaskNotifier
        {
            get => _taskNotifier;
            set => SetProperty(ref _taskNotifier, value);
        }

        /// <summary>
        /// Runs the work under TaskNotifier; a failure is shown to the user instead of thrown.
        /// </summary>
        protected Task Run(Func<Task> work)
        {
            TaskNotifier = MvxNotifyTask.Create(work, ShowError);
            return TaskNotifier.TaskCompleted;
        }

        /// <summary>
        /// Shows an argument error's message on the field it names, and any other error as an
        /// alert; an error the app did not foresee shows the general one.
        /// </summary>
        protected void ShowError(Exception exception)
        {
            var error = exception as DTPException ?? new DTPException("ErrorOccurred");
            if (error is DTPArgumentException && error.Field != null)
            {
                Interaction.Raise(new InteractionMessageModel(error.Key, error.Field));
                return;
            }

            Interaction.Raise(new InteractionAlertModel
            {
                Description = (error.Key ?? "ErrorOccurred").Localize(),
                Buttons = { new InteractionButtonModel { Label = "Ok".Localize() } }
            });
        }
    }
}
