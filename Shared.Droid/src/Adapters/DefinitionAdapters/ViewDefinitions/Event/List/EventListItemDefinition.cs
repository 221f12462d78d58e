/*
 * View holder for one event card in a list: it looks up the icon, title, organizer and status
 * views and, once an EventListModel is set as the data context, binds them one way. The organizer
 * label shows only for models where IsOrganizer is false, and the status text and color both come
 * through converters. A click on the card runs the model's Command with the model as parameter,
 * provided CanExecute allows it.
 */
using System;
using Android.Views;
using Android.Widget;
using AndroidX.CardView.Widget;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Color;
using MvvmCross.Plugin.Color.Platforms.Android.Binding;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Converters;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.List
{
    public class EventListItemDefinition : DefinitionBaseAdapter.ViewHolder
    {
        public EventListItemDefinition(View itemView, IMvxAndroidBindingContext context)
            : base(itemView, context)
        {
            // The icon is a TextView, so the glyph comes from binding FontCode to its Text.
            TextView iconTextView = itemView.FindViewById<TextView>(Resource.Id.IconTextView);
            TextView titleTextView = itemView.FindViewById<TextView>(Resource.Id.TitleTextView);
            TextView organizerTextView = itemView.FindViewById<TextView>(Resource.Id.OrganizerTextView);
            TextView statusTextView = itemView.FindViewById<TextView>(Resource.Id.StatusTextView);
            CardView eventItemContainer = itemView.FindViewById<CardView>(Resource.Id.EventItemContainer);

            // Removing before adding means this instance's handler is attached at most once, even
            // if this code runs again for the same view.
            itemView.Click -= ItemView_Click;
            itemView.Click += ItemView_Click;

            this.DelayBind(() =>
            {
                MvxFluentBindingDescriptionSet<DefinitionBaseAdapter.ViewHolder, EventListModel> set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventListModel>();
                set.Bind(iconTextView).For(x => x.Text).To(c => c.FontCode).OneWay();
                set.Bind(titleTextView).For(x => x.Text).To(c => c.Title).OneWay();
                set.Bind(organizerTextView).For(x => x.Text).To(c => c.OrganizerLabel).OneWay();
                // The inverted converter maps true to hidden and false to visible, so IsOrganizer
                // = true hides the organizer label.
                set.Bind(organizerTextView)
                    .For(x => x.Visibility)
                    .To(c => c.IsOrganizer)
                    .WithConversion<MvxInvertedVisibilityValueConverter>()
                    .OneWay();
                set.Bind(organizerTextView).For(x => x.Text).To(c => c.OrganizerLabel).OneWay();
                set.Bind(organizerTextView)
                    .For(x => x.Visibility)
                    .To(c => c.IsOrganizer)
                    .WithConversion<MvxInvertedVisibilityValueConverter>()
                    .OneWay();
                // Binding to the whole model lets EventListStatusConverter read any of its fields,
                // and TextFormatted takes the converter's formatted character sequence rather than
                // a plain string.
                set.Bind(statusTextView).For(x => x.TextFormatted).To(c => c).WithConversion<EventListStatusConverter>().OneWay();
                // StatusColor is turned into a native Android color by
                // MvxNativeColorValueConverter before being set as the status text color.
                set.Bind(statusTextView).For(x => x.BindTextColor()).To(c => c.StatusColor).WithConversion<MvxNativeColorValueConverter>().OneWay();
                set.Apply();
            });
        }

        void ItemView_Click(object sender, EventArgs e)
        {
            // A null Command or a false CanExecute leaves the click without effect.
            if (DataContext is EventListModel model && model.Command != null && model.Command.CanExecute(model))
                model.Command.Execute(model);
        }
    }
}
