// Stands in for MvvmCross.DroidX.RecyclerView: MvxRecyclerView, MvxRecyclerAdapter, MvxRecyclerViewHolder and item template selectors.
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Platforms.Android.Views;

namespace MvvmCross.DroidX.RecyclerView.ItemTemplates
{
    /// <summary>
    /// Picks the layout of each row: a view type per item, and a layout id per view type.
    /// </summary>
    public interface IMvxTemplateSelector
    {
        int ItemTemplateId { get; set; }
        int GetItemViewType(object forItemObject);
        int GetItemLayoutId(int fromViewType);
    }

    /// <summary>
    /// Every row uses ItemTemplateId.
    /// </summary>
    public class MvxDefaultTemplateSelector : IMvxTemplateSelector
    {
        public MvxDefaultTemplateSelector()
        {
        }

        public MvxDefaultTemplateSelector(int itemTemplateId)
        {
            ItemTemplateId = itemTemplateId;
        }

        public int ItemTemplateId { get; set; }

        public int GetItemViewType(object forItemObject) => 0;

        public int GetItemLayoutId(int fromViewType) => ItemTemplateId;
    }
}

namespace MvvmCross.DroidX.RecyclerView
{
    public interface IMvxRecyclerAdapter
    {
        IEnumerable ItemsSource { get; set; }
        IMvxTemplateSelector ItemTemplateSelector { get; set; }
        ICommand ItemClick { get; set; }
        ICommand ItemLongClick { get; set; }
        object GetItem(int viewPosition);
        int ItemTemplateId { get; set; }
    }

    public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
    {
        object DataContext { get; set; }
        event EventHandler<EventArgs> Click;
        event EventHandler<EventArgs> LongClick;
        void OnAttachedToWindow();
        void OnDetachedFromWindow();
        void OnViewRecycled();
    }

    /// <summary>
    /// Row holder with its own binding context; DataContext is the row's item. A tap on the row
    /// raises Click (a long tap LongClick) with the holder as sender; the adapter runs its
    /// ItemClick / ItemLongClick command with the item from there.
    /// </summary>
    public class MvxRecyclerViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, IMvxRecyclerViewHolder
    {
        private EventHandler<EventArgs> _click;
        private EventHandler<EventArgs> _longClick;
        private bool _clickSubscribed;
        private bool _longClickSubscribed;

        public MvxRecyclerViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView)
        {
            BindingContext = context;
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        /// <summary>
        /// The row view is listened to only once someone subscribes.
        /// </summary>
        public event EventHandler<EventArgs> Click
        {
            add
            {
                _click += value;
                if (!_clickSubscribed && ItemView != null)
                {
                    ItemView.Click += OnItemViewClick;
                    _clickSubscribed = true;
                }
            }
            remove => _click -= value;
        }

        public event EventHandler<EventArgs> LongClick
        {
            add
            {
                _longClick += value;
                if (!_longClickSubscribed && ItemView != null)
                {
                    ItemView.LongClick += OnItemViewLongClick;
                    _longClickSubscribed = true;
                }
            }
            remove => _longClick -= value;
        }

        protected virtual void OnItemViewClick(object sender, EventArgs e)
        {
            _click?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnItemViewLongClick(object sender, View.LongClickEventArgs e)
        {
            e.Handled = _longClick != null;
            _longClick?.Invoke(this, EventArgs.Empty);
        }

        public virtual void OnAttachedToWindow()
        {
        }

        public virtual void OnDetachedFromWindow()
        {
        }

        public virtual void OnViewRecycled()
        {
        }
    }

    /// <summary>
    /// Adapter over ItemsSource: one row per item, inflated from the template selector's layout
    /// with the item as DataContext; follows INotifyCollectionChanged.
    /// </summary>
    public class MvxRecyclerAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter, IMvxRecyclerAdapter
    {
        private IEnumerable _itemsSource;
        private INotifyCollectionChanged _subscribed;
        private IMvxTemplateSelector _itemTemplateSelector;

        public MvxRecyclerAdapter() : this(null)
        {
        }

        public MvxRecyclerAdapter(IMvxAndroidBindingContext bindingContext)
        {
            BindingContext = bindingContext;
        }

        public IMvxAndroidBindingContext BindingContext { get; set; }

        public ICommand ItemClick { get; set; }

        public ICommand ItemLongClick { get; set; }

        public virtual IEnumerable ItemsSource
        {
            get => _itemsSource;
            set => SetItemsSource(value);
        }

        public virtual IMvxTemplateSelector ItemTemplateSelector
        {
            get => _itemTemplateSelector;
            set
            {
                if (ReferenceEquals(_itemTemplateSelector, value))
                {
                    return;
                }

                _itemTemplateSelector = value;
                if (_itemsSource != null)
                {
                    NotifyDataSetChanged();
                }
            }
        }

        public int ItemTemplateId
        {
            get => _itemTemplateSelector?.ItemTemplateId ?? 0;
            set => ItemTemplateSelector = new MvxDefaultTemplateSelector(value);
        }

        public override int ItemCount => _itemsSource == null ? 0 : _itemsSource is ICollection collection ? collection.Count : _itemsSource.Cast<object>().Count();

        public virtual object GetItem(int viewPosition)
        {
            if (_itemsSource == null || viewPosition < 0)
            {
                return null;
            }

            if (_itemsSource is IList list)
            {
                return viewPosition < list.Count ? list[viewPosition] : null;
            }

            return _itemsSource.Cast<object>().ElementAtOrDefault(viewPosition);
        }

        public override int GetItemViewType(int position)
        {
            return ItemTemplateSelector?.GetItemViewType(GetItem(position)) ?? 0;
        }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemBindingContext = new MvxAndroidBindingContext(parent.Context, BindingContext?.LayoutInflaterHolder ?? new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(parent.Context)));
            var view = InflateViewForHolder(parent, viewType, itemBindingContext);
            return new MvxRecyclerViewHolder(view, itemBindingContext);
        }

        /// <summary>
        /// Inflates the row layout for the view type with bindings against the row's context.
        /// </summary>
        protected virtual View InflateViewForHolder(ViewGroup parent, int viewType, IMvxAndroidBindingContext bindingContext)
        {
            var layoutId = ItemTemplateSelector?.GetItemLayoutId(viewType) ?? 0;
            if (layoutId == 0)
            {
                throw new InvalidOperationException(GetType().Name + " has no item template (ItemTemplateId / MvxItemTemplate)");
            }

            return bindingContext.BindingInflate(layoutId, parent, false);
        }

        /// <summary>
        /// The row's item becomes its holder's DataContext; a tap on the row runs ItemClick, also
        /// for holders that an adapter creates itself.
        /// </summary>
        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            if (holder is IMvxRecyclerViewHolder viewHolder)
            {
                viewHolder.Click -= OnItemViewClick;
                viewHolder.Click += OnItemViewClick;
                viewHolder.LongClick -= OnItemViewLongClick;
                viewHolder.LongClick += OnItemViewLongClick;
                viewHolder.DataContext = GetItem(position);
            }
        }

        /// <summary>
        /// Runs ItemClick with the tapped row's item, when it can execute.
        /// </summary>
        protected virtual void OnItemViewClick(object sender, EventArgs e)
        {
            ExecuteCommandOnItem(ItemClick, (sender as IMvxRecyclerViewHolder)?.DataContext);
        }

        protected virtual void OnItemViewLongClick(object sender, EventArgs e)
        {
            ExecuteCommandOnItem(ItemLongClick, (sender as IMvxRecyclerViewHolder)?.DataContext);
        }

        protected virtual void ExecuteCommandOnItem(ICommand command, object item)
        {
            if (command != null && item != null && command.CanExecute(item))
            {
                command.Execute(item);
            }
        }

        public override void OnViewRecycled(Java.Lang.Object holder)
        {
            (holder as IMvxRecyclerViewHolder)?.OnViewRecycled();
        }

        protected virtual void SetItemsSource(IEnumerable value)
        {
            if (ReferenceEquals(_itemsSource, value))
            {
                return;
            }

            if (_subscribed != null)
            {
                _subscribed.CollectionChanged -= OnItemsSourceCollectionChanged;
                _subscribed = null;
            }

            _itemsSource = value;
            if (_itemsSource is INotifyCollectionChanged notifying)
            {
                _subscribed = notifying;
                notifying.CollectionChanged += OnItemsSourceCollectionChanged;
            }

            NotifyDataSetChanged();
        }

        protected virtual void OnItemsSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            MvxMainThreadDispatcher.Instance.RequestMainThreadAction(() => NotifyDataSetChanged(e));
        }

        /// <summary>
        /// Passes a collection change on as the matching item notification.
        /// </summary>
        public virtual void NotifyDataSetChanged(NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add when e.NewItems != null && e.NewStartingIndex >= 0:
                    NotifyItemRangeInserted(e.NewStartingIndex, e.NewItems.Count);
                    break;
                case NotifyCollectionChangedAction.Remove when e.OldItems != null && e.OldStartingIndex >= 0:
                    NotifyItemRangeRemoved(e.OldStartingIndex, e.OldItems.Count);
                    break;
                case NotifyCollectionChangedAction.Replace when e.NewItems != null && e.NewStartingIndex >= 0:
                    NotifyItemRangeChanged(e.NewStartingIndex, e.NewItems.Count);
                    break;
                case NotifyCollectionChangedAction.Move when e.OldStartingIndex >= 0 && e.NewStartingIndex >= 0:
                    NotifyItemMoved(e.OldStartingIndex, e.NewStartingIndex);
                    break;
                default:
                    NotifyDataSetChanged();
                    break;
            }
        }
    }

    /// <summary>
    /// RecyclerView whose rows come from a bound ItemsSource and item template
    /// (local:MvxItemTemplate="@layout/item_x" or ItemTemplateId), with ItemClick/ItemLongClick.
    /// </summary>
    [Register("mvvmcross.droidx.recyclerview.MvxRecyclerView")]
    public class MvxRecyclerView : AndroidX.RecyclerView.Widget.RecyclerView
    {
        public MvxRecyclerView(Context context, IAttributeSet attrs) : this(context, attrs, 0, null)
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs, defStyle, null)
        {
        }

        public MvxRecyclerView(Context context, IAttributeSet attrs, int defStyle, IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle)
        {
            adapter ??= new MvxRecyclerAdapter(new MvxAndroidBindingContext(context, new MvxSimpleLayoutInflaterHolder(LayoutInflater.From(context))));
            var templateId = MvxAttributeHelpers.ReadTemplateId(context, attrs);
            if (templateId != 0)
            {
                adapter.ItemTemplateSelector = new MvxDefaultTemplateSelector(templateId);
            }

            if (GetLayoutManager() == null)
            {
                SetLayoutManager(new LinearLayoutManager(context));
            }

            Adapter = adapter;
        }

        protected MvxRecyclerView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The adapter as an MvvmCross adapter; setting one carries the current items, template
        /// and commands over to it.
        /// </summary>
        public new IMvxRecyclerAdapter Adapter
        {
            get => GetAdapter() as IMvxRecyclerAdapter;
            set
            {
                var existing = Adapter;
                if (ReferenceEquals(existing, value))
                {
                    return;
                }

                if (existing != null && value != null)
                {
                    value.ItemTemplateSelector ??= existing.ItemTemplateSelector;
                    value.ItemClick ??= existing.ItemClick;
                    value.ItemLongClick ??= existing.ItemLongClick;
                    if (value.ItemsSource == null && existing.ItemsSource != null)
                    {
                        value.ItemsSource = existing.ItemsSource;
                    }

                    existing.ItemsSource = null;
                }

                SetAdapter((AndroidX.RecyclerView.Widget.RecyclerView.Adapter)value);
            }
        }

        public IEnumerable ItemsSource
        {
            get => Adapter?.ItemsSource;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemsSource = value;
                }
            }
        }

        public int ItemTemplateId
        {
            get => Adapter?.ItemTemplateSelector?.ItemTemplateId ?? 0;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemTemplateSelector = new MvxDefaultTemplateSelector(value);
                }
            }
        }

        public IMvxTemplateSelector ItemTemplateSelector
        {
            get => Adapter?.ItemTemplateSelector;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemTemplateSelector = value;
                }
            }
        }

        public ICommand ItemClick
        {
            get => Adapter?.ItemClick;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemClick = value;
                }
            }
        }

        public ICommand ItemLongClick
        {
            get => Adapter?.ItemLongClick;
            set
            {
                var adapter = Adapter;
                if (adapter != null)
                {
                    adapter.ItemLongClick = value;
                }
            }
        }
    }
}
