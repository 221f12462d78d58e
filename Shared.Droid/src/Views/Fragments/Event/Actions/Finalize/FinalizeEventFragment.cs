/*
 * Shows the finalize-event screen as a vertical list of detail sections above two wizard buttons,
 * all driven by a FinalizeEventViewModel through MvvmCross bindings. OnViewCreated finds the list
 * and both buttons in the inflated layout and attaches an adapter to the list. It then binds each
 * button's title, style, click command and enabled state to the view model's left or right
 * properties, and binds the adapter's sections to the view model. Pressing back runs the left
 * button's command.
 */
using Android.OS;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;

using AndroidX.RecyclerView.Widget;
using Zenriria.Core.ViewModels.Event.Actions.Finalize;
using Shared.Droid.Adapters.DefinitionAdapters.EventDetail;
using Shared.Droid.Converters.WizardButton;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;

namespace Shared.Droid.Views.Fragments.Event.Actions.Finalize;

/// <summary>
/// The fragment is hosted in the fragment_container view of the action-bar activity.
/// </summary>
[MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container")]
public class FinalizeEventFragment : BaseFragment<FinalizeEventViewModel>
{
    protected override int LayoutResource => Resource.Layout.fragment_finalize_event;

    public override void OnViewCreated(View view, Bundle savedInstanceState)
    {
        base.OnViewCreated(view, savedInstanceState);
        var recyclerView = view.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.MvxRecyclerView);

        var leftButton = view.FindViewById<StyledButton>(Resource.Id.LeftButton);
        var rightButton = view.FindViewById<StyledButton>(Resource.Id.RightButton);

        // The adapter gets the fragment's binding context, so its item views bind against the same
        // data context.
        var adapter = new EventDetailDefinitionAdapter((IMvxAndroidBindingContext)BindingContext);
        recyclerView.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
        recyclerView.SetAdapter(adapter);


        var set = this.CreateBindingSet<FinalizeEventFragment, FinalizeEventViewModel>();


        // Text and ButtonType both read LeftButtonType through different converters, so this one
        // view model value sets both the title and the style.
        set.Bind(leftButton).For(x => x.Text).To(vm => vm.LeftButtonType).WithConversion<WizardButtonTitleConverter>();
        set.Bind(leftButton).For(x => x.ButtonType).To(vm => vm.LeftButtonType).WithConversion<WizardButtonTypeConverter>();
        set.Bind(leftButton).For(x => x.BindClick()).To(vm => vm.LeftCommand);
        set.Bind(leftButton).For(x => x.IsEnabled).To(vm => vm.LeftButtonEnabled);

        set.Bind(rightButton).For(x => x.Text).To(vm => vm.RightButtonType).WithConversion<WizardButtonTitleConverter>();
        set.Bind(rightButton).For(x => x.ButtonType).To(vm => vm.RightButtonType).WithConversion<WizardButtonTypeConverter>();
        set.Bind(rightButton).For(x => x.BindClick()).To(vm => vm.RightCommand);
        set.Bind(rightButton).For(x => x.IsEnabled).To(vm => vm.RightButtonEnabled);


        set.Bind(adapter).For(x => x.Sections).To(vm => vm.Sections);


        // Apply comes after every Bind call, because the bindings declared on the set take effect
        // only here.
        set.Apply();
    }

    public override bool OnBackPressed()
    {
        // Back is always consumed by returning true, even when ViewModel or LeftCommand is null,
        // so the default back navigation never runs from this screen.
        ViewModel?.LeftCommand?.Execute();
        return true;
    }
}
