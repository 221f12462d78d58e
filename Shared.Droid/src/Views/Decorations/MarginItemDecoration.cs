using AndroidX.RecyclerView.Widget;

namespace Shared.Droid.Views.Decorations
{
    /// <summary>
    /// Space around each item of a list.
    /// </summary>
    public class MarginItemDecoration : RecyclerView.ItemDecoration
    {
        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}
