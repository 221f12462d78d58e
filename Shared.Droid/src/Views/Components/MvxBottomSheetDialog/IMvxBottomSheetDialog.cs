namespace Shared.Droid.Views.Components.MvxBottomSheetDialog
{
    /// <summary>
    /// The bottom sheet that a tapped item closes.
    /// </summary>
    public interface IMvxBottomSheetDialog
    {
        void Dismiss();
    }
}
