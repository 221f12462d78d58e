/*
 * Custom bottom navigation bar that builds one tab view per visible BottomBarTab and reports taps
 * to an IOnTabClickListener. Tabs come either from SetItems directly or from a BottomBarAdapter;
 * the adapter's change notifications reach PopulateFromAdapter through MyDataSetObserver and
 * CallBack. The selection is tracked in two ways. CurrentTabPosition indexes the full _items
 * array, while the ACTIVE and INACTIVE view Tags mark which child of ItemContainer is styled as
 * selected. Hidden items get no view, so child i of ItemContainer is the i-th visible item;
 * FindItemPosition and SelectTabAtPosition convert between the two numberings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Database;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Shared.Droid.Helpers;
using Shared.Droid.Presenter;

namespace Shared.Droid.Views.Components.BottomBar
{
    /// <summary>
    /// Registers the Java class name dtp.BottomBarView so layout XML can declare this view by that
    /// name.
    /// </summary>
    [global::Android.Runtime.Register("dtp.BottomBarView")]
    public sealed class BottomBarView : LinearLayout, View.IOnClickListener, BottomBarView.IDataSetObserverCallback
    {
        /// <summary>
        /// All tabs in the order given, hidden ones included; CurrentTabPosition and the positions
        /// sent to the listener index this array.
        /// </summary>
        private BottomBarTab[] _items;
        /// <summary>
        /// These values are stored in each tab view's Tag. HandleClick compares a view's Tag with
        /// the inactive value, and FindViewWithTag locates the one active view.
        /// </summary>
        private const string TagBottomBarViewInactive = "BOTTOM_BAR_VIEW_INACTIVE";
        private const string TagBottomBarViewActive = "BOTTOM_BAR_VIEW_ACTIVE";
        private IOnTabClickListener _listener;
        /// <summary>
        /// Created once per view and moved from adapter to adapter by the Adapter setter.
        /// </summary>
        private readonly MyDataSetObserver _observer;
        private BottomBarAdapter _adapterFrag;

        /// <summary>
        /// Read while tabs are built and styled. It sets the bar's background, turns icons and
        /// unselected tabs white and gives the selected tab full alpha. Changing it later leaves
        /// existing tabs as they are until they are rebuilt or restyled.
        /// </summary>
        public bool DarkTheme = false;

        /// <summary>
        /// Read each time a tab is selected or unselected, so a new value applies only to tabs
        /// styled after the change.
        /// </summary>
        public Color ActiveTabColor { get; set; } = ContextHelper.GetColor(Resource.Color.primary);
        public Color InActiveColor { get; set; } = ContextHelper.GetColor(Resource.Color.secondaryText);
        public Color DarkBackgroundColor { get; set; }
        
        /// <summary>
        /// The ViewGroup from bottombar_container that holds the tab views; it is found once in
        /// Initialize.
        /// </summary>
        public ViewGroup ItemContainer { get; private set; }

        public BottomBarAdapter Adapter
        {
            get => _adapterFrag;
            // Unregisters from the old adapter before registering on the new one, so only the
            // current adapter's changes rebuild the tabs; the tabs are then rebuilt at once. The
            // value must be non-null, since RegisterDataSetObserver is called on it.
            set
            {
                _adapterFrag?.UnregisterDataSetObserver(_observer);
                _adapterFrag = value;
                _adapterFrag.RegisterDataSetObserver(_observer);
                PopulateFromAdapter();
            }
        }

        /// <summary>
        /// Called by MyDataSetObserver: each adapter change notification rebuilds every tab from
        /// the adapter.
        /// </summary>
        public void CallBack()
        {
            PopulateFromAdapter();
        }

        /// <summary>
        /// -1 means nothing is selected yet, so the first tap always counts as a new selection.
        /// </summary>
        public int CurrentTabPosition { get; private set; } = -1;


        public BottomBarView(Context context) : this(context, null)
        {
        }

        public BottomBarView(Context context, IAttributeSet attrs) : this(context, attrs, 0)
        {
        }

        /// <summary>
        /// Initialize must run before any SetItems call, because SetItems clears and fills
        /// ItemContainer.
        /// </summary>
        public BottomBarView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
            _observer = new MyDataSetObserver(this);
            Initialize();


            //Sets up preview tabs in developer tools preview
            if (IsInEditMode)
            {
                // IsInEditMode is true only in the layout editor, which gets three placeholder
                // tabs to preview.
                SetItems(new[]
                {
                    new BottomBarTab(global::Android.Resource.Drawable.ArrowUpFloat, "test", ""),
                    new BottomBarTab(global::Android.Resource.Drawable.ArrowUpFloat, "test", ""),
                    new BottomBarTab(global::Android.Resource.Drawable.ArrowUpFloat, "test", "")
                });
            }
        }

        private void Initialize()
        {
            // With this view as the root, the layout is attached to the bar and Inflate returns
            // the bar itself, so the lookup searches the inflated children.
            View root = Inflate(Context, Resource.Layout.bottombar_container, this);
            ItemContainer = (ViewGroup)root.FindViewById(Resource.Id.bottomBarItemContainer);
        }

        public void OnClick(View v)
        {
            HandleClick(v);
        }

        private void PopulateFromAdapter()
        {
            if (_adapterFrag != null)
            {
                // One tab per adapter entry, built from FragmentsInfo[i], which must hold at least
                // Count entries. SetItems then replaces every existing tab view.
                _items = new BottomBarTab[_adapterFrag.Count];
                for (int i = 0; i < _adapterFrag.Count; i++)
                {
                    BottomBarTabInfo tabInfo = _adapterFrag.FragmentsInfo[i];
                    _items[i] = new BottomBarTab(tabInfo.IconResourceId, tabInfo.Title, tabInfo.Tag);
                }

                SetItems(_items);
            }
        }

        public void HandleClick(View v)
        {
            // Tapping an inactive tab moves the selected styling onto it. Tapping the tab that is
            // already active skips the restyling and is reported as a reselection through
            // UpdateSelectedTab.
            if (v.Tag.Equals(TagBottomBarViewInactive))
            {
                View prevTab = FindViewWithTag(TagBottomBarViewActive);
                UnselectTab(prevTab);
                SelectTab(v);
            }

            UpdateSelectedTab(FindItemPosition(v));
        }
        private void UpdateSelectedTab(int newPosition)
        {
            // Example: with current 1, a tap on tab 3 gives OnTabSelected(3, tag), and tapping tab
            // 3 again gives OnTabReSelected(3, tag). The tag comes from _items, so positions are
            // indexes into the full array.
            if (newPosition != CurrentTabPosition)
            {
                CurrentTabPosition = newPosition;
                _listener?.OnTabSelected(CurrentTabPosition, _items[CurrentTabPosition].Tag);
                return;
            }

            _listener?.OnTabReSelected(CurrentTabPosition, _items[CurrentTabPosition].Tag);
        }

        public void SetOnTabClickListener(IOnTabClickListener listener)
        {
            _listener = listener;

            // A selection that already exists is replayed only when valid and enabled, so a
            // listener set after the tabs exist still learns the current tab. With
            // CurrentTabPosition at -1, nothing is sent.
            if (_listener == null || _items is null || _items.Length == 0 || CurrentTabPosition < 0 || CurrentTabPosition >= _items.Length) return;
            if (_items[CurrentTabPosition].IsEnabled)
                listener.OnTabSelected(CurrentTabPosition, _items[CurrentTabPosition].Tag);
        }
        


        /// <summary>
        /// Returns the index within all items of the tab whose view this child of ItemContainer
        /// is, or 0 when the view is not found.
        /// </summary>
        private int FindItemPosition(View viewToFind)
        {
            int position = 0;
            for (int i = 0; i < ItemContainer.ChildCount; i++)
            {
                View currentChild = ItemContainer.GetChildAt(i);
                if (currentChild.Equals(viewToFind))
                {
                    // Example: with items A visible, B hidden and C visible, the second child (i =
                    // 1) is C, and IndexOf gives 2.
                    position = Array.IndexOf(_items, _items.Where(item => item.IsVisible).ElementAt(i));
                    break;
                }
            }
            return position;
        }

        private void SelectTab(View tab)
        {
            if (tab != null)
            {
                // The selection state lives in the Tag, which HandleClick and FindViewWithTag read
                // back.
                tab.Tag = TagBottomBarViewActive;
                ImageView icon = tab.FindViewById<ImageView>(Resource.Id.bb_bottom_bar_icon);
                TextView title = tab.FindViewById<TextView>(Resource.Id.bb_bottom_bar_title);
                icon?.SetColorFilter(ActiveTabColor);
                title?.SetTextColor(ActiveTabColor);
                if (DarkTheme)
                {
                    // UnselectTab never changes alpha; alpha is only set here, on selection in the
                    // dark theme.
                    if (title != null) title.Alpha = 1;
                    if (icon != null) icon.Alpha = 1;
                }

            }
        }

        private void UnselectTab(View tab)
        {
            if (tab != null)
            {
                tab.Tag = TagBottomBarViewInactive;
                ImageView icon = tab.FindViewById<ImageView>(Resource.Id.bb_bottom_bar_icon);
                TextView title = tab.FindViewById<TextView>(Resource.Id.bb_bottom_bar_title);
                // Unselected tabs are white in the dark theme and InActiveColor otherwise.
                var color = DarkTheme ? Color.White : InActiveColor;
                icon.SetColorFilter(color);
                title?.SetTextColor(color);
            }
        }

        public void SetItems(BottomBarTab[] bottomBarTabs)
        {
            // Old views are removed first so tabs are not duplicated. CurrentTabPosition is kept,
            // so the same position is selected in the new set if that item is visible and enabled.
            ItemContainer.RemoveAllViews();
            ClearItems();
            _items = bottomBarTabs;

            UpdateItems(_items);
        }
        private void UpdateItems(IEnumerable<BottomBarTab> bottomBarItems)
        {
            int index = 0;
            if (DarkTheme) SetBackgroundColor(DarkBackgroundColor);
            // Only visible items get a view, so views.Length can be smaller than _items.Length.
            // With none visible, the width divisor below falls back to 1.
            List<BottomBarTab> items = new List<BottomBarTab>(bottomBarItems)?.Where(i => i.IsVisible).ToList();
            View[] views = new View[items.Count];
            //Here we'll create and add the tabBottom and add it to the parent LinearLayout(ItemContainer).
            foreach (BottomBarTab bottomBarItem in items)
            {
                View bottomBarItemView =
                    Inflate(Context, Resource.Layout.bottombar_tab, null);

                ImageView icon = bottomBarItemView.FindViewById<ImageView>(Resource.Id.bb_bottom_bar_icon);
                // A disabled item's view is disabled and is styled as unselected below, even when
                // it sits at CurrentTabPosition.
                bottomBarItemView.Enabled = bottomBarItem.IsEnabled;
                icon.SetImageDrawable(bottomBarItem.GetIcon(Context));
                TextView title = bottomBarItemView.FindViewById<TextView>(Resource.Id.bb_bottom_bar_title);
                title.Text = bottomBarItem.GetTitle(Context);

                if (DarkTheme)
                {
                    icon.SetColorFilter(Color.White);
                }

                

                //Set the unique Id to the bottom bar item view;
                bottomBarItemView.Id = bottomBarItem.Id;
                // IndexOf maps the item back to its index in the full array so it can be compared
                // with CurrentTabPosition.
                if (Array.IndexOf(_items, bottomBarItem) == CurrentTabPosition && bottomBarItem.IsEnabled)
                {
                    SelectTab(bottomBarItemView);
                }
                else
                {
                    UnselectTab(bottomBarItemView);
                }

                //Will keep it in an array to set it later.
                views[index] = bottomBarItemView;

                //Set OnClickListener for it.
                bottomBarItemView.SetOnClickListener(this);

                index++;
            }

            //Calculate item width
            int width = Context.Resources.DisplayMetrics.WidthPixels / Math.Max(views.Length, 1);
            int height = (int)Math.Round(Context.Resources.GetDimension(Resource.Dimension.bb_height));

            //set some params to tab bottom 
            foreach (View item in views)
            {
                // Each shown tab gets the screen width divided by the shown tab count, for example
                // 1080 px / 4 = 270 px. The height is bb_height rounded to whole pixels.
                LayoutParams layoutParams = new LayoutParams(width, height);
                item.LayoutParameters = layoutParams;
                // Views are added in visible-item order, which keeps child i matched to the i-th
                // visible item.
                ItemContainer.AddView(item);
            }
        }

        private void ClearItems()
        {
            _items = null;
        }

        /// <summary>
        /// Before any items exist, the position is stored, and UpdateItems later uses it to pick
        /// the selected tab. Once items exist it only range-checks: 3 items accept 0 to 2 and throw
        /// for 3 or -1, and CurrentTabPosition stays as it was.
        /// </summary>
        public void SetDefaultTabPosition(int defaultTabPosition)
        {
            if (_items == null)
            {
                CurrentTabPosition = defaultTabPosition;
                return;
            }

            if (_items.Length == 0 || defaultTabPosition > _items.Length - 1 || defaultTabPosition < 0)
                throw new ArgumentOutOfRangeException("Can't set default tab at position " + defaultTabPosition +
                                                      ". This BottomBar has no items at that position.");
        }

        public void SelectTabAtPosition(int position)
        {
            if (_items == null || _items.Length == 0)
                throw new InvalidOperationException("Can't select tab at position " + position +
                                                    ". This BottomBar has no items set yet.");

            if (position > _items.Length - 1 || position < 0)
                throw new ArgumentOutOfRangeException("Can't select tab at position " + position +
                                                      ". This BottomBar has no items at that position.");

            View oldTab = ItemContainer.FindViewWithTag(TagBottomBarViewActive);
            // The child index is the count of visible items before position: with visible, hidden,
            // visible items, position 2 maps to child 1. A hidden target gives null, which
            // SelectTab ignores; the old tab is still unselected and the listener is still
            // notified.
            View newTab = _items[position].IsVisible ? ItemContainer.GetChildAt(_items.Take(position).Count(item => item.IsVisible)) : null;

            UnselectTab(oldTab);
            SelectTab(newTab);
            // Notifies the listener with OnTabSelected or OnTabReSelected, the same as a tap
            // would.
            UpdateSelectedTab(position);
        }






        #region observer

        /// <summary>
        /// Lets the observer call back into the view without holding a BottomBarView reference.
        /// </summary>
        public interface IDataSetObserverCallback
        {
            void CallBack();
        }

        public class MyDataSetObserver : DataSetObserver
        {
            private readonly IDataSetObserverCallback _callback;

            public MyDataSetObserver(IDataSetObserverCallback callback)
            {
                _callback = callback;
            }

            /// <summary>
            /// Fires when the adapter reports a data change; a null callback is ignored.
            /// </summary>
            public override void OnChanged()
            {
                base.OnChanged();
                _callback?.CallBack();
            }
        }


        #endregion
    }

    /// <summary>
    /// Adapts a .NET Action to Android's click-listener interface. Deriving from Java.Lang.Object
    /// lets Xamarin hand it to Java, and a null callback makes clicks do nothing.
    /// </summary>
    public class OnTabClickListener : Java.Lang.Object, View.IOnClickListener
    {
        private readonly Action Callback;
        public OnTabClickListener(Action callback)
        {
            Callback = callback;
        }
        public void OnClick(View v)
        {
            Callback?.Invoke();
        }
    }

}
