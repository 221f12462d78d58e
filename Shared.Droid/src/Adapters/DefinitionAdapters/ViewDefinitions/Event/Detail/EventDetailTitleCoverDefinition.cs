/*
 * Fills an event detail cover row from an EventCoverModel: the cover image from ImageUrl, an
 * optional gradient mask, the title and organizer, and the participant and chat message counts.
 * Every view lookup happens once in the constructor. DelayBind defers the bindings until a model
 * becomes the data context, and every binding is OneWay from model to view.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public sealed class EventDetailTitleCoverDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventDetailTitleCoverDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            // cover
            var coverImageView = itemView.FindViewById<ImageLoadingView>(Resource.Id.CoverImageView);
            var gradientMaskView = itemView.FindViewById<View>(Resource.Id.GradientMaskView);

            var titleTextView = itemView.FindViewById<TextView>(Resource.Id.TitleTextView);
            var organizerTextView = itemView.FindViewById<TextView>(Resource.Id.OrganizerTextView);

            var participantCountTextView = itemView.FindViewById<IconFontTextView>(Resource.Id.ParticipantCountTextView);
            var messageCountTextView = itemView.FindViewById<IconFontTextView>(Resource.Id.MessageCountTextView);

            // The BSK container is hidden here and has no binding below, so it stays gone whatever
            // model is bound.
            var bskContainer = itemView.FindViewById(Resource.Id.BSKContainer);
            bskContainer.Visibility = ViewStates.Gone;

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventCoverModel>();
                set.Bind(coverImageView).For(x => x.ImagePath).To(c => c.ImageUrl).OneWay();
                // Mask is a flag. MvxVisibilityValueConverter maps true to Visible and false to
                // Gone, so the gradient shows only when the model sets it.
                set.Bind(gradientMaskView).For(x => x.Visibility).To(c => c.Mask).WithConversion<MvxVisibilityValueConverter>().OneWay();

                set.Bind(titleTextView).For(x => x.Text).To(c => c.Title).OneWay();
                set.Bind(organizerTextView).For(x => x.Text).To(c => c.OrganizedBy).OneWay();

                set.Bind(participantCountTextView).For(x => x.TextToShow).To(c => c.NumberOfParticipants).OneWay();
                // The inverted converter shows the count when HideNumbers is false and hides it
                // when true. Both counts read the same flag, so they appear or vanish together.
                set.Bind(participantCountTextView).For(x => x.Visibility).To(c => c.HideNumbers).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();

                set.Bind(messageCountTextView).For(x => x.TextToShow).To(c => c.NumberOfChatMessages).OneWay();
                set.Bind(messageCountTextView).For(x => x.Visibility).To(c => c.HideNumbers).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
                set.Apply();


            });
        }
    }
}
