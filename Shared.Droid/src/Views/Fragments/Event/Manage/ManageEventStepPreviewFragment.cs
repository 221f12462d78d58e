/*
 * Shows the event preview step. A large cover image, a list of selectable covers, a mask overlay,
 * and title and organizer labels are all bound to a view model derived from
 * ManageEventStepPreviewViewModel. The concrete fragment only names its view model and its
 * presentation. The generic abstract base does all view lookup, adapter setup and binding, so
 * other preview view models can reuse the same screen.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Plugin.Visibility;

using Shared.Droid.Adapters.RecyclerAdapters;
using Shared.Droid.Views.Activities.ActivityViewModels;

using Zenriria.Core.ViewModels.Event.Manage;
using Shared.Droid.Views.Components;
using Shared.Droid.Views.Decorations;
using Shared.Models.Event.Cover;

namespace Shared.Droid.Views.Fragments.Event.Manage
{
    /// <summary>
    /// Presented inside the manage-event activity's fragment_container and recorded on the back
    /// stack, so Back returns to the previous step.
    /// </summary>
    [MvxFragmentPresentation(
        typeof(ManageEventActivityViewModel),
        "fragment_container",
        AddToBackStack = true
    )]
    public class ManageEventStepPreviewFragment : AbstractManageEventStepPreviewFragment<ManageEventStepPreviewViewModel>
    {
        public ManageEventStepPreviewFragment()
        {

        }
    }

    /// <summary>
    /// Generic over the view model so subclasses of ManageEventStepPreviewViewModel get the same
    /// layout and bindings without repeating them.
    /// </summary>
    public abstract class AbstractManageEventStepPreviewFragment<TViewModel> : BaseManageEventStepFragment<TViewModel>
        where TViewModel : ManageEventStepPreviewViewModel
    {
        /// <summary>
        /// Assigned only in OnViewCreated, so it stays null until the view has been created.
        /// </summary>
        private MvxRecyclerView recycler;

        protected override int LayoutResource => Resource.Layout.fragment_eventstep_preview;

        public override void OnViewCreated(View view, Android.OS.Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            recycler = view.FindViewById<MvxRecyclerView>(Resource.Id.mvx_recycler);

            DtpImageView previewImage = view.FindViewById<DtpImageView>(Resource.Id.PreviewImage);

            View maskView = view.FindViewById<View>(Resource.Id.MaskView);

            TextView titleTextView = view.FindViewById<TextView>(Resource.Id.TitleTextView);
            TextView organizerTextView = view.FindViewById<TextView>(Resource.Id.OrganizerTextView);

            recycler.AddItemDecoration(new MarginItemDecoration
            {
                Left = 10,
                Right = 10
            });

            // The hard cast throws InvalidCastException if the fragment's BindingContext is not an
            // IMvxAndroidBindingContext. The adapter uses this context for its item bindings.
            CoverRecyclerAdapter adapter = new CoverRecyclerAdapter((IMvxAndroidBindingContext)BindingContext);

            recycler.Adapter = adapter;

            // Picking a cover runs CoverSelectedCommand. The image path follows the chain
            // SelectedCover.Preview.Medium, so it refreshes when the selected cover changes.
            // MvxVisibilityValueConverter turns Mask into an Android visibility. None of the
            // bindings take effect until Apply runs.
            this.CreateBindingSet<AbstractManageEventStepPreviewFragment<TViewModel>, TViewModel>()
                .Bind(previewImage)
                    .For(prop => prop.ImagePath)
                    .To(vm => vm.SelectedCover.Preview.Medium)
                .Bind(adapter)
                    .For(prop => prop.ItemsSource)
                    .To(vm => vm.EventSelectCoverModels)
                .Bind(adapter)
                    .For(prop => prop.ItemClick)
                    .To(vm => vm.CoverSelectedCommand)
                .Bind(maskView)
                    .For(prop => prop.Visibility)
                    .To(vm => vm.Mask)
                    .WithConversion<MvxVisibilityValueConverter>()
                .Bind(titleTextView)
                    .For(prop => prop.Text)
                    .To(vm => vm.TitleLabel)
                .Bind(organizerTextView)
                    .For(prop => prop.Text)
                    .To(vm => vm.OrganizeByLabel)
                .Apply();
        }
    }
}
