/*
 * Empty MvvmCross view model used as EmptyContainerActivity's BaseActivity type argument.
 */
using MvvmCross.ViewModels;

namespace Shared.Droid.Views.Activities.ActivityViewModels
{
    public class EmptyContainerActivityViewModel : MvxViewModel
    {
    }
}
