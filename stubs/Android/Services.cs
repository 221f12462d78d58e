// Stand-in for the Android-side libraries: Play services ads (load nothing) and maps, the
// User Messaging Platform (consent not required, no form), Firebase messaging, Play in-app
// review, Xamarin.Essentials' Android side, FFImageLoading, Spanny, AppCenter and Flexbox.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Gms.Ads
{
    public class AdSize : Java.Lang.Object
    {
        public AdSize(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public class AdError : Java.Lang.Object
    {
        public AdError(int code, string message, string domain)
        {
            Code = code;
            Message = message;
            Domain = domain;
        }

        public int Code { get; }

        public string Message { get; }

        public string Domain { get; }

        public override string ToString() => Code + ": " + Message;
    }

    public class LoadAdError : AdError
    {
        public LoadAdError(int code, string message, string domain) : base(code, message, domain)
        {
        }
    }

    public abstract class AdListener : Java.Lang.Object
    {
        public virtual void OnAdFailedToLoad(LoadAdError p0)
        {
        }
    }

    public class AdRequest : Java.Lang.Object
    {
        public const int ErrorCodeNoFill = 3;

        public class Builder : Java.Lang.Object
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    /// <summary>
    /// An ad view: every load fails with "no fill" (ads load nothing on this device).
    /// </summary>
    public class BaseAdView : ViewGroup
    {
        public BaseAdView(Context context) : base(context)
        {
        }

        public BaseAdView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AdListener AdListener { get; set; }

        public string AdUnitId { get; set; }

        public AdSize AdSize { get; set; }

        public void LoadAd(AdRequest request)
        {
            AndroidStub.Device.MainLoop.Post(() => AdListener?.OnAdFailedToLoad(new LoadAdError(AdRequest.ErrorCodeNoFill, "No fill.", "com.google.android.gms.ads")));
        }
    }

    public class RequestConfiguration : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public RequestConfiguration Build() => new RequestConfiguration();
        }
    }

    public static class MobileAds
    {
        public static bool Initialized { get; private set; }

        public static void Initialize(Context context, Initialization.IOnInitializationCompleteListener listener)
        {
            Initialized = true;
            AndroidStub.Device.MainLoop.Post(() => listener?.OnInitializationComplete(new Initialization.InitializationStatus()));
        }
    }
}

namespace Android.Gms.Ads.Initialization
{
    public interface IInitializationStatus : IJavaObject
    {
    }

    public class InitializationStatus : Java.Lang.Object, IInitializationStatus
    {
    }

    public interface IOnInitializationCompleteListener : IJavaObject
    {
        void OnInitializationComplete(IInitializationStatus p0);
    }
}

namespace Android.Gms.Ads.AdManager
{
    public class AdManagerAdRequest : AdRequest
    {
        public new class Builder : Java.Lang.Object
        {
            /// <summary>
            /// The targeting key and value are dropped. The built request carries nothing.
            /// </summary>
            public Builder AddCustomTargeting(string key, string value) => this;

            public AdManagerAdRequest Build() => new AdManagerAdRequest();
        }
    }

    public class AdManagerAdView : BaseAdView
    {
        public AdManagerAdView(Context context) : base(context)
        {
        }

        public AdManagerAdView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public AdSize[] AdSizes { get; private set; }

        public void SetAdSizes(params AdSize[] adSizes) => AdSizes = adSizes;

        public void LoadAd(AdManagerAdRequest request) => base.LoadAd(request);
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        public LatLng(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }

        public override string ToString() => Latitude + "," + Longitude;
    }

    public class CameraPosition : Java.Lang.Object
    {
        public CameraPosition()
        {
        }

        /// <summary>
        /// Tilt and bearing are ignored, so only target and zoom are kept.
        /// </summary>
        public CameraPosition(LatLng target, float zoom, float tilt, float bearing)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; private set; }

        public float Zoom { get; private set; }

        public class Builder : Java.Lang.Object
        {
            private readonly CameraPosition _position = new CameraPosition();

            /// <summary>
            /// The builder has no setters and returns the same instance on every Build call, with a
            /// null Target and zero Zoom.
            /// </summary>
            public CameraPosition Build() => _position;
        }
    }

    public class MarkerOptions : Java.Lang.Object
    {
        public LatLng Position { get; private set; }

        public string Title { get; private set; }

        public MarkerOptions SetPosition(LatLng position)
        {
            Position = position;
            return this;
        }
    }

    public class Marker : Java.Lang.Object
    {
        internal Marker(MarkerOptions options)
        {
            Position = options.Position;
            Title = options.Title;
        }

        public LatLng Position { get; set; }

        public string Title { get; set; }
    }
}

namespace Android.Gms.Maps
{
    using Android.Gms.Maps.Model;

    public interface IOnMapReadyCallback : IJavaObject
    {
        void OnMapReady(GoogleMap googleMap);
    }

    public class CameraUpdate : Java.Lang.Object
    {
        internal CameraUpdate(LatLng target, float zoom)
        {
            Target = target;
            Zoom = zoom;
        }

        public LatLng Target { get; }

        public float Zoom { get; }
    }

    public static class CameraUpdateFactory
    {
        public static CameraUpdate NewLatLng(LatLng latLng) => new CameraUpdate(latLng, -1);

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(cameraPosition?.Target, cameraPosition?.Zoom ?? -1);
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
    }

    /// <summary>
    /// A map that keeps its markers and camera; nothing is drawn.
    /// </summary>
    public class GoogleMap : Java.Lang.Object
    {
        public List<Marker> Markers { get; } = new List<Marker>();

        public CameraUpdate Camera { get; private set; }

        public UiSettings UiSettings { get; } = new UiSettings();

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options);
            Markers.Add(marker);
            return marker;
        }

        public void MoveCamera(CameraUpdate update) => Camera = update;
    }

    public class MapView : FrameLayout
    {
        private readonly GoogleMap _map = new GoogleMap();

        public MapView(Context context) : base(context)
        {
        }

        public MapView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// The MapView lifecycle calls do nothing here, and no map is ever drawn.
        /// </summary>
        public void OnCreate(Bundle savedInstanceState)
        {
        }

        public void OnResume()
        {
        }

        public void OnPause()
        {
        }

        public void OnDestroy()
        {
        }

        public void OnLowMemory()
        {
        }

        /// <summary>
        /// Each call posts the callback to the main loop with the same GoogleMap, so markers and
        /// camera moves persist between calls.
        /// </summary>
        public void GetMapAsync(IOnMapReadyCallback callback) => AndroidStub.Device.MainLoop.Post(() => callback.OnMapReady(_map));
    }
}

namespace Xamarin.Google.UserMesssagingPlatform
{
    public class FormError : Java.Lang.Object
    {
        public FormError(int errorCode, string message)
        {
            ErrorCode = errorCode;
            Message = message;
        }

        public int ErrorCode { get; }

        public string Message { get; }
    }

    public interface IConsentInformationOnConsentInfoUpdateSuccessListener : IJavaObject
    {
        void OnConsentInfoUpdateSuccess();
    }

    public interface IConsentInformationOnConsentInfoUpdateFailureListener : IJavaObject
    {
        void OnConsentInfoUpdateFailure(FormError p0);
    }

    public interface IConsentFormOnConsentFormDismissedListener : IJavaObject
    {
        void OnConsentFormDismissed(FormError p0);
    }

    public interface IConsentForm : IJavaObject
    {
        void Show(Activity activity, IConsentFormOnConsentFormDismissedListener dismissedListener);
    }

    public interface IConsentInformation : IJavaObject
    {
        int ConsentStatus { get; }

        bool IsConsentFormAvailable { get; }

        void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters, IConsentInformationOnConsentInfoUpdateSuccessListener successListener, IConsentInformationOnConsentInfoUpdateFailureListener failureListener);

        void Reset();
    }

    public static class ConsentInformation
    {
        public const int ConsentStatusNotRequired = 1;
        public const int ConsentStatusRequired = 2;
        public const int ConsentStatusObtained = 3;
    }

    public class ConsentDebugSettings : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder(Context context)
            {
            }

            public ConsentDebugSettings Build() => new ConsentDebugSettings();
        }
    }

    public class ConsentRequestParameters : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public ConsentRequestParameters Build() => new ConsentRequestParameters();
        }
    }

    /// <summary>
    /// Consent is not required on this device and no form is ever available.
    /// </summary>
    public static class UserMessagingPlatform
    {
        public interface IOnConsentFormLoadSuccessListener : IJavaObject
        {
            void OnConsentFormLoadSuccess(IConsentForm p0);
        }

        public interface IOnConsentFormLoadFailureListener : IJavaObject
        {
            void OnConsentFormLoadFailure(FormError p0);
        }

        private static readonly Consent _consent = new Consent();

        public static IConsentInformation GetConsentInformation(Context context) => _consent;

        public static void LoadConsentForm(Context context, IOnConsentFormLoadSuccessListener successListener, IOnConsentFormLoadFailureListener failureListener)
        {
            AndroidStub.Device.MainLoop.Post(() => failureListener?.OnConsentFormLoadFailure(new FormError(1, "No consent form is available.")));
        }

        private class Consent : Java.Lang.Object, IConsentInformation
        {
            public int ConsentStatus => ConsentInformation.ConsentStatusNotRequired;

            public bool IsConsentFormAvailable => false;

            public void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters, IConsentInformationOnConsentInfoUpdateSuccessListener successListener, IConsentInformationOnConsentInfoUpdateFailureListener failureListener)
            {
                AndroidStub.Device.MainLoop.Post(() => successListener?.OnConsentInfoUpdateSuccess());
            }

            /// <summary>
            /// Resetting changes nothing here: the status stays "not required" and no form ever
            /// becomes available.
            /// </summary>
            public void Reset()
            {
            }
        }
    }
}

namespace Firebase.Analytics
{
    /// <summary>
    /// Stand-in for Firebase Analytics: events go to the device log and nowhere else.
    /// </summary>
    public class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics Instance = new FirebaseAnalytics();

        public static FirebaseAnalytics GetInstance(Android.Content.Context context) => Instance;

        /// <summary>
        /// Only the event name is recorded. The parameters bundle is ignored and nothing is sent
        /// anywhere.
        /// </summary>
        public void LogEvent(string name, Android.OS.Bundle parameters) => AndroidStub.Device.Record("analytics", name);
    }
}

namespace Firebase.Messaging
{
    /// <summary>
    /// A push message: Data holds its string fields.
    /// </summary>
    public class RemoteMessage : Java.Lang.Object
    {
        private readonly Notification _notification;

        public RemoteMessage(IDictionary<string, string> data, string from = null, Notification notification = null)
        {
            Data = data ?? new Dictionary<string, string>();
            // With no sender given, From is "/topics/device". MessageId is a fresh GUID and
            // SentTime is the construction time, not a server timestamp.
            From = from ?? "/topics/device";
            MessageId = Guid.NewGuid().ToString("N");
            SentTime = Java.Lang.JavaSystem.CurrentTimeMillis();
            _notification = notification;
        }

        public IDictionary<string, string> Data { get; }

        public string From { get; }

        public string To => null;

        public string MessageId { get; }

        public long SentTime { get; }

        public class Notification : Java.Lang.Object
        {
            public Notification(string title, string body)
            {
                Title = title;
                Body = body;
            }

            public string Title { get; }

            public string Body { get; }

            public string Icon => null;

            public string Tag => null;
        }
    }

    public class FirebaseMessagingService : Service
    {
        public FirebaseMessagingService()
        {
        }

        protected FirebaseMessagingService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual void OnMessageReceived(RemoteMessage message)
        {
        }

        public virtual void OnNewToken(string token)
        {
        }
    }
}

namespace Android.Gms.Tasks
{
    public interface IOnSuccessListener : IJavaObject
    {
    }

    /// <summary>
    /// A completed Play services task; listeners are called on the main loop.
    /// </summary>
    public class Task : Java.Lang.Object
    {
        private Task(Java.Lang.Object result)
        {
            Result = result;
        }

        public Java.Lang.Object Result { get; }

        public bool IsCanceled => false;

        public Java.Lang.Exception Exception => null;

        public System.Threading.Tasks.Task<Java.Lang.Object> AsAsync() => System.Threading.Tasks.Task.FromResult(Result);

        public System.Runtime.CompilerServices.TaskAwaiter<Java.Lang.Object> GetAwaiter() => AsAsync().GetAwaiter();
    }
}

namespace Com.Google.Android.Play.Core.Tasks
{
    public interface IOnSuccessListener : IJavaObject
    {
        void OnSuccess(Java.Lang.Object p0);
    }

    public class Task : Java.Lang.Object
    {
        internal Task(Java.Lang.Object result)
        {
            Result = result;
        }

        public Java.Lang.Object Result { get; }

        public Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            // Each listener gets a success, posted to the main loop with the stored Result. This
            // task never fails and never runs a failure path.
            AndroidStub.Device.MainLoop.Post(() => listener.OnSuccess(Result));
            return this;
        }
    }
}

namespace Com.Google.Android.Play.Core.Review
{
    public class ReviewInfo : Java.Lang.Object
    {
    }

    public interface IReviewManager : IJavaObject
    {
        Com.Google.Android.Play.Core.Tasks.Task RequestReviewFlow();

        Com.Google.Android.Play.Core.Tasks.Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo);
    }

    /// <summary>
    /// The review flow is recorded in the device log (a person would see the review card).
    /// </summary>
    public static class ReviewManagerFactory
    {
        public static IReviewManager Create(Context context) => new Manager();

        private class Manager : Java.Lang.Object, IReviewManager
        {
            public Com.Google.Android.Play.Core.Tasks.Task RequestReviewFlow() => new Com.Google.Android.Play.Core.Tasks.Task(new ReviewInfo());

            public Com.Google.Android.Play.Core.Tasks.Task LaunchReviewFlow(Activity activity, ReviewInfo reviewInfo)
            {
                AndroidStub.Device.Record("review", "in-app review card shown");
                return new Com.Google.Android.Play.Core.Tasks.Task(null);
            }
        }
    }
}

namespace Xamarin.Essentials
{
    /// <summary>
    /// The Android side of Xamarin.Essentials: the current activity is the device's top activity.
    /// </summary>
    public static class Platform
    {
        public static Activity CurrentActivity => AndroidStub.Device.TopActivity;

        public static Context AppContext => Android.App.Application.Context;

        /// <summary>
        /// Android results are not forwarded anywhere, since permission requests here never wait on
        /// them.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }
    }

    /// <summary>
    /// Kept in the device's storage (survives the runner's restart).
    /// </summary>
    public static class Preferences
    {
        private static Dictionary<string, object> File(string sharedName) => AndroidStub.Storage.File(sharedName ?? AndroidStub.Device.PackageName + ".xamarinessentials");

        private static T Read<T>(string key, T defaultValue, string sharedName)
        {
            var file = File(sharedName);
            lock (file)
            {
                return file.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
            }
        }

        private static void Write(string key, object value, string sharedName)
        {
            var file = File(sharedName);
            lock (file)
            {
                if (value == null)
                {
                    file.Remove(key);
                }
                else
                {
                    file[key] = value;
                }
            }
        }

        public static void Remove(string key) => Remove(key, null);

        public static void Remove(string key, string sharedName) => Write(key, null, sharedName);

        public static string Get(string key, string defaultValue) => Read(key, defaultValue, null);
        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue, null);
        public static string Get(string key, string defaultValue, string sharedName) => Read(key, defaultValue, sharedName);

        public static void Set(string key, string value) => Write(key, value, null);
        public static void Set(string key, bool value) => Write(key, value, null);
        public static void Set(string key, string value, string sharedName) => Write(key, value, sharedName);
    }

    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Granted = 3
    }

    /// <summary>
    /// Every permission is granted on this device.
    /// </summary>
    public static class Permissions
    {
        public abstract class BasePermission
        {
        }

        public abstract class BasePlatformPermission : BasePermission
        {
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];
        }

        public class Camera : BasePlatformPermission
        {
        }
    }

    public static class MainThread
    {
        public static bool IsMainThread => AndroidStub.Device.IsMainThread;
    }

    public static class Share
    {
    }

    public static class Clipboard
    {
    }

    public static class Email
    {
    }

    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}

namespace FFImageLoading
{
    using FFImageLoading.Work;

    public static class ColorExtensions
    {
        /// <summary>
        /// A colour from hexadecimal digits such as "179fe8", fully opaque unless alpha is given.
        /// </summary>
        public static Android.Graphics.Color ToColor(this string hex) => Android.Graphics.Color.ParseColor("#" + hex.TrimStart('#'));
    }

    /// <summary>
    /// Image loads complete at once; the target ImageView remembers what it shows.
    /// </summary>
    public class ImageService
    {
        public static ImageService Instance { get; } = new ImageService();

        public bool ExitTasksEarly { get; private set; }

        public void SetPauseWork(bool pauseWork) => ExitTasksEarly = pauseWork;

        /// <summary>
        /// The cancelExisting argument is ignored; pausing only sets ExitTasksEarly.
        /// </summary>
        public void SetPauseWork(bool pauseWork, bool cancelExisting) => ExitTasksEarly = pauseWork;

        /// <summary>
        /// Nothing is downloaded or cached, and cacheDuration is ignored. The URL only becomes the
        /// image view's ImageSource once Into is called.
        /// </summary>
        public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null) => new TaskParameter(url);
    }

    namespace Config
    {
        public class Configuration
        {
        }
    }

    namespace Cache
    {
    }

    namespace Helpers
    {
    }

    namespace Work
    {
        public interface ITransformation
        {
            string Key { get; }
        }

        public class TaskParameter
        {
            public TaskParameter(string path)
            {
                Path = path;
            }

            public string Path { get; }

            public List<ITransformation> Transformations { get; } = new List<ITransformation>();

            public TaskParameter Transform(IEnumerable<ITransformation> transformations)
            {
                // Transformations are only collected here. Nothing applies them to an image.
                Transformations.AddRange(transformations ?? Enumerable.Empty<ITransformation>());
                return this;
            }

            private Action _success;

            public IScheduledWork Into(ImageView imageView)
            {
                if (imageView != null)
                {
                    imageView.ImageSource = Path;
                }

                AndroidStub.Device.MainLoop.Post(() => _success?.Invoke());
                // The returned work is already complete and never cancelled, because the view was
                // set synchronously above.
                return new ScheduledWork();
            }
        }

        public enum ImageSource
        {
            Filepath,
            Url,
            ApplicationBundle,
            CompiledResource,
            EmbeddedResource,
            Stream
        }

        public interface IScheduledWork
        {
            bool IsCancelled { get; }

            bool IsCompleted { get; }
        }

        internal class ScheduledWork : IScheduledWork
        {
            public bool IsCancelled => false;

            public bool IsCompleted => true;
        }
    }

    namespace Transformations
    {
        public enum CornerTransformType
        {
            LeftCut = 5
        }

        public abstract class TransformationBase : Work.ITransformation
        {
            public virtual string Key => GetType().Name;
        }

        public class RoundedTransformation : TransformationBase
        {
            /// <summary>
            /// The radius is ignored. The key is just the type name, so every RoundedTransformation
            /// shares one key.
            /// </summary>
            public RoundedTransformation(double radius)
            {
            }
        }

        public class CornersTransformation : TransformationBase
        {
            /// <summary>
            /// Corner sizes and type are ignored by both constructors.
            /// </summary>
            public CornersTransformation(double cornersSize, CornerTransformType cornersTransformType)
            {
            }

            public CornersTransformation(double topLeftCornerSize, double topRightCornerSize, double bottomLeftCornerSize, double bottomRightSize, CornerTransformType cornersTransformType)
            {
            }
        }
    }
}

namespace Xamarin.Spanny
{
    /// <summary>
    /// A SpannableStringBuilder with chained appends that take spans.
    /// </summary>
    public class Spanny : Android.Text.SpannableStringBuilder
    {
        public Spanny()
        {
        }

        public Spanny(string text) : base(text)
        {
        }

        public Spanny(string text, params Java.Lang.Object[] spans) : base(text)
        {
            foreach (var span in spans)
            {
                SetSpan(span, 0, Length(), Android.Text.SpanTypes.ExclusiveExclusive);
            }
        }

        public Spanny Append(string text, params Java.Lang.Object[] spans)
        {
            var start = Length();
            base.Append(text);
            foreach (var span in spans ?? new Java.Lang.Object[0])
            {
                SetSpan(span, start, Length(), Android.Text.SpanTypes.ExclusiveExclusive);
            }

            return this;
        }

        public new Spanny Append(Java.Lang.ICharSequence text)
        {
            base.Append(text);
            return this;
        }
    }
}

namespace Microsoft.AppCenter
{
    public class ErrorAttachmentLog
    {
    }

    public static class AppCenter
    {
    }
}

namespace Microsoft.AppCenter.Crashes
{
    /// <summary>
    /// Tracked errors are written to stderr and the device log.
    /// </summary>
    public static class Crashes
    {
        public static void TrackError(Exception exception, IDictionary<string, string> properties = null, params ErrorAttachmentLog[] attachments)
        {
            // The properties and attachments are ignored. A null exception still records an entry,
            // with ": " as its text.
            Console.Error.WriteLine("[device] Crashes.TrackError: " + exception);
            AndroidStub.Device.Record("error", exception?.GetType().Name + ": " + exception?.Message, exception);
        }
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
    }
}

namespace Android.Flexbox
{
    public static class JustifyContent
    {
        public const int Center = 2;
    }

    public class FlexboxLayout : ViewGroup
    {
        public FlexboxLayout(Context context) : base(context)
        {
        }

        public FlexboxLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int JustifyContent { get; set; }
    }

    /// <summary>
    /// Here the manager derives from LinearLayoutManager and so lays items out as a linear list.
    /// The library's FlexboxLayoutManager derives from RecyclerView.LayoutManager and wraps items
    /// into flex lines.
    /// </summary>
    public class FlexboxLayoutManager : AndroidX.RecyclerView.Widget.LinearLayoutManager
    {
        public FlexboxLayoutManager(Context context) : base(context)
        {
        }

        public int JustifyContent { get; set; }
    }
}
