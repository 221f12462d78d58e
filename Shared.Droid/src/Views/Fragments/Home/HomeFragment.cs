/*
 * Builds the home screen: a horizontally scrolling carousel of wizard items that snaps one item at
 * a time and is drawn with a circle indicator, plus login, sign-up and create-event controls whose
 * labels and clicks come from the home view model. After the base OnViewCreated runs, each view is
 * looked up by id and every binding is declared on one binding set, then applied together at the
 * end. A loading overlay stays visible while the view model's task notifier has not completed.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;
using Shared.Droid.Views.Decorations;

namespace Shared.Droid.Views.Fragments.Home
{
    /// <summary>
    /// Shown inside the "fragment_container" of the activity presenting HomeActivityViewModel; with
    /// AddToBackStack false, the fragment transaction is not recorded on the back stack.
    /// </summary>
    [MvxFragmentPresentation(typeof(HomeActivityViewModel), "fragment_container", AddToBackStack = false)]
    public class HomeFragment : BaseFragment<Zenriria.Core.ViewModels.Home.HomeViewModel>
    {
        protected override int LayoutResource => Resource.Layout.fragment_home;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // If any of these ids is missing from the inflated view, FindViewById returns null and
            // the setup or binding calls below fail for that view.
            var imageContainerView = view.FindViewById<MvxRecyclerView>(Resource.Id.ImageContainerView);
            var LoginWithEmailButtonContainer = view.FindViewById<FrameLayout>(Resource.Id.LoginWithEmailButtonContainer);
            var LoginWithGoogleButtonContainer = view.FindViewById<FrameLayout>(Resource.Id.LoginWithGoogleButtonContainer);
            var LoginWithFacebookButtonContainer = view.FindViewById<FrameLayout>(Resource.Id.LoginWithFacebookButtonContainer);
            var SignupButtonContainer = view.FindViewById<FrameLayout>(Resource.Id.SignupButtonContainer);
            var OrLabel = view.FindViewById<TextView>(Resource.Id.OrLabel);
            var CreateEventButton = view.FindViewById<StyledButton>(Resource.Id.CreateEventButton);
            var LoginWithEmailButtonTextView = view.FindViewById<TextView>(Resource.Id.LoginWithEmailButtonTextView);
            var LoginWithGoogleButtonTextView = view.FindViewById<TextView>(Resource.Id.LoginWithGoogleButtonTextView);
            var LoginWithFacebookButtonTextView = view.FindViewById<TextView>(Resource.Id.LoginWithFacebookButtonTextView);
            var SignupButtonTextView = view.FindViewById<TextView>(Resource.Id.SignupButtonTextView);
            var LoadingIndicator = view.FindViewById<FrameLayout>(Resource.Id.LoadingIndicator);

            // A horizontal, non-reversed layout is needed so the wizard items sit side by side,
            // which the snap helper and the indicator decoration rely on.
            imageContainerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            imageContainerView.AddItemDecoration(new CircleIndicatorDecoration
            {
                ColorActive = ContextHelper.GetColor(Resource.Color.primary),
                ColorInactive = ContextHelper.GetColor(Resource.Color.gray_light),
            });

            // With a PagerSnapHelper, a scroll or fling settles on a single item, so the carousel
            // moves like a pager instead of stopping between items.
            var pagerSnapHelper = new PagerSnapHelper();
            pagerSnapHelper.AttachToRecyclerView(imageContainerView);

            var bindingSet = this.CreateBindingSet<HomeFragment, Zenriria.Core.ViewModels.Home.HomeViewModel>();

            bindingSet.Bind(imageContainerView).For(x => x.ItemTemplateId).To(Resource.Layout.item_home_wizard.ToString());
            // ItemsSource is bound by property name, and each entry in WizardItems is shown with
            // the item_home_wizard template set just above.
            bindingSet.Bind(imageContainerView).For("ItemsSource").To(vm => vm.WizardItems);


            // Clicks are bound on the FrameLayout container, so the whole button area runs the
            // command, while the inner text view only shows the label.
            bindingSet.Bind(LoginWithEmailButtonContainer).For(x => x.BindClick()).To(vm => vm.LoginByEmailCommand);
            bindingSet.Bind(LoginWithEmailButtonTextView).For(x => x.Text).To(vm => vm.LoginButtonLabel);

            bindingSet.Bind(LoginWithGoogleButtonContainer).For(x => x.BindClick()).To(vm => vm.LoginByGoogleCommand);
            bindingSet.Bind(LoginWithGoogleButtonTextView).For(x => x.Text).To(vm => vm.GoogleButtonLabel);

            bindingSet.Bind(LoginWithFacebookButtonContainer).For(x => x.BindClick()).To(vm => vm.LoginByFacebookCommand);
            bindingSet.Bind(LoginWithFacebookButtonTextView).For(x => x.Text).To(vm => vm.FacebookButtonLabel);

            bindingSet.Bind(SignupButtonContainer).For(x => x.BindClick()).To(vm => vm.SignUpCommand);
            bindingSet.Bind(SignupButtonTextView).For(x => x.Text).To(vm => vm.SignUpLabel);

            bindingSet.Bind(OrLabel).For(x => x.Text).To(vm => vm.OrLabel);

            // The create-event control is a single StyledButton, so its click and text bindings
            // target the same view.
            bindingSet.Bind(CreateEventButton).For(x => x.BindClick()).To(vm => vm.CreateEventCommand);
            bindingSet.Bind(CreateEventButton).For(x => x.Text).To(vm => vm.CreateEventButtonLabel);

            // Bind the LoadingIndicator visibility to the TaskNotifier.IsNotCompleted property.
            bindingSet.Bind(LoadingIndicator).For(x => x.Visibility).To(vm => vm.TaskNotifier.IsNotCompleted).WithConversion<MvxVisibilityValueConverter>();

            // Apply the bindings.
            bindingSet.Apply();
        }

        /// <summary>
        /// Android recreates fragments through a public parameterless constructor, so this one must
        /// stay even though it is empty.
        /// </summary>
        public HomeFragment()
        {
        }
    }
}
