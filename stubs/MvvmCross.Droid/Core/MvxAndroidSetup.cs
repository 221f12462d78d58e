// Stands in for MvvmCross.Platforms.Android.Core: the Android setup, its singleton, and MvxAndroidApplication.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using MvvmCross.Binding.Bindings.Target.Construction;
using MvvmCross.Converters;
using MvvmCross.Core;
using MvvmCross.IoC;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters;
using MvvmCross.Presenters;
using MvvmCross.UI;
using MvvmCross.ViewModels;

namespace MvvmCross.Platforms.Android.Core
{
    /// <summary>
    /// Android start-up: registers the top-activity tracker, native visibility and colour,
    /// the Android target bindings (before the app's FillTargetFactories), the presenter, and
    /// scans the view assemblies for activities and fragments.
    /// </summary>
    public abstract class MvxAndroidSetup : MvxSetup
    {
        private Context _applicationContext;

        public Context ApplicationContext => _applicationContext ?? global::Android.App.Application.Context;

        public virtual void PlatformInitialize(Context applicationContext)
        {
            _applicationContext = applicationContext;
        }

        protected override void InitializePlatformServices()
        {
            IoCProvider.RegisterSingleton<IMvxAndroidCurrentTopActivity>(MvxAndroidCurrentTopActivity.Instance);
            IoCProvider.RegisterSingleton<IMvxAndroidGlobals>(new MvxAndroidGlobals(ApplicationContext, GetType().Assembly));
            IoCProvider.RegisterSingleton<IMvxNativeVisibility>(new MvxAndroidNativeVisibility());
            IoCProvider.RegisterSingleton<IMvxNativeColor>(new MvxAndroidNativeColor());
            var presenter = CreateViewPresenter();
            IoCProvider.RegisterSingleton<IMvxAndroidViewPresenter>(presenter);
            IoCProvider.RegisterSingleton<IMvxViewPresenter>(presenter);
        }

        protected virtual IMvxAndroidViewPresenter CreateViewPresenter()
        {
            return new MvxAndroidViewPresenter(AndroidViewAssemblies);
        }

        protected override void FillTargetFactories(IMvxTargetBindingFactoryRegistry registry)
        {
            MvxAndroidBindingBuilder.FillTargetFactories(registry);
        }

        /// <summary>
        /// The setup's assembly, the assemblies it references, and every loaded assembly that
        /// uses MvvmCross.Droid (where the activities and fragments live).
        /// </summary>
        public virtual IEnumerable<Assembly> AndroidViewAssemblies
        {
            get
            {
                var own = GetType().Assembly;
                foreach (var name in own.GetReferencedAssemblies())
                {
                    try
                    {
                        Assembly.Load(name);
                    }
                    catch (Exception)
                    {
                    }
                }

                var droid = typeof(MvxAndroidSetup).Assembly.GetName().Name;
                return new[] { own }.Concat(AppDomain.CurrentDomain.GetAssemblies()
                        .Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == droid)))
                    .Distinct()
                    .ToList();
            }
        }

        public override IEnumerable<Assembly> GetViewAssemblies() => AndroidViewAssemblies;
    }

    public abstract class MvxAndroidSetup<TApplication> : MvxAndroidSetup where TApplication : class, IMvxApplication
    {
        protected override IMvxApplication CreateApp()
        {
            return Mvx.IoCProvider.IoCConstruct<TApplication>();
        }
    }

    public class MvxAndroidNativeVisibility : IMvxNativeVisibility
    {
        public object ToNative(MvxVisibility visibility)
        {
            return visibility == MvxVisibility.Visible ? ViewStates.Visible : visibility == MvxVisibility.Hidden ? ViewStates.Invisible : ViewStates.Gone;
        }
    }

    public class MvxAndroidNativeColor : IMvxNativeColor
    {
        public object ToNative(MvxColor color)
        {
            return new Color(color.R, color.G, color.B, color.A);
        }
    }

    /// <summary>
    /// The one setup of the process: the registered setup type, else the only concrete
    /// MvxAndroidSetup class among the loaded assemblies.
    /// </summary>
    public class MvxAndroidSetupSingleton
    {
        private static readonly object _lock = new object();
        private static MvxAndroidSetupSingleton _instance;
        private static Type _setupType;
        private readonly MvxAndroidSetup _setup;

        /// <summary>
        /// When the device ends the app's process, the setup and everything registered go with it.
        /// </summary>
        static MvxAndroidSetupSingleton()
        {
            // This reset on ProcessRestarting exists only in this stub. Clearing _instance and
            // Mvx.IoCProvider makes the next EnsureSingletonAvailable build and initialize a fresh
            // setup, as a new process would on a device.
            AndroidStub.Device.ProcessRestarting += (sender, args) =>
            {
                lock (_lock)
                {
                    _instance = null;
                    Mvx.IoCProvider = null;
                }
            };
        }

        private MvxAndroidSetupSingleton(MvxAndroidSetup setup)
        {
            _setup = setup;
        }

        public MvxAndroidSetup Setup => _setup;

        public static void RegisterSetupType<TMvxSetup>() where TMvxSetup : MvxAndroidSetup, new()
        {
            _setupType ??= typeof(TMvxSetup);
        }

        public static void RegisterSetup(MvxAndroidSetup setup, Context applicationContext)
        {
            lock (_lock)
            {
                setup.PlatformInitialize(applicationContext);
                _instance ??= new MvxAndroidSetupSingleton(setup);
            }
        }

        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (_lock)
            {
                if (_instance != null)
                {
                    return _instance;
                }

                var type = _setupType ?? FindSetupType();
                var setup = (MvxAndroidSetup)Activator.CreateInstance(type);
                setup.PlatformInitialize(applicationContext);
                _instance = new MvxAndroidSetupSingleton(setup);
                return _instance;
            }
        }

        public void EnsureInitialized()
        {
            lock (_lock)
            {
                _setup.Initialize();
            }
        }

        private static Type FindSetupType()
        {
            var candidates = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a =>
                {
                    try
                    {
                        return a.GetTypes();
                    }
                    catch (ReflectionTypeLoadException e)
                    {
                        return e.Types.Where(t => t != null).ToArray();
                    }
                })
                .Where(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract && !t.ContainsGenericParameters && t.GetConstructor(Type.EmptyTypes) != null)
                .ToList();
            if (candidates.Count != 1)
            {
                throw new InvalidOperationException($"Found {candidates.Count} setup classes; register one with MvxAndroidSetupSingleton.RegisterSetupType<T>() or derive the Application from MvxAndroidApplication<TSetup, TApp>");
            }

            return candidates[0];
        }
    }

    /// <summary>
    /// Application that runs the MvvmCross setup in OnCreate.
    /// </summary>
    public abstract class MvxAndroidApplication : global::Android.App.Application
    {
        protected MvxAndroidApplication()
        {
        }

        protected MvxAndroidApplication(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            base.OnCreate();
            var setup = CreateSetup();
            if (setup != null)
            {
                MvxAndroidSetupSingleton.RegisterSetup(setup, this);
            }

            MvxAndroidSetupSingleton.EnsureSingletonAvailable(this).EnsureInitialized();
        }

        protected virtual MvxAndroidSetup CreateSetup() => null;
    }

    public abstract class MvxAndroidApplication<TMvxAndroidSetup, TApplication> : MvxAndroidApplication
        where TMvxAndroidSetup : MvxAndroidSetup<TApplication>, new()
        where TApplication : class, IMvxApplication, new()
    {
        protected MvxAndroidApplication()
        {
        }

        protected MvxAndroidApplication(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        protected override MvxAndroidSetup CreateSetup() => new TMvxAndroidSetup();
    }
}

namespace MvvmCross.DroidX
{
    /// <summary>
    /// AndroidX setup name used by apps; the same as MvxAndroidSetup&lt;TApplication&gt;.
    /// </summary>
    public abstract class MvxAppCompatSetup<TApplication> : MvvmCross.Platforms.Android.Core.MvxAndroidSetup<TApplication>
        where TApplication : class, IMvxApplication
    {
    }

    public class MvxAppCompatViewPresenter : MvxAndroidViewPresenter
    {
        public MvxAppCompatViewPresenter()
        {
        }

        public MvxAppCompatViewPresenter(IEnumerable<Assembly> androidViewAssemblies) : base(androidViewAssemblies)
        {
        }
    }
}
