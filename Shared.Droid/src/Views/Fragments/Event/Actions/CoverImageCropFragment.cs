/*
 * Hosts an image-cropping screen inside the action-bar activity; view setup runs only the base
 * behavior, and on destroy the fragment releases its bitmap field and requests a garbage
 * collection.
 */
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.ViewModels;
using Shared.Droid.Views.Activities.ActivityViewModels;
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Dialog;
using MvvmCross.Binding.BindingContext;
using Android.Graphics;
using Zenriria.Core.ViewModels.Event.Actions;
using FFImageLoading;

namespace Shared.Droid.Views.Fragments.Event.Actions
{
    [MvxFragmentPresentation(typeof(ActionBarActivityViewModel), "fragment_container", true)]
    public class CoverImageCropFragment : BaseFragment<CoverImageCropViewModel>
    {
        protected override int LayoutResource => Resource.Layout.fragment_imagecropper;
        private Bitmap _bitmap;

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The null-conditional call skips Dispose when no bitmap is held, and otherwise frees
            // the Android bitmap behind the managed wrapper.
            _bitmap?.Dispose();
            // Forces a full collection right after teardown, so memory held by image objects is
            // reclaimed at once.
            System.GC.Collect();
        }
    }
}
