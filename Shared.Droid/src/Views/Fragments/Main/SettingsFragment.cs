/*
 * Shows the settings tab as a vertical list whose sections come from SettingsViewModel through
 * SettingsMvxDefinitionAdapter. Each time the fragment resumes, it logs a "settings" analytics
 * event, shows the bottom bar and hides the up arrow.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.App;
using Zenriria.Core.ViewModels.Settings;
using Google.Android.Material.TextView;
using MvvmCross;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.DroidX.RecyclerView;
using Shared.Core.Interface;
using Shared.Droid.Adapters.DefinitionAdapters.Settings;
using Shared.Droid.Presenter;
using Shared.Droid.Services;
using Shared.Droid.Views.Activities;
using AndroidX.ViewPager.Widget;
using Zenriria.Core.ViewModels.Main;

namespace Shared.Droid.Views.Fragments.Main
{
    [BottomBarPresentation("_settings_", "tab_settings", typeof(MainViewModel), "bottomBar", "fragment_container")]
    public class SettingsFragment : BaseFragment<SettingsViewModel>
    {
        protected override int LayoutResource => Resource.Layout.container_mvxrecyclerview;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecycler);

            recyclerView.SetLayoutManager(new AndroidX.RecyclerView.Widget.LinearLayoutManager(this.Context, AndroidX.RecyclerView.Widget.LinearLayoutManager.Vertical, false));

            // The adapter is held only in this local variable, so it is reached only through the
            // recycler view and the binding below.
            var settingsMvxDefinitionAdapter = new SettingsMvxDefinitionAdapter((IMvxAndroidBindingContext)BindingContext);

            recyclerView.SetAdapter(settingsMvxDefinitionAdapter);

            var bindingSet = this.CreateBindingSet<SettingsFragment, SettingsViewModel>();
            // This is the only binding, so the list's contents follow vm.Sections and nothing
            // else.
            bindingSet.Bind(settingsMvxDefinitionAdapter).For(x => x.Sections).To(vm => vm.Sections);
            bindingSet.Apply();
        }

        public override void OnResume()
        {
            base.OnResume();
            // Runs on every resume, including a return from another screen or the background, so
            // it counts each time the tab is shown rather than unique visits.
            new AnalyticsService().LogEvent("settings");
            (base.Activity as MainActivity)?.ShowBottomBar();
            (base.Activity as AppCompatActivity)?.SupportActionBar?.SetDisplayHomeAsUpEnabled(false);
        }
    }
}
