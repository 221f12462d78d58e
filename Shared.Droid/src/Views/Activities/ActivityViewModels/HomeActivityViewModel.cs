/*
 * Empty MvvmCross view model used as HomeActivity's BaseActivity type argument.
 */
using MvvmCross.ViewModels;

namespace Shared.Droid.Views.Activities.ActivityViewModels
{
    public class HomeActivityViewModel : MvxViewModel
    {
    }
}
