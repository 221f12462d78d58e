/*
 * Shows a cancel-event screen inside the action-bar activity's fragment container. Once the view
 * exists, it fills a description label from the view model and binds an editable message field to
 * the view model's Message property.
 */
using Android.Views;
using Android.Widget;
using Android.OS;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Zenriria.Core.ViewModels.Event.Actions.CancelEvent;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Google.Android.Material.TextField;

namespace Shared.Droid.Views.Fragments.Event.Actions.CancelEvent
{
	/// <summary>
	/// Hosts the fragment in the fragment_container of the activity tied to
	/// ActionBarActivityViewModel, with back-stack popping set to inclusive.
	/// </summary>
	[MvxFragmentPresentation(
		typeof(ActionBarActivityViewModel), 
		"fragment_container",
		false,
		null, 
		null, 
		null, 
		null, 
		null,
		null, 
		false, 
		null, 
		"",
		MvxPopBackStack.Inclusive, 
		false)]
	public class CancelEventFragment : BaseFragment<EventDetailCancelViewModel>
	{
		protected override int LayoutResource => Resource.Layout.fragment_cancel_event;

	    public override void OnViewCreated(View view, Bundle? savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);	

			#region Init

		    var descriptionTextView = view.FindViewById<TextView>(Resource.Id.DescriptionTextView);
			var messageTextView = view.FindViewById<TextInputEditText>(Resource.Id.MessageTextView);

			#region Binding

			var set = this.CreateBindingSet<CancelEventFragment, EventDetailCancelViewModel>();

			set.Bind(descriptionTextView).For(prop => prop.Text).To(vm => vm.DescriptionLabel);
			set.Bind(messageTextView).For(prop => prop.Text).To(vm => vm.Message);

			// Bindings declared on the set take effect only once Apply runs, so it must follow
			// every Bind call.
			set.Apply();

			#endregion
			#endregion
		}
	}
}
