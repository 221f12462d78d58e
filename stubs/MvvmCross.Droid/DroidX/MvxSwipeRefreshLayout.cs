// Stands in for MvvmCross.DroidX (MvxSwipeRefreshLayout) and the MvvmCross.DroidX.Material namespace.
using System;
using System.Windows.Input;
using Android.Content;
using Android.Runtime;
using Android.Util;
using AndroidX.SwipeRefreshLayout.Widget;

namespace MvvmCross.DroidX
{
    /// <summary>
    /// Pull-to-refresh layout whose refresh gesture runs RefreshCommand.
    /// </summary>
    [Register("mvvmcross.droidx.MvxSwipeRefreshLayout")]
    public class MvxSwipeRefreshLayout : SwipeRefreshLayout
    {
        public MvxSwipeRefreshLayout(Context context) : this(context, null)
        {
        }

        public MvxSwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Refresh += OnRefresh;
        }

        protected MvxSwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ICommand RefreshCommand { get; set; }

        private void OnRefresh(object sender, EventArgs e)
        {
            if (RefreshCommand != null && RefreshCommand.CanExecute(null))
            {
                RefreshCommand.Execute(null);
            }
        }
    }
}

namespace MvvmCross.DroidX.Material
{
    /// <summary>
    /// Marks the Material binding namespace that layouts and code import.
    /// </summary>
    public static class MvxMaterialBindingNames
    {
    }
}
