/*
 * Fills an ad slot on the event detail screen with an Ad Manager banner. It chooses the ad unit
 * from the item's banner position and adds the event's targeting values to the request. Failed
 * loads are retried by AdStatusListener.
 */
using Android.Gms.Ads;
using Android.Gms.Ads.AdManager;
using Android.Views;
using Zenriria.Core.Models.View.Ads;
using MvvmCross;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.IConfiguration;
using Shared.Droid.Views;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class EventDetailAdvertisementDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventDetailAdvertisementDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {

        }

        /// <summary>
        /// Builds and loads the banner at most once per EventsOverviewAd, because the IsInitialized
        /// flag is kept on the data item. A null or non-ad data context does nothing. The item view
        /// must be a LinearLayout, or the cast throws.
        /// </summary>
        public override void Initialize()
        {
            var data = DataContext as EventsOverviewAd;
            if (data == null || data.IsInitialized) return;
            data.IsInitialized = true;

            var configService = Mvx.IoCProvider.Resolve<IConfigurationService>();

            var layout = (Android.Widget.LinearLayout)ItemView;
            // Drops any earlier child views so that only the new banner stays in the container.
            layout.RemoveAllViews();


            string adUnitId;

            // Maps the banner position to a configured ad unit. For example, EVENT_MID loads
            // AndroidAdUnitEventMid, and any position not listed falls back to the event-top unit.
            switch (data.BannerPosition)
            {
                case BannerPosition.PreviousEvents:
                    adUnitId = configService.AndroidAdUnitAvailabilityTop;
                    break; // availability-page
                case BannerPosition.Events:
                    adUnitId = configService.AndroidAdUnitEventTop;
                    break; // event-detail-top
                case BannerPosition.EVENT_MID:
                    adUnitId = configService.AndroidAdUnitEventMid;
                    break; // event-detail-page
                case BannerPosition.EVENT_DOWN:
                    adUnitId = configService.AndroidAdUnitEventDown;
                    break; // further-down
                default:
                    adUnitId = configService.AndroidAdUnitEventTop;
                    break;
            }

            var publisherAdView = new AdManagerAdView(ItemView.Context)
            {
                AdUnitId = adUnitId
            };
            // The banner may be served in any of these width-by-height sizes.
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

            // The listener keeps a reference to the view so it can reload or hide it after
            // failures.
            publisherAdView.AdListener = new AdStatusListener(publisherAdView);

            AdManagerAdRequest adRequest;
            // Each targeting key carries a value from the ad item, so the ad server can match the
            // event's locations, times, organizer and categories.
            adRequest = new AdManagerAdRequest.Builder()
               .AddCustomTargeting("locations", data.Locations)
               .AddCustomTargeting("event_times", data.EventTimes)
               .AddCustomTargeting("organizer", data.Organizer)
               .AddCustomTargeting("event_category", data.EventCategory)
               .AddCustomTargeting("content_category", data.ContentCategory)
               .Build();

            publisherAdView.LoadAd(adRequest);
        }
    }
}
