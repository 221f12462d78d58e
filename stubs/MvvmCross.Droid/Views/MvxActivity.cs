// Stands in for MvvmCross.Platforms.Android.Views activities (MvxActivity, MvxAppCompatActivity, MvxSplashScreenActivity) and the current-top-activity service.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Core;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Platforms.Android
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }

    /// <summary>
    /// Unlike the MvvmCross interface, this stub has no ExecutableNamespace member; it offers only
    /// the executable assembly and the application context.
    /// </summary>
    public interface IMvxAndroidGlobals
    {
        System.Reflection.Assembly ExecutableAssembly { get; }
        Context ApplicationContext { get; }
    }

    /// <summary>
    /// Tracks the app's live activities (the Mvx ones report their lifecycle here). The top one
    /// is the most recently created or resumed activity that is not finishing.
    /// </summary>
    public class MvxAndroidCurrentTopActivity : IMvxAndroidCurrentTopActivity
    {
        private static readonly List<Activity> _activities = new List<Activity>();

        public static MvxAndroidCurrentTopActivity Instance { get; } = new MvxAndroidCurrentTopActivity();

        public Activity Activity
        {
            get
            {
                lock (_activities)
                {
                    return _activities.LastOrDefault(a => !a.IsFinishing) ?? _activities.LastOrDefault();
                }
            }
        }

        /// <summary>
        /// The live activities, oldest first.
        /// </summary>
        public static IReadOnlyList<Activity> Activities
        {
            get
            {
                lock (_activities)
                {
                    return _activities.ToList();
                }
            }
        }

        public static void OnCreated(Activity activity) => MoveToTop(activity);

        public static void OnResumed(Activity activity) => MoveToTop(activity);

        public static void OnDestroyed(Activity activity)
        {
            lock (_activities)
            {
                _activities.Remove(activity);
            }
        }

        private static void MoveToTop(Activity activity)
        {
            lock (_activities)
            {
                _activities.Remove(activity);
                _activities.Add(activity);
            }
        }
    }

    public class MvxAndroidGlobals : IMvxAndroidGlobals
    {
        public MvxAndroidGlobals(Context applicationContext, System.Reflection.Assembly executableAssembly)
        {
            ApplicationContext = applicationContext;
            ExecutableAssembly = executableAssembly;
        }
        public System.Reflection.Assembly ExecutableAssembly { get; }
        public Context ApplicationContext { get; }
    }
}

namespace MvvmCross.Platforms.Android.Views
{
    /// <summary>
    /// An activity or fragment showing a view model through a binding context.
    /// </summary>
    public interface IMvxAndroidView : IMvxView, IMvxBindingContextOwner
    {
    }

    /// <summary>
    /// Layout inflater of a context, looked up when first needed.
    /// </summary>
    public class MvxContextLayoutInflaterHolder : IMvxLayoutInflaterHolder
    {
        private readonly Func<Context> _context;

        public MvxContextLayoutInflaterHolder(Func<Context> context)
        {
            _context = context;
        }

        public LayoutInflater LayoutInflater => LayoutInflater.From(_context());
    }

    /// <summary>
    /// Activity bound to a view model: the view model comes from the presenter (through the
    /// intent) or, for an activity started directly, is loaded for the activity's view model type.
    /// SetContentView(layout) inflates with bindings. Lifecycle calls are passed to the view model.
    /// </summary>
    public abstract class MvxActivity : AppCompatActivity, IMvxAndroidView
    {
        protected MvxActivity()
        {
            BindingContext = new MvxAndroidBindingContext(this, new MvxContextLayoutInflaterHolder(() => this));
        }

        protected MvxActivity(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            BindingContext = new MvxAndroidBindingContext(this, new MvxContextLayoutInflaterHolder(() => this));
        }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get => BindingContext.DataContext;
            set => BindingContext.DataContext = value;
        }

        public IMvxViewModel ViewModel
        {
            get => DataContext as IMvxViewModel;
            set
            {
                DataContext = value;
                OnViewModelSet();
            }
        }

        protected virtual void OnViewModelSet()
        {
        }

        public override void SetContentView(int layoutResId)
        {
            var view = this.BindingInflate(layoutResId, null, false);
            SetContentView(view);
        }

        protected override void OnCreate(Bundle bundle)
        {
            MvxAndroidSetupSingleton.EnsureSingletonAvailable(ApplicationContext).EnsureInitialized();
            MvvmCross.Platforms.Android.MvxAndroidCurrentTopActivity.OnCreated(this);
            base.OnCreate(bundle);
            if (ViewModel == null)
            {
                ViewModel = MvxAndroidViewPresenter.LoadViewModelFor(this, Intent);
            }

            ViewModel?.ViewCreated();
        }

        protected override void OnStart()
        {
            base.OnStart();
            ViewModel?.ViewAppearing();
            if (Mvx.IoCProvider.TryResolve<IMvxAndroidViewPresenter>(out var presenter))
            {
                presenter.OnActivityStarted(this);
            }
        }

        protected override void OnResume()
        {
            base.OnResume();
            MvvmCross.Platforms.Android.MvxAndroidCurrentTopActivity.OnResumed(this);
            ViewModel?.ViewAppeared();
        }

        protected override void OnPause()
        {
            ViewModel?.ViewDisappearing();
            base.OnPause();
        }

        protected override void OnStop()
        {
            ViewModel?.ViewDisappeared();
            base.OnStop();
        }

        protected override void OnDestroy()
        {
            MvvmCross.Platforms.Android.MvxAndroidCurrentTopActivity.OnDestroyed(this);
            ViewModel?.ViewDestroy(IsFinishing);
            BindingContext?.ClearAllBindings();
            base.OnDestroy();
        }
    }

    public abstract class MvxActivity<TViewModel> : MvxActivity, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        protected MvxActivity()
        {
        }

        protected MvxActivity(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    public abstract class MvxAppCompatActivity : MvxActivity
    {
        protected MvxAppCompatActivity()
        {
        }

        protected MvxAppCompatActivity(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public abstract class MvxAppCompatActivity<TViewModel> : MvxAppCompatActivity, IMvxView<TViewModel> where TViewModel : class, IMvxViewModel
    {
        protected MvxAppCompatActivity()
        {
        }

        protected MvxAppCompatActivity(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public new TViewModel ViewModel
        {
            get => (TViewModel)base.ViewModel;
            set => base.ViewModel = value;
        }
    }

    /// <summary>
    /// Launcher activity: runs the setup, shows the optional layout, starts IMvxAppStart (the
    /// app's first navigation) and finishes itself once that start is done.
    /// </summary>
    public abstract class MvxSplashScreenActivity : MvxActivity
    {
        private readonly int _resourceId;

        protected MvxSplashScreenActivity(int resourceId = 0)
        {
            _resourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_resourceId != 0)
            {
                SetContentView(_resourceId);
            }

            RunAppStart(bundle);
        }

        protected virtual async void RunAppStart(Bundle bundle)
        {
            try
            {
                if (Mvx.IoCProvider.TryResolve<IMvxAppStart>(out var start))
                {
                    await start.StartAsync(GetAppStartHint(bundle));
                }
            }
            catch (Exception e)
            {
                MvvmCross.Base.MvxExceptionLog.Write(e);
            }

            Finish();
        }

        protected virtual object GetAppStartHint(object hint = null) => hint;
    }

    public abstract class MvxSplashScreenActivity<TMvxAndroidSetup, TApplication> : MvxSplashScreenActivity
        where TMvxAndroidSetup : MvxAndroidSetup<TApplication>, new()
        where TApplication : class, IMvxApplication, new()
    {
        protected MvxSplashScreenActivity(int resourceId = 0) : base(resourceId)
        {
            MvxAndroidSetupSingleton.RegisterSetupType<TMvxAndroidSetup>();
        }
    }

    public abstract class MvxSplashScreenAppCompatActivity : MvxSplashScreenActivity
    {
        protected MvxSplashScreenAppCompatActivity(int resourceId = 0) : base(resourceId)
        {
        }
    }

    public abstract class MvxSplashScreenAppCompatActivity<TMvxAndroidSetup, TApplication> : MvxSplashScreenActivity<TMvxAndroidSetup, TApplication>
        where TMvxAndroidSetup : MvxAndroidSetup<TApplication>, new()
        where TApplication : class, IMvxApplication, new()
    {
        protected MvxSplashScreenAppCompatActivity(int resourceId = 0) : base(resourceId)
        {
        }
    }
}
