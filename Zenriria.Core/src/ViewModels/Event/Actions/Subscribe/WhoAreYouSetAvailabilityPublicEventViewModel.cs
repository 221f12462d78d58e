/*
 * Collects the visitor's name and e-mail address before the availability steps of a public event.
 * When the account has an identifier, Initialize fills both from the stored user and offers the
 * user's addresses; the list picker writes back into EmailAddress through SelectedEmailAddress.
 * Next checks the name, then writes the trimmed values and a reset Index into the shared model. It
 * then goes to the first date screen, or straight to the locations when there are no dates, or
 * finishes when there are neither.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using Shared.BL.Interfaces;
using Shared.Core.Exceptions;
using Zenriria.Core.Extensions;
using Zenriria.Core.ViewModels.Event.Actions.Availability;

namespace Zenriria.Core.ViewModels.Event.Actions.Subscribe
{
    /// <summary>
    /// The visitor of a public event says who they are: a name and an e-mail address, chosen
    /// among their own addresses when they are logged in. Next goes to the dates.
    /// </summary>
    public class WhoAreYouSetAvailabilityPublicEventViewModel : SetAvailabilityStepViewModel
    {
        readonly IAccountBL _accountBL;
        string _name;
        string _emailAddress;
        IEnumerable<string> _emailAddresses;

        public WhoAreYouSetAvailabilityPublicEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL, IAccountBL accountBL) : base(navigationService, eventBL)
        {
            _accountBL = accountBL;
        }

        public string NameLabel => "Name".Localize();

        public string EmailAddressLabel => "Email_address".Localize();

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        public IEnumerable<string> EmailAddresses
        {
            get => _emailAddresses;
            set
            {
                SetProperty(ref _emailAddresses, value);
                // HasMultipleEmailAddresses is computed from this list, so its change is announced
                // here too and bound views re-read it.
                RaisePropertyChanged(nameof(HasMultipleEmailAddresses));
            }
        }

        /// <summary>
        /// The address picked in the list of the user's addresses.
        /// </summary>
        public object SelectedEmailAddress
        {
            get => EmailAddress;
            // A picked item that isn't a string sets EmailAddress to null.
            set => EmailAddress = value as string;
        }

        /// <summary>
        /// A null list gives null, and null &gt; 1 is false; a list with one address or none also
        /// gives false.
        /// </summary>
        public bool HasMultipleEmailAddresses => EmailAddresses?.Count() > 1;

        public override void Prepare(SetAvailabilityModel model)
        {
            base.Prepare(model);
            ViewTitle = model.Event.Title;
        }

        /// <summary>
        /// A logged-in user is known by their name and addresses.
        /// </summary>
        public override Task Initialize() => _accountBL.HasIdentifier() ? Run(async () =>
        {
            var user = await _accountBL.GetUser();
            Name = user.Name;
            EmailAddress = user.MainEmailAddress;
            // This stays null when the user has no address list, which keeps
            // HasMultipleEmailAddresses false.
            EmailAddresses = user.EmailAddresses?.Select(it => it.EmailAddress).ToList();
        }) : Task.CompletedTask;

        protected override Task Next()
        {
            // Only the name is required; the address may stay empty or null.
            if (string.IsNullOrWhiteSpace(Name))
                throw new DTPArgumentException("Name_required", nameof(Name));

            Model.Name = Name.Trim();
            // The ?. keeps a null address null instead of throwing on Trim.
            Model.EmailAddress = EmailAddress?.Trim();
            // Index is reset to 0 so that the date steps begin with the first date.
            Model.Index = 0;
            if (Model.Dates.Any())
                return NavigationService.Navigate<SetDateAvailabilityPublicEventViewModel, SetAvailabilityModel>(Model);

            // With no dates, locations come next only when the event has them; otherwise the
            // answers are sent right away.
            return Model.Event.HasLocations ? NavigationService.Navigate<SetLocationAvailabilityPublicEventViewModel, SetAvailabilityModel>(Model) : Finish();
        }
    }
}
