/*
 * A row for changing a participant's availability on one date. The title shows DateText, and an
 * outline button reflects SubscribeButtonSelected. A remark field edits Remark and is shown only
 * while that button is selected. Tapping the button asks UpdateScoreCommand to toggle the event
 * score between High and None. Pressing Done or Next on the keyboard, or back while typing, hides
 * the keyboard and moves focus to a dummy view so the remark field gives up focus.
 */
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Zenriria.Core.Models.View.Event.EditAvailability;
using Zenriria.Core.UI.Style.Button;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Shared.Droid.Views.Components;
using Shared.Models.Enums;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail.Actions.ChangeAvailability
{
    public class ChangeAvailabilityForParticipantSubscriptionDefinition : DefinitionBaseAdapter.ViewHolder,
        TextView.IOnEditorActionListener, View.IOnClickListener
    {
        /// <summary>
        /// Receives focus in ClearFocus so the remark field loses it.
        /// </summary>
        private readonly View _dummyFocusView;
        private readonly ClearableTextInputEditText _message;

        public ChangeAvailabilityForParticipantSubscriptionDefinition(View itemView,
            IMvxAndroidBindingContext context) : base(itemView, context)
        {
            var title = itemView.FindViewById<TextView>(Resource.Id.TitleTextView);
            var button = itemView.FindViewById<StyledButton>(Resource.Id.YesButton);
            var messageContainer = itemView.FindViewById<TextInputLayout>(Resource.Id.RemarkContainer);
            _message = itemView.FindViewById<ClearableTextInputEditText>(Resource.Id.RemarkTextView);
            _dummyFocusView = itemView.FindViewById<View>(Resource.Id.DummyFocusView);

            button.ActionButtonType = ActionButtonType.Outline;
            // The holder handles button clicks and keyboard actions itself through the two
            // listener interfaces it implements.
            button.SetOnClickListener(this);
            _message.SetOnEditorActionListener(this);
            // Back while editing takes the same path as Done.
            _message.OnBackPressed = ClearFocus;

            this.DelayBind(() =>
            {
                var set = this.CreateBindingSet<ChangeAvailabilityForParticipantSubscriptionDefinition,
                    SubscriptionEditAvailabilityForParticipantModel>();
                set.Bind(title).For(x => x.Text).To(vm => vm.DateText).OneWay();
                set.Bind(button).For(x => x.Selected).To(vm => vm.SubscribeButtonSelected).OneWay();
                set.Bind(_message).For(prop => prop.Text).To(vm => vm.Remark);
                set.Bind(messageContainer).For(prop => prop.Hint).To(vm => vm.RemarkLabel);
                // The remark box is shown only while the button is selected, and the converter
                // hides it when the value is false.
                set.Bind(messageContainer).For(prop => prop.Visibility).To(vm => vm.SubscribeButtonSelected)
                    .WithConversion<MvxVisibilityValueConverter>();
                set.Apply();
            });
        }

        /// <summary>
        /// High turns into None, and any other score, None included, turns into High, so a model at
        /// None sends High on tap.
        /// </summary>
        private EventScore GetScore(EditAvailabilityForParticipantModel model)
        {
            return model.EventScore == EventScore.High ? EventScore.None : EventScore.High;
        }

        public bool OnEditorAction(TextView v, [GeneratedEnum] ImeAction actionId, KeyEvent e)
        {
            // Done and Next are consumed here; any other action returns false so Android's default
            // handling applies.
            if (actionId != ImeAction.Done && actionId != ImeAction.Next) return false;
            ClearFocus();
            return true;
        }

        private void ClearFocus()
        {
            Helpers.ViewHelper.HideKeyBoard(_message);
            _dummyFocusView.RequestFocus();
        }

        public void OnClick(View v)
        {
            // Taps before a matching model is bound are ignored.
            if (DataContext is not SubscriptionEditAvailabilityForParticipantModel model) return;
            // A null command counts as not executable. The toggled score is computed for both the
            // check and the call.
            if (model.UpdateScoreCommand?.CanExecute(GetScore(model)) ?? false)
                model.UpdateScoreCommand.Execute(GetScore(model));
        }
    }
}
