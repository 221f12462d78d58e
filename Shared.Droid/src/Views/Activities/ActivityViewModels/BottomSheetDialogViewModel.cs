/*
 * Empty MvvmCross view model with no properties, commands or lifecycle overrides.
 */
using MvvmCross.ViewModels;

namespace Shared.Droid.Views.Activities.ActivityViewModels
{
    public class BottomSheetDialogViewModel : MvxViewModel
    {
    }
}
