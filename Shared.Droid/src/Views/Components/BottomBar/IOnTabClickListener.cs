namespace Shared.Droid.Views.Components.BottomBar
{
    /// <summary>
    /// Told when a bottom-bar tab is tapped: a new tab is selected, the current one reselected.
    /// </summary>
    public interface IOnTabClickListener
    {
        void OnTabSelected(int position, string tag);
        void OnTabReSelected(int position, string tag);
    }
}
