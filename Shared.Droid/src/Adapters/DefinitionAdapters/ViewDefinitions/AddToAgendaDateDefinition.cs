/*
 * A view holder that shows one event date: its title, an optional subtitle, an action button, a
 * progress bar and yes/maybe/no response counts. The constructor finds the child views once and
 * defers binding them to an EventDateModel until a data context arrives. Clicks on the button or
 * the response strip are routed to commands on that same model. Both the bindings and OnClick read
 * the holder's DataContext.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Converters;
using Shared.Droid.Views.Components;
using MvvmCross.Binding.BindingContext;
using ProgressBar = Android.Widget.ProgressBar;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions
{
    public class AddToAgendaDateDefinition : DefinitionBaseAdapter.ViewHolder, View.IOnClickListener
    {
        public AddToAgendaDateDefinition(View itemView, MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext context) : base(itemView, context)
        {

            var titleTextView = itemView.FindViewById<IconFontTextView>(Resource.Id.TitleTextView);
            var subTitleTextView = itemView.FindViewById<TextView>(Resource.Id.SubTitleTextView);
            var actionButton = itemView.FindViewById<StyledButton>(Resource.Id.ActionButton);
            var progressBarView = itemView.FindViewById<IconTextProgressBar>(Resource.Id.ProgressBarView);
            var responsesContainer = itemView.FindViewById<LinearLayout>(Resource.Id.ResponsesContainer);
            var responsesYes = itemView.FindViewById<TextView>(Resource.Id.YesResponsesTextView);
            var responsesMaybe = itemView.FindViewById<TextView>(Resource.Id.MaybeResponsesTextView);
            var responsesNo = itemView.FindViewById<TextView>(Resource.Id.NoResponsesTextView);
            var responsesYesContainer = itemView.FindViewById<LinearLayout>(Resource.Id.YesResponsesContainer);
            var responsesMaybeContainer = itemView.FindViewById<LinearLayout>(Resource.Id.MaybeResponsesContainer);
            var responsesNoContainer = itemView.FindViewById<LinearLayout>(Resource.Id.NoResponsesContainer);

            // One listener serves both views, and OnClick tells them apart by view Id, so any new
            // clickable child needs its own Id branch there.
            actionButton.SetOnClickListener(this);
            responsesContainer.SetOnClickListener(this);

            // DelayBind postpones the block until a data context is set, so the bindings are not
            // built against an empty context.
            this.DelayBind(() =>
            {

                // The set is typed on the base holder, but source paths resolve against the
                // EventDateModel placed in DataContext.
                var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, EventDateModel>();

                set.Bind(titleTextView).For(x => x.TextToShow).To(c => c.Title).OneWay();
                set.Bind(titleTextView).For(x => x.IconVisible).To(c => c.Picked).OneWay();
                set.Bind(subTitleTextView).For(x => x.Text).To(c => c.SubTitle).OneWay();
                // HasSubTitle is a bool that the visibility converter maps to a shown or hidden
                // subtitle.
                set.Bind(subTitleTextView).For(x => x.Visibility).To(c => c.HasSubTitle).WithConversion<MvxVisibilityValueConverter>().OneWay();

                set.Bind(actionButton).For(x => x.ActionButtonType).To(c => c.ActionButtonType).OneWay();
                set.Bind(actionButton).For(x => x.Visibility).To(c => c.HasActionButton).WithConversion<MvxVisibilityValueConverter>().OneWay();
                set.Bind(progressBarView).For(x => x.Progress).To(c => c.Percentage).OneWay();
                // Picked drives both the title icon and, through the converter, the progress bar
                // background.
                set.Bind(progressBarView).For(x => x.Background).To(c => c.Picked).WithConversion<EventProgressBarBackgroundConverter>().OneWay();

                // The inverted converter hides the response strip when HideCounts is true, and a
                // hidden strip cannot raise ShowAllResponsesCommand.
                set.Bind(responsesContainer).For(x => x.Visibility).To(c => c.HideCounts).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
                set.Bind(responsesYesContainer).For(x => x.Visibility).To(c => c.YesModel.HasResponses).WithConversion<MvxVisibilityValueConverter>().OneWay();
                set.Bind(responsesMaybeContainer).For(x => x.Visibility).To(c => c.MaybeModel.HasResponses).WithConversion<MvxVisibilityValueConverter>().OneWay();
                set.Bind(responsesNoContainer).For(x => x.Visibility).To(c => c.NoModel.HasResponses).WithConversion<MvxVisibilityValueConverter>().OneWay();

                // Each text view gets the whole response model, and the converter turns it into
                // text.
                set.Bind(responsesYes).To(c => c.YesModel).WithConversion<EventDateLocationResponseConverter>().OneWay();
                set.Bind(responsesMaybe).To(c => c.MaybeModel).WithConversion<EventDateLocationResponseConverter>().OneWay();
                set.Bind(responsesNo).To(c => c.NoModel).WithConversion<EventDateLocationResponseConverter>().OneWay();


                // Without Apply, none of the bindings above take effect.
                set.Apply();
            });
        }

        public void OnClick(View v)
        {
            // If the context is missing or not an EventDateModel, the cast gives null and the
            // click is ignored.
            var model = DataContext as EventDateModel;
            if (model != null)
            {
                if (v.Id == Resource.Id.ActionButton)
                {
                    // A null command falls to false through ?? and does nothing, and the model
                    // itself is passed as the parameter to both CanExecute and Execute.
                    if (model.ActionCommand?.CanExecute(model) ?? false)
                    {
                        model.ActionCommand.Execute(model);
                    }
                }
                else if (v.Id == Resource.Id.ResponsesContainer)
                {
                    if (model.ShowAllResponsesCommand?.CanExecute(model) ?? false)
                    {
                        model.ShowAllResponsesCommand.Execute(model);
                    }
                }
            }
        }
    }

}
