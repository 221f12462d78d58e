/*
 * A list item view holder lets a participant set their availability for one event date with yes,
 * maybe and no buttons and an optional remark. Once a model is attached, delayed bindings fill in
 * the date text, the selected button and the remark label, and keep the remark text in sync. Each
 * button click runs the model's score command with the matching score. Pressing Next, Done or back
 * in the remark field hides the keyboard and moves focus to a placeholder view.
 */
using Android.Views;
using Android.Widget;
using Zenriria.Core.Models;
using Zenriria.Core.Models.View.Event.EditAvailability;
using Zenriria.Core.UI.Style.Button;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Components;
using Shared.Models.Enums;

namespace Shared.Droid.Adapters.DefinitionAdapters.ViewDefinitions.Event.Detail.Actions
.ChangeAvailability
{
	public class ChangeAvailabilityForParticipantDefaultDefinition : DefinitionBaseAdapter.ViewHolder, TextView.IOnEditorActionListener, View.IOnClickListener
	{
		/// <summary>
		/// Placeholder that takes focus so the remark field can give it up without another input
		/// becoming focused.
		/// </summary>
		private readonly View _dummyFocusView;
		
		private readonly ClearableTextInputEditText _message;

		public ChangeAvailabilityForParticipantDefaultDefinition(
			View itemView,
			IMvxAndroidBindingContext context) : base(itemView, context)
		{
			var title = itemView.FindViewById<TextView>(Resource.Id.TitleTextView);
			var messageContainer = itemView.FindViewById<TextInputLayout>(Resource.Id.RemarkContainer);
			_message = itemView.FindViewById<ClearableTextInputEditText>(Resource.Id.RemarkTextView);
			_dummyFocusView = itemView.FindViewById<View>(Resource.Id.DummyFocusView);

			var yesButton = itemView.FindViewById<StyledButton>(Resource.Id.YesButton);
			var maybeButton = itemView.FindViewById<StyledButton>(Resource.Id.MaybeButton);
			var noButton = itemView.FindViewById<StyledButton>(Resource.Id.NoButton);

			yesButton.ActionButtonType = ActionButtonType.ChangeAvailabilityYes;
			// All three buttons share this holder as their click listener, and OnClick tells them
			// apart by view id.
			yesButton.SetOnClickListener(this);

			maybeButton.ActionButtonType = ActionButtonType.ChangeAvailabilityMaybe;
			maybeButton.SetOnClickListener(this);

			noButton.ActionButtonType = ActionButtonType.ChangeAvailabilityNo;
			noButton.SetOnClickListener(this);

			_message.SetOnEditorActionListener(this);
			// Back pressed inside the remark field goes through the same focus clearing as the
			// Next and Done actions.
			_message.OnBackPressed = ClearFocus;
			
			// Bindings wait until a data context exists, since the binding set targets the model
			// type.
			this.DelayBind(() =>
			{
				var set = this.CreateBindingSet<DefinitionBaseAdapter.ViewHolder, DefaultEditAvailabilityForParticipantModel>();
				set.Bind(title).For(x => x.Text).To(vm => vm.DateText).OneWay();
				set.Bind(yesButton).For(x => x.Selected).To(vm => vm.YesButtonSelected).OneWay();
				set.Bind(maybeButton).For(x => x.Selected).To(vm => vm.MaybeButtonSelected).OneWay();
				set.Bind(noButton).For(x => x.Selected).To(vm => vm.NoButtonSelected).OneWay();

				// Unlike the other bindings this one keeps the default mode, so edits to the
				// remark can flow back to the model.
				set.Bind(_message).For(prop => prop.Text).To(vm => vm.Remark);
				set.Bind(messageContainer).For(prop => prop.Hint).To(vm => vm.RemarkLabel).OneWay();

				set.Apply();
			});
		}

		public void OnClick(View? v)
		{
			// Clicks are ignored while no model, or a model of another type, is bound.
			if (DataContext is not DefaultEditAvailabilityForParticipantModel viewModel) return;

			if (v.Id == Resource.Id.YesButton)
			{
				// A null command skips execution, because the null-conditional call yields null,
				// which is not equal to true.
				if (viewModel.UpdateScoreCommand?.CanExecute(EventScore.Yes) == true)
				{
					viewModel.UpdateScoreCommand.Execute(EventScore.Yes);
				}
			}
			else if (v.Id == Resource.Id.NoButton)
			{
				if (viewModel.UpdateScoreCommand?.CanExecute(EventScore.No) == true)
				{
					viewModel.UpdateScoreCommand.Execute(EventScore.No);
				}
			}
			else if (v.Id == Resource.Id.MaybeButton)
			{
				if (viewModel.UpdateScoreCommand?.CanExecute(EventScore.Maybe) == true)
				{
					viewModel.UpdateScoreCommand.Execute(EventScore.Maybe);
				}
			}
		}

		public bool OnEditorAction(TextView? v, global::Android.Views.InputMethods.ImeAction actionId,
			KeyEvent? e)
		{
			// Only Next and Done are consumed by returning true. Any other action returns false,
			// so default handling goes on.
			if (actionId == global::Android.Views.InputMethods.ImeAction.Next
			    || actionId == global::Android.Views.InputMethods.ImeAction.Done)
			{
				ClearFocus();
				v.ClearFocus();
				return true;
			}

			return false;
		}

		/// <summary>
		/// Hides the keyboard for the remark field first, then hands focus to the placeholder so
		/// the field stops being focused.
		/// </summary>
		private void ClearFocus()
		{
			ViewHelper.HideKeyBoard(_message);
			_dummyFocusView.RequestFocus();
		}
	}
}
