/*
 * Empty MvvmCross view model used as ManageEventActivity's BaseActivity type argument.
 */
using MvvmCross.ViewModels;

namespace Shared.Droid.Views.Activities.ActivityViewModels
{
    public class ManageEventActivityViewModel : MvxViewModel
    {
    }
}
