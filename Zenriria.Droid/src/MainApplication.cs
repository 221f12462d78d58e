using System;
using Android.App;
using Android.Runtime;
using MvvmCross.Platforms.Android.Core;
using Zenriria.Core;

namespace Zenriria.Droid
{
    /// <summary>
    /// The app's process: runs the MvvmCross setup before the first activity is created.
    /// </summary>
    [Application]
    public class MainApplication : MvxAndroidApplication<Setup, App>
    {
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
