/*
 * Fills an ad slot in the event list with an Ad Manager banner. It always uses the configured
 * mid-position ad unit and sends a request without custom targeting. AdStatusListener retries
 * failed loads a limited number of times and then hides the banner. Both ad holders in this folder
 * share that listener.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.AdManager;
using Android.Views;
using Zenriria.Core.Models.View.Ads;
using Microsoft.AppCenter.Crashes;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.IConfiguration;
using System;
using Shared.Droid.Views;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class EventListAdvertisementDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventListAdvertisementDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {

        }

        /// <summary>
        /// Builds and loads the banner at most once per EventsOverviewAd, guarded by the
        /// IsInitialized flag on the data item. A data context that is not an ad item is skipped.
        /// </summary>
        public override void Initialize()
        {
            var data = DataContext as EventsOverviewAd;
            if (data == null || data.IsInitialized) return;
            data.IsInitialized = true;

            var layout = (Android.Widget.LinearLayout)ItemView;
            layout.RemoveAllViews();

            var publisherAdView = new AdManagerAdView(ItemView.Context)
            {
                AdUnitId = MvvmCross.Mvx.IoCProvider.Resolve<IConfigurationService>().AndroidAdUnitEventMid
            };
            publisherAdView.SetAdSizes(
                new AdSize(300, 50),
                new AdSize(300, 100),
                new AdSize(300, 250),
                new AdSize(300, 50),
                new AdSize(320, 50),
                new AdSize(320, 100),
                new AdSize(320, 240),
                new AdSize(320, 250)
                );

            layout.AddView(publisherAdView);

            publisherAdView.AdListener = new AdStatusListener(publisherAdView);

            var adRequest = new AdManagerAdRequest.Builder().Build();
            publisherAdView.LoadAd(adRequest);
        }
    }

    /// <summary>
    /// Ad listener that reloads a banner after a failed load and hides it once failures keep
    /// coming.
    /// </summary>
    public class AdStatusListener : AdListener
    {
        /// <summary>
        /// Counts the reloads already made for this view. It starts at zero and is never reset.
        /// </summary>
        private int _failCount = 0;
        readonly AdManagerAdView _publisherAdView;

        public AdStatusListener(AdManagerAdView publisherAdView)
        {
            _publisherAdView = publisherAdView;
        }

        /// <summary>
        /// Tracing the count: failures one to four each see a count of 0 to 3, raise it and reload.
        /// The fifth failure sees 4, which is above 3, so the view is set to Gone with no further
        /// request. Reloads use a plain request, so targeting added by the detail holder is not
        /// sent again. Exceptions thrown while reloading are reported to App Center Crashes instead
        /// of propagating.
        /// </summary>
        public override void OnAdFailedToLoad(LoadAdError error)
        {
            base.OnAdFailedToLoad(error);
            if (_failCount > 3)
            {
                _publisherAdView.Visibility = ViewStates.Gone;
                return;
            }
            _failCount++;
            try
            {
                Console.WriteLine(error?.ToString());
                if (_publisherAdView == null)
                {
                    return;
                }
                var adRequest = new AdManagerAdRequest.Builder().Build();
                _publisherAdView.LoadAd(adRequest);
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }
    }
}
