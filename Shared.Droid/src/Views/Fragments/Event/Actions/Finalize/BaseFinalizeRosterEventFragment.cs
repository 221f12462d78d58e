/*
 * Provides the shared screen for finalizing a roster event: a date title, a progress bar, a
 * vertical list of sections and two wizard buttons, all bound to a FinalizeRosterEventViewModel
 * subtype. OnViewCreated looks up the views, attaches a section adapter to the list, then builds
 * one binding set and applies it, so subclasses only choose the concrete view model.
 */
using Android.Widget;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Zenriria.Core.ViewModels.Event.Actions.Finalize;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.DroidX.RecyclerView;
using Shared.Droid.Adapters.DefinitionAdapters.Finalize;
using Shared.Droid.Converters.WizardButton;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Views.Fragments.Event.Actions.Finalize
{	
	public abstract class BaseFinalizeRosterEventFragment<TViewModel> :
		BaseFragment<TViewModel> where TViewModel : FinalizeRosterEventViewModel
	{
		protected override int LayoutResource	=> Resource.Layout.fragment_finalize_roster;

	    public override void OnViewCreated(View view, Bundle? savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);	

			#region Init

		    var dateLabel = view.FindViewById<TextView>(Resource.Id.DateLabel);
			var progressBar = view.FindViewById<IconTextProgressBar>(Resource.Id.ProgressBar);
			var recyclerView = view.FindViewById<MvxRecyclerView>(Resource.Id.MvxRecyclerView);
			var leftButton = view.FindViewById<StyledButton>(Resource.Id.LeftButton);
			var rightButton = view.FindViewById<StyledButton>(Resource.Id.RightButton);

			// The adapter receives this fragment's BindingContext so its item bindings resolve
			// against the same context.
			var definitionAdapter = new FinalizeRosterEventDefinitionAdapter(BindingContext);

			recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
			recyclerView.SetAdapter(definitionAdapter);

			#region Binding

			var set = this.CreateBindingSet<BaseFinalizeRosterEventFragment<TViewModel>, TViewModel>();

			set.Bind(dateLabel).For( x => x.Text).To(vm => vm.EventDateModel.Title);
			// OneWay because the bar only displays the view model's percentage and never writes
			// back.
			set.Bind(progressBar).For( x => x.Progress)
				.To(vm => vm.EventDateModel.Percentage)
				.OneWay();
			
			// The same button type value drives both the label and the visual style through two
			// converters; the right button mirrors this.
			set.Bind(leftButton).For( x => x.Text).To( vm => vm.LeftButtonType).WithConversion<WizardButtonTitleConverter>();
			set.Bind(leftButton).For( x => x.ButtonType).To( vm => vm.LeftButtonType).WithConversion<WizardButtonTypeConverter>();
			set.Bind(leftButton).For( x => x.BindClick()).To( vm => vm.LeftCommand);
			set.Bind(leftButton).For( x => x.IsEnabled).To( vm=> vm.LeftButtonEnabled);
			set.Bind(rightButton).For( x => x.Text).To( vm => vm.RightButtonType).WithConversion<WizardButtonTitleConverter>();
			set.Bind(rightButton).For( x => x.ButtonType).To( vm => vm.RightButtonType).WithConversion<WizardButtonTypeConverter>();
			set.Bind(rightButton).For( x => x.BindClick()).To( vm => vm.RightCommand);
			set.Bind(rightButton).For( x => x.IsEnabled).To( vm=> vm.RightButtonEnabled);		
			
			// Sections reach the list through the adapter rather than through the recycler view
			// itself.
			set.Bind(definitionAdapter).For(x => x.Sections).To(vm => vm.Sections);

			set.Apply();

			#endregion
			#endregion
		}
	}
}
