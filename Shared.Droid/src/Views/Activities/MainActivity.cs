/*
 * Hosts the main screen, which has two parts: a bottom bar whose tab taps swap fragments in
 * fragment_container, and the ad consent flow. OnCreate makes this activity the bar's tab listener
 * and asks the User Messaging Platform for fresh consent info. The replies chain into the consent
 * form: it is loaded, shown while consent is required and reloaded after each dismissal. Once
 * consent is obtained, Mobile Ads is initialized, and on the first app start a RefreshMessage is
 * published. Back presses first walk the fragment back stack, then return to tab 0, then send the
 * task to the background.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Ads;
using Android.Gms.Ads.Initialization;
using Android.OS;
using Android.Views;
using AndroidX.Fragment.App;
using Zenriria.Core.ViewModels.Main;
using Microsoft.AppCenter.Crashes;
using MvvmCross;
using MvvmCross.Plugin.Messenger;
using MvvmCross.Platforms.Android.Views.Fragments;
using Shared.Core.Interface;
using Shared.Droid.Views.Components.BottomBar;
using Xamarin.Google.UserMesssagingPlatform;

namespace Shared.Droid.Views.Activities
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait, WindowSoftInputMode = SoftInput.AdjustResize)]
    public class MainActivity : BaseActivity<MainViewModel>, IOnTabClickListener, IOnInitializationCompleteListener, IConsentInformationOnConsentInfoUpdateSuccessListener, IConsentInformationOnConsentInfoUpdateFailureListener, UserMessagingPlatform.IOnConsentFormLoadSuccessListener, UserMessagingPlatform.IOnConsentFormLoadFailureListener, IConsentFormOnConsentFormDismissedListener
    {
        /// <summary>
        /// Null until OnCreate finds it; HideBottomBar and ShowBottomBar do nothing in that case.
        /// </summary>
        private BottomBarView _bottombarView;

        /// <summary>
        /// Kept so the later consent callbacks can read IsConsentFormAvailable and ConsentStatus.
        /// </summary>
        private IConsentInformation _consentInformation;

        protected override int LayoutResource => Resource.Layout.activity_main;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // A null bundle means a fresh start rather than a restore from saved state. Because of
            // this check, the initial view models are shown once and not again when the activity
            // is recreated.
            if (bundle == null)
            {
                ViewModel.ShowInitialViewModelsCommand.Execute();
            }

            // activity_main must contain a BottomBarView with id bottomBar, because OnBackPressed
            // uses it without a null check.
            _bottombarView = FindViewById<BottomBarView>(Resource.Id.bottomBar);

            //Sets colors for tab
            _bottombarView.ActiveTabColor = Shared.Droid.Helpers.ContextHelper.GetColor(Resource.Color.primary);
            _bottombarView.InActiveColor = Shared.Droid.Helpers.ContextHelper.GetColor(Resource.Color.secondaryText);

            //Adds listener for the current fragment and bottombar
            //Determines which fragment gets opened
            _bottombarView.SetOnTabClickListener(this);

            ConsentRequestParameters.Builder builder = new ConsentRequestParameters.Builder();

            _consentInformation = UserMessagingPlatform.GetConsentInformation(this);
            // Uses default request parameters. This activity is both the success and the failure
            // listener, so the reply lands in OnConsentInfoUpdateSuccess or
            // OnConsentInfoUpdateFailure.
            _consentInformation.RequestConsentInfoUpdate(this, builder.Build(), this, this);
        }



        /// <summary>
        /// A null name with Inclusive pops every back stack entry. The adapter's fragment for this
        /// position then replaces the contents of fragment_container under the tab's tag. Not
        /// adding this to the back stack keeps Back from stepping between tabs. The adapter item
        /// must be an MvxFragment, or the cast throws.
        /// </summary>
        public void OnTabSelected(int position, string tag)
        {
            //this opens another fragment within the fragment structure
            SupportFragmentManager.PopBackStackImmediate(null, (int)PopBackStackFlags.Inclusive);
            MvxFragment fragment = (MvxFragment)_bottombarView.Adapter.GetItem(position);

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.fragment_container, fragment, tag)
                .DisallowAddToBackStack()
                .Commit();
        }

        /// <summary>
        /// Same steps as OnTabSelected: tapping the current tab again drops any fragments pushed
        /// above it and shows the adapter's fragment for that tab again.
        /// </summary>
        public void OnTabReSelected(int position, string tag)
        {

            SupportFragmentManager.PopBackStackImmediate(null, (int)PopBackStackFlags.Inclusive);
            AndroidX.Fragment.App.Fragment fragment = _bottombarView.Adapter.GetItem(position);

            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.fragment_container, fragment, tag)
                .DisallowAddToBackStack()
                .Commit();
        }

        /// <summary>
        /// Gone also frees the space the bar took in the layout.
        /// </summary>
        public void HideBottomBar()
        {
            if (_bottombarView != null)
            {
                _bottombarView.Visibility = ViewStates.Gone;
            }
        }

        public void ShowBottomBar()
        {
            if (_bottombarView != null)
            {
                _bottombarView.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// With fragments on the back stack, BackPressedListener gets the first chance, and base
        /// pops the stack only when the listener is null or returns false. The listener is cleared
        /// after each such press, so it must be set again before the next one. With an empty stack,
        /// a tab other than the first returns to tab 0. On tab 0 the task moves to the background
        /// instead of finishing.
        /// </summary>
        public override void OnBackPressed()
        {
            // SelectTabAtPosition throws InvalidOperationException when the bar has no tabs yet;
            // the catch swallows it and the press then does nothing.
            try
            {
                if (SupportFragmentManager.BackStackEntryCount > 0)
                {
                    if(BackPressedListener == null || !BackPressedListener.OnBackPressed()) 
                        base.OnBackPressed();

                    BackPressedListener = null;
                    return;
                }

                if (_bottombarView.CurrentTabPosition != 0)
                {
                    _bottombarView.SelectTabAtPosition(0);
                    return;
                }
                MoveTaskToBack(true);
            }
            catch (InvalidOperationException)
            {

            }
        }

        /// <summary>
        /// The Mobile Ads initialization status is not used.
        /// </summary>
        public void OnInitializationComplete(IInitializationStatus p0)
        {

        }

        public void OnConsentInfoUpdateFailure(FormError p0)
        {

        }

        /// <summary>
        /// When no form is available nothing more happens, so Mobile Ads is not initialized on this
        /// path.
        /// </summary>
        public void OnConsentInfoUpdateSuccess()
        {
            if(_consentInformation.IsConsentFormAvailable)
            {
                UserMessagingPlatform.LoadConsentForm(this, (UserMessagingPlatform.IOnConsentFormLoadSuccessListener)this, (UserMessagingPlatform.IOnConsentFormLoadFailureListener)this);
            }
        }

        /// <summary>
        /// Runs after every form load, including the reload after a dismissal. While the status is
        /// Required, the form is shown with this activity as its dismissed listener. Each dismissal
        /// therefore reloads the form and comes back here until the status changes.
        /// </summary>
        public void OnConsentFormLoadSuccess(IConsentForm p0)
        {
            if (_consentInformation.ConsentStatus == ConsentInformation.ConsentStatusRequired)
            {
                try
                {
                    p0.Show(this, this);
                }
                catch (Exception e)
                {
                    // A failure to show the form is reported to App Center Crashes instead of
                    // crashing the activity.
                    Crashes.TrackError(e);
                }
            }

            if (_consentInformation.ConsentStatus == ConsentInformation.ConsentStatusObtained)
            {
                MobileAds.Initialize(this, this);

                ILocalSettingsService settings = Mvx.IoCProvider.Resolve<ILocalSettingsService>();

                // When FirstAppStart is not yet true, it is set and a RefreshMessage is published
                // for subscribers. Later loads with consent obtained skip this step.
                if (!settings.GetBool(LocalSettingsKeys.FirstAppStart))
                {
                    Mvx.IoCProvider.Resolve<ILocalSettingsService>().SetBool(LocalSettingsKeys.FirstAppStart, true);
                    Mvx.IoCProvider.Resolve<IMvxMessenger>().Publish(new RefreshMessage(this));
                }
            }
        }

        public void OnConsentFormLoadFailure(FormError p0)
        {

        }

        /// <summary>
        /// Reloading sends control back to OnConsentFormLoadSuccess. There the form is shown again
        /// if consent is still required, or ads start if consent is now obtained.
        /// </summary>
        public void OnConsentFormDismissed(FormError p0)
        {
            UserMessagingPlatform.LoadConsentForm(this, (UserMessagingPlatform.IOnConsentFormLoadSuccessListener)this, (UserMessagingPlatform.IOnConsentFormLoadFailureListener)this);
        }
    }
}
