/*
 * Empty MvvmCross view model used as HelpDeskActivity's BaseActivity type argument.
 */
using MvvmCross.ViewModels;

namespace Shared.Droid.Views.Activities.ActivityViewModels
{
    public class HelpDeskActivityViewModel : MvxViewModel
    {
    }
}
