/*
 * Prepare builds one section for each final date of the event. Each section holds a single row
 * showing the date, the joined names of the final locations and an add button. Tapping that button
 * raises an add-to-agenda request for the view. Event is set by the base Prepare, so base.Prepare
 * must run before anything reads it.
 */
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Models.Event.Date;
using Shared.Models.Event.Detail;
using Zenriria.Core.Extensions;
using Zenriria.Core.Models.Message.AddToAgenda;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event;
using Zenriria.Core.UI.Style.Button;

namespace Zenriria.Core.ViewModels.Event.Actions
{
    /// <summary>
    /// The final dates of the event, one a tab; the add button of a date puts it in the phone's
    /// calendar.
    /// </summary>
    public class AddToAgendaViewModel : EventActionViewModel
    {
        public AddToAgendaViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
            ViewTitle = "Add_to_calendar".Localize();
        }

        public IEnumerable<Section> Sections { get; private set; }

        public override void Prepare(EventDetail parameter)
        {
            base.Prepare(parameter);
            // The names are joined with ", ", for example "Hall, Garden"; with no final locations
            // the result is an empty string.
            var where = string.Join(", ", Event.FinalLocations.Select(it => it.Name));
            // Headers use the current culture, so a date on 3 March gives "3 Mar". Picked and
            // HideCounts show a final date as chosen and without its counts.
            Sections = Event.FinalDates.Select(date => new Section
            {
                Header = date.StartDateTime.ToString("d MMM"),
                Rows = new List<Row> { new EventDateModel { Title = date.DateText, SubTitle = where, Picked = true, HideCounts = true, ActionButtonType = ActionButtonType.Add, ActionCommand = new MvxCommand(() => Add(date, where)) } }
            }).ToList();
        }

        void Add(EventDate date, string where)
        {
            // When there is no location text, the description falls back to the event's own
            // description.
            Interaction.Raise(new InteractionAddToAgendaModel
            {
                Start = date.StartDateTime,
                End = date.EndDateTime,
                Title = Event.Title,
                Description = string.IsNullOrEmpty(where) ? Event.Description : where,
                Label = "Add_to_calendar".Localize()
            });
        }
    }
}
