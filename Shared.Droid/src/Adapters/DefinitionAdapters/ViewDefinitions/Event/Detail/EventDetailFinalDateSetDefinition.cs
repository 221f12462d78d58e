/*
 * Binds one row of an event detail list to an EventCompletedModel, showing its chosen date, its
 * location and an add-to-calendar button. The constructor finds the child views, sets up the
 * location image, and registers the holder as the click listener for the date container, the
 * location container and the button. The bindings are queued through DelayBind, so they are
 * applied only once a data context exists. Taps are routed by view id in OnClick to the matching
 * command on the bound model.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

using Shared.Droid.Helpers;

using Zenriria.Core.Models.View.Event.Completed;

using Shared.Droid.Converters;
using Shared.Droid.Views.Components;

using System.Collections.Generic;

using FFImageLoading.Transformations;

using MvvmCross.Binding.BindingContext;


namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public class EventDetailFinalDateSetDefinition : DefinitionBaseAdapter.ViewHolder, View.IOnClickListener
    {
        /// <summary>
        /// Child views are looked up by resource id, so the inflated layout must contain every id
        /// used here. Each reference is captured by the binding delegate below.
        /// </summary>
        public EventDetailFinalDateSetDefinition(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {
			View dateContainer = itemView.FindViewById(Resource.Id.DateContainer);
			ImageView multipleDateBackgroundImageView = itemView.FindViewById<ImageView>(Resource.Id.MultipleDateBackgroundImageView);
			LinearLayout dateTextContainer = itemView.FindViewById<LinearLayout>(Resource.Id.DateTextContainer);
			TextView dayTextView = itemView.FindViewById<TextView>(Resource.Id.DayTextView);
			TextView monthTextView = itemView.FindViewById<TextView>(Resource.Id.MonthTextView);
			TextView dateTitleTextView = itemView.FindViewById<TextView>(Resource.Id.DateTitleTextView);
			TextView dateSubTitleTextView = itemView.FindViewById<TextView>(Resource.Id.DateSubTitleTextView);
			TextView multipleDayTextView = itemView.FindViewById<TextView>(Resource.Id.MultipleDayTextView);
			View locationContainer = itemView.FindViewById(Resource.Id.LocationContainer);
			ImageView multipleLocationBackgroundImageView = itemView.FindViewById<ImageView>(Resource.Id.MultipleLocationBackgroundImageView);
			ImageLoadingView locationImageView = itemView.FindViewById<ImageLoadingView>(Resource.Id.LocationImageView);
			TextView locationTitleTextView = itemView.FindViewById<TextView>(Resource.Id.LocationTitleTextView);
			TextView locationSubTitleTextView = itemView.FindViewById<TextView>(Resource.Id.LocationSubTitleTextView);
			TextView multipleLocationTextView = itemView.FindViewById<TextView>(Resource.Id.MultipleLocationTextView);
			// The icon code and the fit-to-bounds scale type are fixed once per holder and do not
			// come from the model.
			locationImageView.IconCode = "1f30d";
			locationImageView.ScaleType = ImageView.ScaleType.FitXy;
			// Rounds the image corners by a radius of 5 dp, converted to pixels for the current
			// display.
			locationImageView.SetImageTransforms(new List<FFImageLoading.Work.ITransformation>
			{
				new RoundedTransformation(ContextHelper.ConvertToPx(5, ComplexUnitType.Dip))
			});
			StyledButton addToCalendarButton = itemView.FindViewById<StyledButton>(Resource.Id.AddToCalendarButton);
			// The same listener serves all three views, so OnClick must tell them apart by view
			// id.
			addToCalendarButton.SetOnClickListener(this);
			dateContainer.SetOnClickListener(this);
			locationContainer.SetOnClickListener(this);
			// The binding set is built inside DelayBind so it is created only when a data context
			// is available, not while the holder is being constructed.
			this.DelayBind(delegate
			{
				MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<DefinitionBaseAdapter.ViewHolder, EventCompletedModel> set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventCompletedModel>();
				set.Bind(dateContainer).For(x => x.Visibility).To(vm => vm.HasDates).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>().OneWay();
				// When CompletedDateModel.Multiple is true, the stacked background image and the
				// "more" label are shown, and the text container gets a different background
				// through FinalDateSetMultipleBackgroundConverter.
				set.Bind(multipleDateBackgroundImageView).For(x => x.Visibility).To(vm => vm.CompletedDateModel.Multiple).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>().OneWay();
				set.Bind(dateTextContainer).For(x => x.Background).To(vm => vm.CompletedDateModel.Multiple).WithConversion<FinalDateSetMultipleBackgroundConverter>().OneWay();
				set.Bind(dayTextView).For(x => x.Text).To(vm => vm.CompletedDateModel.Day).OneWay();
				set.Bind(monthTextView).For(x => x.Text).To(vm => vm.CompletedDateModel.Month).OneWay();
				set.Bind(dateTitleTextView).For(x => x.Text).To(vm => vm.CompletedDateModel.TitleLabel).OneWay();
				set.Bind(dateSubTitleTextView).For(x => x.Text).To(vm => vm.CompletedDateModel.SubTitleLabel).OneWay();
				// MoreLabel goes to TextFormatted rather than Text because ToUnderScoreConverter
				// yields formatted text.
				set.Bind(multipleDayTextView).For(x => x.TextFormatted).To(vm => vm.CompletedDateModel.MoreLabel).WithConversion<ToUnderScoreConverter>().OneWay();
				set.Bind(multipleDayTextView).For(x => x.Visibility).To(vm => vm.CompletedDateModel.Multiple).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>().OneWay();
				// The location block mirrors the date block: HasLocations shows or hides the
				// container, and Multiple controls the stacked-background extras.
				set.Bind(locationContainer).For(x => x.Visibility).To(vm => vm.HasLocations).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>().OneWay();
				set.Bind(multipleLocationBackgroundImageView).For(x => x.Visibility).To(vm => vm.CompletedLocationModel.Multiple).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>().OneWay();
				// HasImage is inverted, so the image is hidden when the location model has no
				// image.
				set.Bind(locationImageView).For(x => x.HideImage).To(vm => vm.CompletedLocationModel.HasImage).WithConversion<InvertBoolConverter>().OneWay();
				set.Bind(locationImageView).For(x => x.ImagePath).To(vm => vm.CompletedLocationModel.Url).OneWay();
				set.Bind(locationTitleTextView).For(x => x.Text).To(vm => vm.CompletedLocationModel.TitleLabel).OneWay();
				set.Bind(locationSubTitleTextView).For(x => x.Text).To(vm => vm.CompletedLocationModel.SubTitleLabel).OneWay();
				set.Bind(multipleLocationTextView).For(x => x.TextFormatted).To(vm => vm.CompletedLocationModel.MoreLabel).WithConversion<ToUnderScoreConverter>().OneWay();
				set.Bind(multipleLocationTextView).For(x => x.Visibility).To(vm => vm.CompletedLocationModel.Multiple).WithConversion<MvvmCross.Plugin.Visibility.MvxVisibilityValueConverter>().OneWay();
				set.Bind(addToCalendarButton).For(x => x.Text).To(vm => vm.AddToCalendarLabel).OneWay();
				// Tints the whole row's background with the model's BackgroundColor, converted to
				// a native color.
				set.Bind(this.ItemView).For("CompatBackgroundTintList").To(vm => vm.BackgroundColor).WithConversion<MvvmCross.Plugin.Color.MvxNativeColorValueConverter>()
					.OneWay();
				// Nothing is bound until Apply runs, so every Bind call must come before it.
				set.Apply();
			});
        }

        public void OnClick(View v)
        {
            // Any other clicked view id falls through all branches and is ignored.
            if (v.Id == Resource.Id.DateContainer)
            {
                // The `?? false` turns a null or non-EventCompletedModel data context, or a null
                // command, into a skipped click. Execute runs only when CanExecute returns true.
                if ((DataContext as EventCompletedModel)?.ScrollToDatesCommand?.CanExecute() ?? false)
                {
                    ((DataContext as EventCompletedModel)?.ScrollToDatesCommand)?.Execute();
                }
            }
            else if (v.Id == Resource.Id.LocationContainer)
            {
                if ((DataContext as EventCompletedModel)?.ScrollToLocationsCommand?.CanExecute() ?? false)
                {
                    ((DataContext as EventCompletedModel)?.ScrollToLocationsCommand)?.Execute();
                }
            }
            else if (v.Id == Resource.Id.AddToCalendarButton)
            {
                if ((DataContext as EventCompletedModel)?.AddToCalendarCommand?.CanExecute() ?? false)
                {
                    ((DataContext as EventCompletedModel)?.AddToCalendarCommand)?.Execute();
                }
            }
        }
    }
}
