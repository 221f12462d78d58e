using Android.OS;
using Android.Views;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.ViewModels;

namespace Shared.Droid.Views
{
    /// <summary>
    /// Base of every activity: shows its layout, takes the layout's toolbar as action bar when it
    /// has one, and lets the visible fragment handle back first through BackPressedListener.
    /// </summary>
    public abstract class BaseActivity : MvxAppCompatActivity
    {
        /// <summary>
        /// A fragment that answers true has handled the back press itself.
        /// </summary>
        public interface IOnBackPressedListener
        {
            bool OnBackPressed();
        }

        public IOnBackPressedListener BackPressedListener { get; set; }

        protected abstract int LayoutResource { get; }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(LayoutResource);

            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.tb_toolbar);
            if (toolbar != null)
                SetSupportActionBar(toolbar);
        }

        /// <summary>
        /// The toolbar's up arrow acts as back.
        /// </summary>
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return true;
            }

            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Hands the person's answer on to the phone services waiting for it.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Android.Core.Services.PermissionsService.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }

    /// <summary>
    /// An activity shown for the view model TViewModel.
    /// </summary>
    public abstract class BaseActivity<TViewModel> : BaseActivity where TViewModel : class, IMvxViewModel
    {
        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }
}
