/*
 * A view holder that shows one event date row: its label, yes/maybe/no counts, a progress bar,
 * per-answer response summaries and an action button. All of these are filled by one-way MvvmCross
 * bindings against an EventDateModel. The constructor looks up every child view once and registers
 * itself as click listener for the action button and the responses container. It then defers
 * building the binding set with DelayBind until a data context arrives. OnClick routes taps to
 * commands on whichever EventDateModel is the current DataContext, so rebinding the holder to
 * another item needs no new listeners.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models.View.Event;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Converters;
using Shared.Droid.Converters.Date;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail
{
    public class EventDetailDateDefinition : DefinitionBaseAdapter.ViewHolder, View.IOnClickListener
    {
        public EventDetailDateDefinition(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            // The layout must contain ActionButton and ResponsesContainer, since listeners are set
            // on both below without a null check.
            var titleTextView = itemView.FindViewById<TextView>(Resource.Id.LabelTextView);
            var countContainer = itemView.FindViewById<LinearLayout>(Resource.Id.CountContainer);
            var actionButton = itemView.FindViewById<StyledButton>(Resource.Id.ActionButton);
            var countYes = itemView.FindViewById<TextView>(Resource.Id.YesCountTextView);
            var countMaybe = itemView.FindViewById<TextView>(Resource.Id.MaybeCountTextView);
            var maybeCountImage = itemView.FindViewById<View>(Resource.Id.MaybeCountImage);
            var countNo = itemView.FindViewById<TextView>(Resource.Id.NoCountTextView);
            var noCountImage = itemView.FindViewById<View>(Resource.Id.NoCountImage);
            var progressBarView = itemView.FindViewById<IconTextProgressBar>(Resource.Id.ProgressBarView);
            var responsesContainer = itemView.FindViewById<LinearLayout>(Resource.Id.ResponsesContainer);
            var responsesYes = itemView.FindViewById<TextView>(Resource.Id.YesResponsesTextView);
            var responsesMaybe = itemView.FindViewById<TextView>(Resource.Id.MaybeResponsesTextView);
            var responsesNo = itemView.FindViewById<TextView>(Resource.Id.NoResponsesTextView);
            var rosteredTextView = itemView.FindViewById<TextView>(Resource.Id.RosteredTextView);
            var responsesYesContainer = itemView.FindViewById<LinearLayout>(Resource.Id.YesResponsesContainer);
            var responsesMaybeContainer = itemView.FindViewById<LinearLayout>(Resource.Id.MaybeResponsesContainer);
            var responsesNoContainer = itemView.FindViewById<LinearLayout>(Resource.Id.NoResponsesContainer);
            var rosteredContainer = itemView.FindViewById<LinearLayout>(Resource.Id.RosteredResponsesContainer);

            // Both views share one listener, this holder, and OnClick tells them apart by view Id.
            actionButton.SetOnClickListener(this);
            responsesContainer.SetOnClickListener(this);

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<EventDetailDateDefinition, EventDateModel>();

                // The source is the model itself rather than one property, so the converter
                // receives the whole EventDateModel and builds the formatted label from it.
                set.Bind(titleTextView).For(x => x.TextFormatted).To(vm => vm).WithConversion<EventDateTextDefaultConverter>().OneWay();

                set.Bind(actionButton).For(x => x.Selected).To(vm => vm.ActionButtonSelected).OneWay();

                set.Bind(actionButton).For(x => x.ActionButtonType).To(vm => vm.ActionButtonType).OneWay();
                set.Bind(actionButton).For(x => x.Visibility).To(vm => vm.HasActionButton).WithConversion<MvxVisibilityValueConverter>().OneWay();

                // With no To() the source path is empty, so EventDateCountVisibilityConverter gets
                // the whole model and decides from it whether the count row is shown.
                set.Bind(countContainer).For(x => x.Visibility).WithConversion<EventDateCountVisibilityConverter>().OneWay();
                set.Bind(countYes).To(c => c.YesCount).OneWay();
                set.Bind(countMaybe).To(c => c.MaybeCount).OneWay();
                // The Hide flags mean true hides, so the inverted converter turns true into a
                // hidden view. Each count text and its icon are bound to the same flag, so they
                // appear and vanish together.
                set.Bind(countMaybe).For(x => x.Visibility).To(c => c.HideMaybeCount).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
                set.Bind(maybeCountImage).For(x => x.Visibility).To(c => c.HideMaybeCount).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
                set.Bind(countNo).To(c => c.NoCount).OneWay();
                set.Bind(countNo).For(x => x.Visibility).To(c => c.HideNoCount).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
                set.Bind(noCountImage).For(x => x.Visibility).To(c => c.HideNoCount).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();

                set.Bind(progressBarView).For(x => x.Visibility).To(c => c.HidePercentage).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
                set.Bind(progressBarView).For(x => x.Progress).To(c => c.Percentage).OneWay();
                // The Picked value selects the progress bar background through the converter.
                set.Bind(progressBarView).For(x => x.Background).To(c => c.Picked).WithConversion<EventProgressBarBackgroundConverter>().OneWay();

                // While HideCounts is true the container is hidden, and a hidden container also
                // receives no taps for ShowAllResponsesCommand.
                set.Bind(responsesContainer).For(x => x.Visibility).To(c => c.HideCounts).WithConversion<MvxInvertedVisibilityValueConverter>().OneWay();
                // Each answer row gets its visibility and its text from the same response model
                // through two converters, so a row's display follows its model.
                set.Bind(responsesYesContainer).For(x => x.Visibility).To(c => c.YesModel).WithConversion<EventDateLocationResponseVisibilityConverter>().OneWay();
                set.Bind(responsesMaybeContainer).For(x => x.Visibility).To(c => c.MaybeModel).WithConversion<EventDateLocationResponseVisibilityConverter>().OneWay();
                set.Bind(responsesNoContainer).For(x => x.Visibility).To(c => c.NoModel).WithConversion<EventDateLocationResponseVisibilityConverter>().OneWay();
                set.Bind(rosteredContainer).For(x => x.Visibility).To(c => c.RosteredModel).WithConversion<EventDateLocationResponseVisibilityConverter>().OneWay();

                set.Bind(responsesYes).For(x => x.TextFormatted).To(c => c.YesModel).WithConversion<EventDateLocationResponseConverter>().OneWay();
                set.Bind(responsesMaybe).For(x => x.TextFormatted).To(c => c.MaybeModel).WithConversion<EventDateLocationResponseConverter>().OneWay();
                set.Bind(responsesNo).For(x => x.TextFormatted).To(c => c.NoModel).WithConversion<EventDateLocationResponseConverter>().OneWay();
                set.Bind(rosteredTextView).For(x => x.TextFormatted).To(c => c.RosteredModel).WithConversion<EventDateLocationResponseConverter>().OneWay();

                // Until Apply runs, none of the bindings declared above are attached to the views.
                set.Apply();
            });
        }

        public void OnClick(View v)
        {
            // Taps are ignored when DataContext is not an EventDateModel, including before any
            // item has been bound.
            if (DataContext is EventDateModel model)
            {
                if (v.Id == Resource.Id.ActionButton)
                {
                    // A null command and a false CanExecute both give false here, so the tap does
                    // nothing. The model is the argument to both CanExecute and Execute.
                    if (model.ActionCommand?.CanExecute(model) ?? false)
                    {
                        model.ActionCommand.Execute(model);
                        return;
                    }
                }

                // A tap on the action button whose command could not run also reaches this check,
                // but it fails because the Id differs.
                if (v.Id == Resource.Id.ResponsesContainer)
                {
                    if (model.ShowAllResponsesCommand?.CanExecute(model) ?? false)
                    {
                        model.ShowAllResponsesCommand.Execute(model);
                        return;
                    }
                }
            }
        }
    }
}
