using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Shared.BL.Interfaces;
using Shared.Models.Event.Detail;

namespace Zenriria.Core.ViewModels.Event.Actions.Finalize
{
    /// <summary>
    /// The roster of a later date of the event, given with its position.
    /// </summary>
    public class NextFinalizeRosterEventViewModel : FinalizeRosterEventViewModel, IMvxViewModel<(EventDetail, int), EventDetail>
    {
        public NextFinalizeRosterEventViewModel(IMvxNavigationService navigationService, IEventBL eventBL) : base(navigationService, eventBL)
        {
        }

        public void Prepare((EventDetail, int) parameter)
        {
            Index = parameter.Item2;
            Prepare(parameter.Item1);
        }
    }
}
