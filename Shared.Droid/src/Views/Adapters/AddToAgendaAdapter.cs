/*
 * Turns a sequence of Section objects into ViewPager pages. Count and page titles read ItemsSource
 * directly. InstantiateItem inflates ItemTemplateId, finds its MvxRecyclerView and gives it a
 * DatesAdapter that holds only the section at that position. Setting ItemsSource notifies the
 * pager, and because GetItemPosition answers PositionNone, every existing page is destroyed and
 * built again after that change.
 */
using System.Collections;
using System.Linq;
using Android.Content;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Adapters.DefinitionAdapters;
using Zenriria.Core.Models.Sections;

namespace Shared.Droid.Views.Adapters
{
    /// <summary>
    /// One page per section, titled by its header: a list of its dates, inflated from
    /// ItemTemplateId. New sections rebuild the pages.
    /// </summary>
    public class AddToAgendaAdapter : PagerAdapter
    {
        readonly Context _context;
        readonly IMvxAndroidBindingContext _bindingContext;
        /// <summary>
        /// Untyped, but every element must be a Section or SectionAt's cast throws.
        /// </summary>
        IEnumerable _itemsSource;

        public AddToAgendaAdapter(Context context, IMvxAndroidBindingContext bindingContext)
        {
            _context = context;
            _bindingContext = bindingContext;
        }

        public IEnumerable ItemsSource
        {
            get => _itemsSource;
            set
            {
                _itemsSource = value;
                NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Must be set before the first page is built, and the layout it names must contain
        /// Resource.Id.MvxRecyclerView.
        /// </summary>
        public int ItemTemplateId { get; set; }

        /// <summary>
        /// Enumerates the whole source on each call; a null source means zero pages.
        /// </summary>
        public override int Count => _itemsSource?.Cast<object>().Count() ?? 0;

        /// <summary>
        /// ElementAt walks from the start each time, and a position past the end throws.
        /// </summary>
        Section SectionAt(int position) => _itemsSource.Cast<Section>().ElementAt(position);

        public override Java.Lang.ICharSequence GetPageTitleFormatted(int position) => new Java.Lang.String(SectionAt(position).Header);

        public override Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            var page = _bindingContext.BindingInflate(ItemTemplateId, container, false);
            var recyclerView = page.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecyclerView);
            recyclerView.SetLayoutManager(new LinearLayoutManager(_context, LinearLayoutManager.Vertical, false));
            // A one-element array keeps the list to this page's section: a section with three rows
            // shows three date rows.
            recyclerView.SetAdapter(new DatesAdapter(_bindingContext) { Sections = new[] { SectionAt(position) } });
            container.AddView(page);
            return page;
        }

        /// <summary>
        /// Removes the same view that InstantiateItem returned, which IsViewFromObject matches by
        /// reference.
        /// </summary>
        public override void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object) => container.RemoveView((View)@object);

        public override bool IsViewFromObject(View view, Java.Lang.Object @object) => view == @object;

        public override int GetItemPosition(Java.Lang.Object @object) => PositionNone;

        /// <summary>
        /// A row per date of the section.
        /// </summary>
        class DatesAdapter : DefinitionBaseAdapter
        {
            public DatesAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
            {
            }

            protected override void InitializeDefinitions()
            {
                Definitions.Clear();
                // Cleared first so that repeated calls do not duplicate rows. Each row of every
                // section becomes one AddToAgendaDate definition, in section order.
                Definitions.AddRange(Sections.SelectMany(it => it.Rows).Select(row => new Definition(ViewType.AddToAgendaDate, row)));
                NotifyDataSetChanged();
            }
        }
    }
}
