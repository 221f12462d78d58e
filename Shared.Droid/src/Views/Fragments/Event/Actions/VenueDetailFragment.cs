/*
 * Shows a venue's details: labels, a horizontal strip of photos with previous and next arrows, a
 * Google map of the venue, and an add or remove action button, all bound to VenuesDetailViewModel.
 * OnCreateView finds the MapView and asks for the map asynchronously, and the fragment's lifecycle
 * callbacks are passed on to that MapView. OnViewCreated looks up the other views and sets up the
 * bindings, including binding the view model's geocode to this fragment's Geocode property. Scroll
 * state changes in the photo strip reach the fragment through RecyclerScrollChanged and
 * IScrollStateChanged, which pause image loading while dragging and refresh the arrows when
 * scrolling stops.
 */
using System;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.Transitions;
using Zenriria.Core.ViewModels.Event;
using FFImageLoading;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Extensions;
using MvvmCross.Commands;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Shared.Droid.Converters;
using Shared.Droid.Converters.VenueDetail;
using Shared.Droid.Helpers;
using Shared.Droid.Views.Activities.ActivityViewModels;
using Shared.Droid.Views.Components;
using Shared.Models.Locations;

namespace Shared.Droid.Views.Fragments.Event.Actions
{
    /// <summary>
    /// Presented inside the fragment_container view of the activity shown for
    /// ManageEventActivityViewModel.
    /// </summary>
    [
        MvxFragmentPresentation(
            typeof(ManageEventActivityViewModel),
            "fragment_container",
            true)
    ]
    public class VenueDetailFragment : BaseFragment<VenuesDetailViewModel>, IOnMapReadyCallback, VenueDetailFragment.IScrollStateChanged
    {
        private TextView? _scoreLabel;
        private TextView? _scoreTextLabel;
        private TextView? _businessHoursLabel;
        private TextView? _descriptionLabel;
        private TextView? _nameLabel;
        private TextView? _adresLabel;
        private TextView? _nextButton;
        private TextView? _previousButton;
        private MvxRecyclerView? _imagesRecyclerView;
        private LinearLayoutManager? _layoutManager;
        private ConstraintLayout? _imageContainer;
        private StyledButton? _actionButton;
        private ImageLoadingView? _logoImage;
        /// <summary>
        /// Found in OnCreateView rather than OnViewCreated, because the map must be created with
        /// the saved state before the rest of the view setup runs.
        /// </summary>
        private MapView? _mapView;
        /// <summary>
        /// Stays null until OnMapReady runs, so any code that uses it must allow for the map not
        /// being ready yet.
        /// </summary>
        private GoogleMap? _googleMap;

        /// <summary>
        /// Set through the binding in OnViewCreated. If the map is not ready yet, the camera move
        /// is skipped, and OnMapReady later reads _geocode to place the marker. A value set after
        /// the map is ready only pans the camera: it adds no marker and keeps the current zoom.
        /// </summary>
        public VenueGeocode? Geocode
        {
            get => _geocode;
            set
            {
                _geocode = value;
                if (_geocode != null)
                {
                    _googleMap?.MoveCamera(CameraUpdateFactory.NewLatLng(
                        new LatLng(_geocode.Latitude, _geocode.Longitude)));
                }
            }
        }

        protected override int LayoutResource => Resource.Layout.view_location_detail;

        public override void OnCreate(Bundle? savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // The shared element move transition is only set on API 21 (Lollipop) and later.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.Lollipop)
            {
                SharedElementEnterTransition = TransitionInflater.From(Activity)
                                                                 .InflateTransition(Android.Resource.Transition.Move);
            }
        }

        public override View? OnCreateView(LayoutInflater inflater, ViewGroup? container, Bundle? savedInstanceState)
        {
            View? view = base.OnCreateView(inflater, container, savedInstanceState);
            _mapView = view!.FindViewById<MapView>(Resource.Id.mapView);
            // The MapView must get OnCreate with the saved state before GetMapAsync. The map then
            // arrives through this fragment's OnMapReady.
            _mapView.OnCreate(savedInstanceState);
            _mapView.GetMapAsync(this);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // MapView needs the host's lifecycle events passed on to it. Here that means resume,
            // pause, destroy and low memory.
            _mapView?.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();
            _mapView?.OnPause();
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();
            // Destroy is passed on from OnDestroyView, because the MapView belongs to the view
            // hierarchy that is being torn down.
            _mapView?.OnDestroy();
        }

        public override void OnLowMemory()
        {
            base.OnLowMemory();
            _mapView?.OnLowMemory();
        }

        public override void OnViewCreated(View? view, Bundle? savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            _imageContainer = view!.FindViewById<ConstraintLayout>(Resource.Id.ImageContainer);
            _imagesRecyclerView = view!.FindViewById<MvxRecyclerView>(Resource.Id.ImagesRecyclerView);
            // Lays the photos out left to right in a single row, not reversed.
            _layoutManager = new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false);
            _imagesRecyclerView.SetLayoutManager(_layoutManager);
            // The fragment itself is the listener, through its IScrollStateChanged implementation.
            _imagesRecyclerView.AddOnScrollListener(new RecyclerScrollChanged(this));
            // Reads the property once, so this single command instance handles every photo tap,
            // whichever photo is tapped.
            _imagesRecyclerView.ItemClick = ImageClickedCommand;
            _nextButton = view!.FindViewById<TextView>(Resource.Id.NextButton);
            _previousButton = view!.FindViewById<TextView>(Resource.Id.PreviousButton);
            _scoreLabel = view!.FindViewById<TextView>(Resource.Id.ScoreLabel);
            _scoreTextLabel = view!.FindViewById<TextView>(Resource.Id.ScoreTextLabel);
            _businessHoursLabel = view!.FindViewById<TextView>(Resource.Id.BusinessHoursLabel);
            _descriptionLabel = view!.FindViewById<TextView>(Resource.Id.DescriptionLabel);
            _nameLabel = view!.FindViewById<TextView>(Resource.Id.NameLabel);
            _adresLabel = view!.FindViewById<TextView>(Resource.Id.AdresLabel);
            _logoImage = view!.FindViewById<ImageLoadingView>(Resource.Id.LogoImage);
            _actionButton = view!.FindViewById<StyledButton>(Resource.Id.ActionButton);

            _previousButton.Click += PreviousButton_Click;
            _nextButton.Click += NextButton_Click;

            MvxFluentBindingDescriptionSet<VenueDetailFragment, VenuesDetailViewModel> set = this.CreateBindingSet<VenueDetailFragment, VenuesDetailViewModel>();
            set.Bind(_nameLabel).For(x => x.Text).To(vm => vm.NameLabel);
            set.Bind(_adresLabel).For(x => x.Text).To(vm => vm.AddressLabel);
            set.Bind(_logoImage).For(x => x.ImagePath).To(vm => vm.Image).WithConversion<VenueImageModelUrlConverter>();
            set.Bind(_businessHoursLabel).For(x => x.Text).To(vm => vm.OpeningHoursLabel).WithConversion<OpeningHoursTextValueConverter>();
            set.Bind(_descriptionLabel).For(x => x.Text).To(vm => vm.DescriptionLabel).WithConversion<DescriptionTextValueConverter>();
            // The item layout id is bound as a fixed string and not as a view model property.
            set.Bind(_imagesRecyclerView).For(x => x.ItemTemplateId).To(Resource.Layout.item_venuesdetail_image.ToString());
            set.Bind(_imagesRecyclerView).For(x => x.ItemsSource).To(vm => vm.EventVenueImageModel);
            // Binds this fragment's own Geocode, so map updates follow the view model's
            // VenueGeocode.
            set.Bind(this).For(x => x.Geocode).To(vm => vm.VenueGeocode);
            set.Bind(_actionButton).For(x => x.Text).To(vm => vm.AddLabel);
            set.Bind(_actionButton).For(x => x.ButtonType).To(vm => vm.ButtonType);
            set.Bind(_actionButton).For(x => x.BindClick()).To(vm => vm.AddOrRemoveLocationSelectedCommand);
            // No binding takes effect until Apply is called.
            set.Apply();
        }

        /// <summary>
        /// Each read of this property builds a new command. Its toggle state lives in
        /// _fullScreenParams and not in the command.
        /// </summary>
        public IMvxCommand ImageClickedCommand
        {
            get => new MvxCommand(() =>
            {
                // A null _fullScreenParams means the normal layout is showing, so this tap expands
                // the photo strip; otherwise _fullScreenParams holds the params captured on the
                // expanding tap and this tap restores them.
                if (_fullScreenParams == null)
                {
                    // The container's own LayoutParameters object is captured and changed in
                    // place. The collapsing tap later reuses this same object.
                    _fullScreenParams = _imageContainer!.LayoutParameters;
                    _fullScreenParams.Height = View!.MeasuredHeight;
                    _imageContainer.LayoutParameters = _fullScreenParams;
                    _imageContainer.RequestLayout();
                    ((MvxRecyclerAdapter)_imagesRecyclerView!.Adapter!).NotifyDataSetChanged();
                    _nameLabel!.Visibility = ViewStates.Gone;
                    _adresLabel!.Visibility = ViewStates.Gone;
                    _scoreLabel!.Visibility = ViewStates.Gone;
                    _scoreTextLabel!.Visibility = ViewStates.Gone;
                    _logoImage!.Visibility = ViewStates.Gone;
                    _businessHoursLabel!.Visibility = ViewStates.Gone;
                    _descriptionLabel!.Visibility = ViewStates.Gone;
                    _mapView!.Visibility = ViewStates.Gone;
                    _actionButton!.Visibility = ViewStates.Gone;
                    return;
                }

                // The collapsed height is a fixed 250 dp converted to pixels. It is not the height
                // captured before expanding, because that object was overwritten.
                _fullScreenParams.Height = (int)250.ConvertToPx(ComplexUnitType.Dip);
                _imageContainer!.LayoutParameters = _fullScreenParams;
                _imageContainer.RequestLayout();
                _nameLabel!.Visibility = ViewStates.Visible;
                _adresLabel!.Visibility = ViewStates.Visible;
                _scoreLabel!.Visibility = ViewStates.Visible;
                _scoreTextLabel!.Visibility = ViewStates.Visible;
                _logoImage!.Visibility = ViewStates.Visible;
                _businessHoursLabel!.Visibility = ViewStates.Visible;
                _descriptionLabel!.Visibility = ViewStates.Visible;
                _mapView!.Visibility = ViewStates.Visible;
                _actionButton!.Visibility = ViewStates.Visible;
                // Clearing _fullScreenParams makes the next tap expand again, so taps alternate
                // between full screen and normal view.
                _fullScreenParams = null;
            });
        }

        /// <summary>
        /// Called once the async map request from OnCreateView finishes. If no geocode has arrived
        /// by then, no marker is ever added.
        /// </summary>
        public void OnMapReady(GoogleMap googleMap)
        {
            _googleMap = googleMap;
            _googleMap.UiSettings.ZoomControlsEnabled = true;

            if (_geocode != null)
            {
                MarkerOptions marker = new MarkerOptions().SetPosition(new LatLng(_geocode.Latitude, _geocode.Longitude));
                _googleMap.AddMarker(marker);
                // Centres on the venue at zoom level 15, with no tilt and no bearing.
                _googleMap.MoveCamera(CameraUpdateFactory.NewCameraPosition(
                    new CameraPosition(new LatLng(_geocode.Latitude, _geocode.Longitude), 15, 0, 0)));
            }
        }

        /// <summary>
        /// Moves one photo forward from the first visible one. Example: with 5 photos and photo 2
        /// first visible, the target is 3, and since 3 &lt;= 4 it scrolls. With photo 4 first
        /// visible, the target is 5, which is past index 4, so nothing happens.
        /// </summary>
        private void NextButton_Click(object? sender, EventArgs e)
        {
            scroller = new Scroller(Context!);
            scroller.TargetPosition = _layoutManager!.FindFirstVisibleItemPosition() + 1;
            // Assumes the adapter and its ItemsSource are already set by the binding.
            if (scroller.TargetPosition <= _imagesRecyclerView!.Adapter!.ItemsSource!.Count() - 1)
            {
                _layoutManager.StartSmoothScroll(scroller);
            }
        }

        private void PreviousButton_Click(object? sender, EventArgs e)
        {
            // A new scroller is needed for each scroll, because a smooth scroller is not reused
            // once it has run.
            scroller = new Scroller(Context!);
            // When photo 0 is first visible, the target is -1 and the scroll is skipped.
            scroller.TargetPosition = _layoutManager!.FindFirstVisibleItemPosition() - 1;
            if (scroller.TargetPosition >= 0)
            {
                _layoutManager.StartSmoothScroll(scroller);
            }
        }

        /// <summary>
        /// Idle resumes image loading and refreshes the arrows. Dragging pauses image loading. Any
        /// other state, such as settling, changes nothing here.
        /// </summary>
        public void OnScrollStateChanged(int newState)
        {
            switch (newState)
            {
                case RecyclerView.ScrollStateIdle:
                    ImageService.Instance.SetPauseWork(false, false);
                    UpdateArrows();
                    break;
                case RecyclerView.ScrollStateDragging:
                    ImageService.Instance.SetPauseWork(true, false);
                    break;
            }
        }

        /// <summary>
        /// The arrows are only refreshed here, which runs when scrolling becomes idle, so their
        /// state before the first scroll comes from the layout.
        /// </summary>
        private void UpdateArrows()
        {
            int firstVisibleItemPosition = _layoutManager!.FindFirstVisibleItemPosition();
            // Also disables Previous when the first visible position is -1, as happens when no
            // photo is visible.
            if (firstVisibleItemPosition <= 0)
            {
                _previousButton!.Enabled = false;
            }
            else
            {
                _previousButton!.Enabled = true;
            }
            int lastVisibleItemPosition = _layoutManager!.FindLastVisibleItemPosition();
            // Next stays enabled while items exist and the last visible position is unknown (-1)
            // or not the final index. Example: with 5 photos and photo 4 last visible, the final
            // index is 4, so Next is disabled. A null ItemsSource also disables it.
            if (_imagesRecyclerView?.Adapter?.ItemsSource != null && (lastVisibleItemPosition <= -1 ||
                     lastVisibleItemPosition != _imagesRecyclerView?.Adapter?.ItemsSource.Count() - 1))
            {
                _nextButton!.Enabled = true;
                return;
            }

            _nextButton!.Enabled = false;
        }

        /// <summary>
        /// Runs the view model's close command and reports the back press as handled, even when
        /// there is no view model.
        /// </summary>
        public override bool OnBackPressed()
        {
            ViewModel?.CloseCommand?.Execute();
            return true;
        }

        /// <summary>
        /// Smooth scroller used by the arrow buttons.
        /// </summary>
        public class Scroller : LinearSmoothScroller
        {
            public Scroller(Context context) : base(context)
            {
            }

            /// <summary>
            /// Lines up the target photo's start with the start of the strip, so each arrow press
            /// leaves one photo aligned on the left edge.
            /// </summary>
            protected override int HorizontalSnapPreference => SnapToStart;
        }

        /// <summary>
        /// Holds only the most recent arrow scroller and is replaced on every click.
        /// </summary>
        private VenueDetailFragment.Scroller? scroller;

        /// <summary>
        /// Passes on only the new scroll state and drops the RecyclerView argument, so the fragment
        /// needs no RecyclerView listener type of its own.
        /// </summary>
        public class RecyclerScrollChanged : RecyclerView.OnScrollListener
        {
            private readonly IScrollStateChanged _listener;

            public RecyclerScrollChanged(IScrollStateChanged listener)
            {
                _listener = listener;
            }

            public override void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
                _listener?.OnScrollStateChanged(newState);
            }
        }

        public interface IScrollStateChanged
        {
            void OnScrollStateChanged(int newState);
        }

        private ViewGroup.LayoutParams? _fullScreenParams;
        /// <summary>
        /// Backing field for Geocode, also read by OnMapReady when the map becomes ready.
        /// </summary>
        private VenueGeocode? _geocode;
    }
}
