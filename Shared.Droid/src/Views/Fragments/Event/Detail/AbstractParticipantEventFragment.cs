using Zenriria.Core.ViewModels.Event.Detail;

namespace Shared.Droid.Views.Fragments.Event.Detail
{
    /// <summary>
    /// Shared base of the participant's and visitor's detail screens; it shows the event as the
    /// base does.
    /// </summary>
    public abstract class AbstractParticipantEventFragment<TViewModel> : AbstractEventFragment<TViewModel>
        where TViewModel : EventViewModel
    {
    }
}
