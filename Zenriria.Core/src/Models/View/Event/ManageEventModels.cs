using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Shared.Models.Event.Detail;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.ViewModels.Event;

namespace Zenriria.Core.Models.View.Event
{
    /// <summary>
    /// The event that the wizard's steps make or edit together, handed from step to step.
    /// </summary>
    public class ManageEventModel
    {
        public EventDetail Event { get; set; }

        /// <summary>
        /// The wizard's steps in the order they were opened; closing them all closes the wizard.
        /// </summary>
        public List<IMvxViewModel> Steps { get; } = new List<IMvxViewModel>();

        /// <summary>
        /// Whether the participants of an edited event hear of the changes.
        /// </summary>
        public bool NotifyParticipants { get; set; } = true;

        /// <summary>
        /// Opens the wizard on a new event from EventBL's template.
        /// </summary>
        public static async Task Create(IMvxNavigationService navigationService, IEventBL eventBL)
        {
            var model = new ManageEventModel { Event = await eventBL.CreateEventTemplate() };
            await navigationService.Navigate<ViewModels.Event.Manage.ManageEventStepCategoryViewModel, ManageEventModel>(model);
        }

        /// <summary>
        /// Opens the wizard's steps filled in with an existing event, to edit it.
        /// </summary>
        public static Task Edit(IMvxNavigationService navigationService, EventDetail eventDetail)
        {
            return navigationService.Navigate<ViewModels.Event.Manage.ManageEventStepCategoryViewModel, ManageEventModel>(new ManageEventModel { Event = eventDetail });
        }
    }

    /// <summary>
    /// A category to pick on the first step.
    /// </summary>
    public class EventCategoryModel : Row
    {
        public string Icon { get; set; }

        public string Name { get; set; }
    }

    /// <summary>
    /// A cover picture to pick on the preview step.
    /// </summary>
    public class EventSelectCoverModel : Row
    {
        public string Url { get; set; }
    }

    /// <summary>
    /// A month of the date step's month picker.
    /// </summary>
    public class EventAgendaModel : Row
    {
        /// <summary>
        /// The first day of the month.
        /// </summary>
        public DateTime Month { get; set; }
    }

    /// <summary>
    /// A search result on the participants step: the typed name itself, or a phone contact.
    /// </summary>
    public class AddGenericContactModel : Row
    {
        public enum GenericType
        {
            Custom,
            Contact
        }

        public GenericType Type { get; set; }

        public string Name { get; set; }

        public string EmailAddress { get; set; }

        public string CustomName { get; set; }

        public string AddEmailAddress { get; set; }

        public bool AddEnabled { get; set; } = true;
    }

    /// <summary>
    /// A venue found by the search or suggested on the location step; of type MO it is the typed
    /// name added as own location.
    /// </summary>
    public class EventVenueModel : Row
    {
        public VenueType Type { get; set; }

        public string Name { get; set; }

        public string Address { get; set; }

        public string ImageUrl { get; set; }

        public string AddOwnNameLocationLabel { get; set; }

        public bool AddEnabled { get; set; } = true;

        public ICommand AddCommand { get; set; }

        public ICommand OtherCommand { get; set; }
    }

    /// <summary>
    /// A section of months for the month picker.
    /// </summary>
    public class AgendaSection : Section
    {
        public string Month { get; set; }

        public IList<Row> Row { get; set; }

        public int DaysInAWeek() => 7;
    }
}
