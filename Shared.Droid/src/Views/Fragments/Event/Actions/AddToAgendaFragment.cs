/*
 * Presents agenda sections as swipeable tabbed pages. OnViewCreated creates the pager adapter with
 * the activity and the fragment's binding context, attaches it to the ViewPager and links the tab
 * strip. It then binds the adapter's items to the view model's Sections, so the pages follow that
 * collection.
 */
using AndroidX.AppCompat.Widget;
using MvvmCross.Binding.BindingContext;
using Android.Content;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Text.Format;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Adapters;
using Java.Util;
using Zenriria.Core.ViewModels.Event.Actions;
using Zenriria.Core.Models.Sections;
using Shared.Droid.Adapters.PagerAdapters;
using AndroidX.ViewPager.Widget;
using Google.Android.Material.Tabs;

namespace Shared.Droid.Views.Fragments.Event.Actions
{
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container")]
    public class AddToAgendaFragment : BaseFragment<AddToAgendaViewModel>
    {
        protected override int LayoutResource => Resource.Layout.fragment_addtoagenda;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var viewPager = view.FindViewById<ViewPager>(Resource.Id.ViewsContainer);
            // Each page is inflated from item_addtoagenda; ItemsSource stays unset here and is
            // filled by the binding below.
            var adapter = new AddToAgendaAdapter(Activity, (IMvxAndroidBindingContext)BindingContext) { ItemTemplateId = Resource.Layout.item_addtoagenda };
            viewPager.Adapter = adapter;
            var tabsView = view.FindViewById<TabLayout>(Resource.Id.TabsView);
            // The tabs are built from the pager after its adapter is set, so their count matches
            // the number of sections.
            tabsView.SetupWithViewPager(viewPager);

            var bindingSet = this.CreateBindingSet<AddToAgendaFragment, AddToAgendaViewModel>();
            // With the default binding mode, replacing Sections hands the adapter the new
            // collection, which changes the page and tab count.
            bindingSet.Bind(adapter).For(x => x.ItemsSource).To(vm => vm.Sections);
            bindingSet.Apply();
        }
    }
}
