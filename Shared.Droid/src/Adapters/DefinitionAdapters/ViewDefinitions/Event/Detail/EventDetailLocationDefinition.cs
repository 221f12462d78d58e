/*
 * Binds one event location row of a definition-based list to an EventLocationModel and sends its
 * taps to that model's commands. The constructor looks up the row's child views, styles the
 * location image, registers this holder as click listener on three views, then defers a binding
 * set until a data context arrives. After that, model properties drive text, visibility, progress
 * and button state one way. OnClick reads the same data context at tap time and picks a command by
 * the tapped view's id.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.Sections;
using Zenriria.Core.Models.View.Event;
using FFImageLoading.Transformations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Core.Extensions;
using Shared.Droid.Converters;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;
using static Android.Views.ViewGroup;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail {
    /// <summary>
    /// Acts both as the row's view holder and as the single click listener for its tappable
    /// children, so one OnClick serves the details button, the action button and the responses
    /// container.
    /// </summary>
    public class EventDetailLocationDefinition : DefinitionBaseAdapter.ViewHolder, View.IOnClickListener {
        public EventDetailLocationDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context) {
            var name = itemView.FindViewById<IconFontTextView>(Resource.Id.NameTextView);
            var address = itemView.FindViewById<TextView>(Resource.Id.AddressTextView);
            var progressBar = itemView.FindViewById<IconTextProgressBar>(Resource.Id.ProgressBarView);
            // This lookup and the moreInfoButton lookup below use the same id, so both variables
            // reach the same button and its bindings stack on one view.
            var detailButton = itemView.FindViewById<Button>(Resource.Id.MoreInfoButton);
            var responses = itemView.FindViewById<TextView>(Resource.Id.ResponsesTextView);
            var responsesContainer = itemView.FindViewById<LinearLayout>(Resource.Id.ResponsesContainer);
            var actionButton = itemView.FindViewById<StyledButton>(Resource.Id.ActionButton);
            var moreInfoButton = itemView.FindViewById<StyledButton>(Resource.Id.MoreInfoButton);
            var locationImageView = itemView.FindViewById<ImageLoadingView>(Resource.Id.LocationImageView);

            // The icon code comes from converting the hex string with ToHex.
            locationImageView.IconCode = "1f30d".ToHex();
            // The corner radius is given as 5 dp and converted to pixels, so the rounding keeps
            // the same apparent size across screen densities.
            locationImageView.SetImageTransforms(new List<FFImageLoading.Work.ITransformation>(){ new RoundedTransformation(ContextHelper.ConvertToPx(5, ComplexUnitType.Dip))});

            detailButton.SetOnClickListener(this);
            actionButton.SetOnClickListener(this);
            responsesContainer.SetOnClickListener(this);

            // Bindings are built inside DelayBind so they are created only once a data context is
            // assigned to the holder.
            this.DelayBind(() => {
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventLocationModel>();
                set.Bind(name)
                    .For(x => x.TextToShow)
                    .To(vm => vm.Name)
                    .OneWay();

                // Picked drives both the icon beside the name here and the progress bar drawable
                // below, so one flag changes two views.
                set.Bind(name)
                    .For(x => x.IconVisible)
                    .To(vm => vm.Picked)
                    .OneWay();
                set.Bind(address)
                    .To(vm => vm.Address)
                    .OneWay();
                
                set.Bind(progressBar).For(x => x.BindVisible())
                .To(e => e.ShowPercentage).OneWay();

                set.Bind(progressBar)
                    .For(x => x.Progress)
                    .To(e => e.Percentage)
                    .OneWay();
                    
                set.Bind(progressBar)
                    .For(x => x.ProgressDrawable)
                    .To(e => e.Picked)
                    .WithConversion<EventProgressBarBackgroundConverter>()
                    .OneWay();

                set.Bind(detailButton)
                    .For(x => x.Text)
                    .To(vm => vm.DetailLabel)
                    .OneWay();

                // Clickable maps to visibility: true shows the details button, false hides it.
                set.Bind(detailButton)
                    .For(x => x.Visibility)
                    .To(vm => vm.Clickable)
                    .WithConversion<MvxVisibilityValueConverter>()
                    .OneWay();

                set.Bind(actionButton)
                    .For(x => x.Selected)
                    .To(e => e.ActionButtonSelected)
                    .OneWay();
                set.Bind(actionButton)
                    .For(x => x.ActionButtonType)
                    .To(e => e.ActionButtonType)
                    .OneWay();

                set.Bind(actionButton)
                    .For(x => x.Visibility)
                    .To(e => e.HasActionButton)
                    .WithConversion<MvxVisibilityValueConverter>()
                    .OneWay();

                // The whole VoteModel is passed to the converter, which alone decides whether the
                // responses area shows.
                set.Bind(responsesContainer)
                    .For(x => x.Visibility)
                    .To(vm => vm.VoteModel)
                    .WithConversion<EventDateLocationResponseVisibilityConverter>()
                    .OneWay();

                set.Bind(responses)
                    .For(x => x.TextFormatted)
                    .To(vm => vm.VoteModel)
                    .WithConversion<EventDateLocationResponseConverter>()
                    .OneWay();

                set.Bind(locationImageView).For(x => x.ImagePath).To(x => x.ImageUrl).OneWay();
                // HasImage is inverted before reaching HideImage: HasImage false gives HideImage
                // true, so the image is hidden.
                set.Bind(locationImageView).For(x => x.HideImage).To(x => x.HasImage).WithConversion<InvertBoolConverter>().OneWay();
                set.Bind(moreInfoButton).For(x => x.BindText())
                    .To(e => e.DetailCommand).OneWay();

                set.Bind(moreInfoButton).For(x => x.Text)
                    .To(e => e.DetailLabel).OneWay();
                set.Apply();
            });
        }

        /// <summary>
        /// Does nothing unless the data context is an EventLocationModel, so taps before binding or
        /// with another model type are ignored.
        /// </summary>
        public void OnClick(View v) {
            if(DataContext is EventLocationModel locationModel) {
                if(v.Id == Resource.Id.MoreInfoButton) {
                    // A null command makes the expression null, and is true then fails, so the
                    // command is skipped rather than throwing; otherwise it runs only if
                    // CanExecute allows it, with the model as parameter.
                    if(locationModel.DetailCommand?.CanExecute(locationModel) is true) {
                        locationModel.DetailCommand.Execute(locationModel);
                    }
                } else if(v.Id == Resource.Id.ActionButton) {
                    if(locationModel.ActionCommand?.CanExecute(locationModel) is true) {
                        locationModel.ActionCommand.Execute(locationModel);
                    }
                } else if(v.Id == Resource.Id.ResponsesContainer) {
                    if(locationModel.ShowAllResponsesCommand?.CanExecute(locationModel) is true) {
                        locationModel.ShowAllResponsesCommand.Execute(locationModel);
                    }
                }
            }
        }
    }
}
