/*
 * Wires the general step's layout to a ManageEventStepGeneralViewModel. OnViewCreated finds the
 * fields, sets up the event type list with a PlusOptionsDefinitionAdapter, and binds the hints,
 * texts and items in one binding set. The two overrides let the base step fragment find the field
 * for a named error and clear the errors shown. Only the title container takes part in both.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.TextField;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Shared.Droid.Adapters.DefinitionAdapters;
using Shared.Droid.Views.Components;
using Zenriria.Core.ViewModels.Event.Manage;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    /// <summary>
    /// The title, description and event type step; a title fault shows on the title field.
    /// </summary>
    public abstract class AbstractManageEventStepGeneralFragment<TViewModel> : BaseManageEventStepFragment<TViewModel> where TViewModel : ManageEventStepGeneralViewModel
    {
        /// <summary>
        /// Kept as fields because GetField and ResetFields use them after OnViewCreated.
        /// </summary>
        TextInputLayout _titleContainer;
        TextInputLayout _descriptionContainer;

        protected override int LayoutResource => Resource.Layout.fragment_eventstep_general;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            _titleContainer = view.FindViewById<TextInputLayout>(Resource.Id.TitleContainer);
            _descriptionContainer = view.FindViewById<TextInputLayout>(Resource.Id.DescriptionContainer);
            var titleField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.TitleTextField);
            var descriptionField = view.FindViewById<ClearableTextInputEditText>(Resource.Id.DescriptionTextField);
            var eventTypeLabel = view.FindViewById<TextView>(Resource.Id.EventTypeLabel);
            var eventTypesView = view.FindViewById<MvxRecyclerView>(Resource.Id.EventTypesView);
            // Shares the fragment's binding context, cast to the Android type that the adapter
            // takes.
            var eventTypesAdapter = new PlusOptionsDefinitionAdapter((IMvxAndroidBindingContext)BindingContext);
            eventTypesView.SetLayoutManager(new LinearLayoutManager(Context));
            eventTypesView.Adapter = eventTypesAdapter;

            var set = this.CreateBindingSet<AbstractManageEventStepGeneralFragment<TViewModel>, TViewModel>();
            set.Bind(_titleContainer).For(x => x.Hint).To(vm => vm.TitleLabel);
            set.Bind(titleField).For(x => x.Text).To(vm => vm.Title);
            set.Bind(_descriptionContainer).For(x => x.Hint).To(vm => vm.DescriptionLabel);
            set.Bind(descriptionField).For(x => x.Text).To(vm => vm.Description);
            set.Bind(eventTypeLabel).For(x => x.Text).To(vm => vm.EventTypeLabel);
            // Bound to the adapter's EventTypePlusItems, so items the view model supplies reach
            // the list.
            set.Bind(eventTypesAdapter).For(x => x.EventTypePlusItems).To(vm => vm.EventTypePlusItems);
            set.Apply();
        }

        /// <summary>
        /// Only "title" maps to a field; any other name, including a description, gives null.
        /// </summary>
        protected override TextInputLayout GetField(string name) => name == "title" ? _titleContainer : null;

        protected override void ResetFields()
        {
            base.ResetFields();
            // Relies on OnViewCreated having run, since before that _titleContainer is null.
            _titleContainer.Error = null;
        }
    }
}
