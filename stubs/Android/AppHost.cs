// Stand-in for the Android system side that starts an app: it creates the Application, launches
// activities, creates services and restarts the app process (used by the device runner).
using System;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Runtime;

namespace AndroidStub
{
    public static class AppHost
    {
        private static object Create(Type type)
        {
            var plain = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            if (plain != null)
            {
                return plain.Invoke(null);
            }

            var java = type.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            if (java != null)
            {
                return java.Invoke(new object[] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer });
            }

            throw new MissingMethodException(type.FullName + " has neither a () nor an (IntPtr, JniHandleOwnership) constructor");
        }

        /// <summary>
        /// Creates the app's Application (or a plain one), makes it Application.Context and calls
        /// OnCreate on the main thread.
        /// </summary>
        public static Application StartApplication(Type applicationType)
        {
            var app = (Application)Create(applicationType ?? typeof(Application));
            app.Attach(app);
            Device.Application = app;
            app.OnCreate();
            return app;
        }

        /// <summary>
        /// Starts an activity as the launcher does (a new task).
        /// </summary>
        public static void Launch(Type activityType)
        {
            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            intent.SetClass(Device.Application ?? Device.FallbackApplication, activityType);
            intent.AddFlags(ActivityFlags.NewTask);
            if (Device.Activities.Any(a => !a.IsFinishing))
            {
                ActivityTask.BringToFront();
                return;
            }

            ActivityTask.Start(intent, null, -1, null);
        }

        /// <summary>
        /// Creates a service with the Application as its context and calls OnCreate.
        /// </summary>
        public static Service CreateService(Type serviceType)
        {
            var service = (Service)Create(serviceType);
            service.Attach(Device.Application ?? Device.FallbackApplication);
            service.OnCreate();
            return service;
        }

        /// <summary>
        /// Closes the app as the system does when its process ends: every activity is destroyed,
        /// dialogs, snackbars and the process's pending work go away; storage, content providers and
        /// notifications stay.
        /// </summary>
        public static void Stop()
        {
            ActivityTask.DestroyAll();
            Device.MainLoop.RunPending();
            Device.Application?.OnTerminate();
            Device.RaiseProcessRestarting();
            Device.MainLoop.Reset();
            Device.Application = null;
            Device.InBackground = false;
            FocusTracker.Focus(null);
        }
    }
}
