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

        public static AdSize Banner { get; } = new AdSize(320, 50);
        public static AdSize LargeBanner { get; } = new AdSize(320, 100);
        public static AdSize MediumRectangle { get; } = new AdSize(300, 250);
        public static AdSize Fluid { get; } = new AdSize(-3, -4);
        public static AdSize SmartBanner { get; } = new AdSize(-1, -2);

        public static AdSize GetCurrentOrientationAnchoredAdaptiveBannerAdSize(Context context, int width) => new AdSize(width, 50);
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
        public virtual void OnAdClicked()
        {
        }

        public virtual void OnAdClosed()
        {
        }

        public virtual void OnAdFailedToLoad(LoadAdError p0)
        {
        }

        public virtual void OnAdImpression()
        {
        }

        public virtual void OnAdLoaded()
        {
        }

        public virtual void OnAdOpened()
        {
        }
    }

    public class AdRequest : Java.Lang.Object
    {
        public const int ErrorCodeNoFill = 3;

        public class Builder : Java.Lang.Object
        {
            public Builder AddKeyword(string keyword) => this;

            public Builder SetContentUrl(string url) => this;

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

        public bool IsLoading => false;

        public void LoadAd(AdRequest request)
        {
            AndroidStub.Device.MainLoop.Post(() => AdListener?.OnAdFailedToLoad(new LoadAdError(AdRequest.ErrorCodeNoFill, "No fill.", "com.google.android.gms.ads")));
        }

        public void Pause()
        {
        }

        public void Resume()
        {
        }

        public void Destroy()
        {
        }
    }

    public class AdView : BaseAdView
    {
        public AdView(Context context) : base(context)
        {
        }

        public AdView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class RequestConfiguration : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder SetTestDeviceIds(IList<string> ids) => this;

            public RequestConfiguration Build() => new RequestConfiguration();
        }
    }

    public static class MobileAds
    {
        public static bool Initialized { get; private set; }

        public static void Initialize(Context context) => Initialized = true;

        public static void Initialize(Context context, Initialization.IOnInitializationCompleteListener listener)
        {
            Initialized = true;
            AndroidStub.Device.MainLoop.Post(() => listener?.OnInitializationComplete(new Initialization.InitializationStatus()));
        }

        public static void SetRequestConfiguration(RequestConfiguration configuration)
        {
        }
    }
}

namespace Android.Gms.Ads.Initialization
{
    public interface IInitializationStatus : IJavaObject
    {
        IDictionary<string, Java.Lang.Object> AdapterStatusMap { get; }
    }

    public class InitializationStatus : Java.Lang.Object, IInitializationStatus
    {
        public IDictionary<string, Java.Lang.Object> AdapterStatusMap { get; } = new Dictionary<string, Java.Lang.Object>();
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
            public Builder AddCustomTargeting(string key, string value) => this;

            public Builder AddCustomTargeting(string key, IList<string> values) => this;

            public Builder AddKeyword(string keyword) => this;

            public Builder SetContentUrl(string url) => this;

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
        public LatLng Target { get; private set; }

        public float Zoom { get; private set; }

        public static Builder InvokeBuilder() => new Builder();

        public class Builder : Java.Lang.Object
        {
            private readonly CameraPosition _position = new CameraPosition();

            public Builder Target(LatLng location)
            {
                _position.Target = location;
                return this;
            }

            public Builder Zoom(float zoom)
            {
                _position.Zoom = zoom;
                return this;
            }

            public Builder Tilt(float tilt) => this;

            public Builder Bearing(float bearing) => this;

            public CameraPosition Build() => _position;
        }
    }

    public class BitmapDescriptor : Java.Lang.Object
    {
    }

    public static class BitmapDescriptorFactory
    {
        public const float HueRed = 0;
        public const float HueAzure = 210;

        public static BitmapDescriptor DefaultMarker() => new BitmapDescriptor();

        public static BitmapDescriptor DefaultMarker(float hue) => new BitmapDescriptor();

        public static BitmapDescriptor FromResource(int resourceId) => new BitmapDescriptor();

        public static BitmapDescriptor FromBitmap(Android.Graphics.Bitmap image) => new BitmapDescriptor();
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

        public MarkerOptions SetTitle(string title)
        {
            Title = title;
            return this;
        }

        public MarkerOptions SetSnippet(string snippet) => this;

        public MarkerOptions SetIcon(BitmapDescriptor icon) => this;

        public MarkerOptions Anchor(float u, float v) => this;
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

        public void Remove()
        {
        }

        public void ShowInfoWindow()
        {
        }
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

        public static CameraUpdate NewLatLngZoom(LatLng latLng, float zoom) => new CameraUpdate(latLng, zoom);

        public static CameraUpdate NewCameraPosition(CameraPosition cameraPosition) => new CameraUpdate(cameraPosition?.Target, cameraPosition?.Zoom ?? -1);

        public static CameraUpdate ZoomTo(float zoom) => new CameraUpdate(null, zoom);
    }

    public class UiSettings : Java.Lang.Object
    {
        public bool ZoomControlsEnabled { get; set; }
        public bool ScrollGesturesEnabled { get; set; }
        public bool ZoomGesturesEnabled { get; set; }
        public bool MapToolbarEnabled { get; set; }
        public bool MyLocationButtonEnabled { get; set; }
        public bool CompassEnabled { get; set; }
        public bool RotateGesturesEnabled { get; set; }
        public bool TiltGesturesEnabled { get; set; }

        public void SetAllGesturesEnabled(bool enabled)
        {
        }
    }

    /// <summary>
    /// A map that keeps its markers and camera; nothing is drawn.
    /// </summary>
    public class GoogleMap : Java.Lang.Object
    {
        public const int MapTypeNormal = 1;

        public List<Marker> Markers { get; } = new List<Marker>();

        public CameraUpdate Camera { get; private set; }

        public UiSettings UiSettings { get; } = new UiSettings();

        public int MapType { get; set; } = MapTypeNormal;

        public bool MyLocationEnabled { get; set; }

        public bool BuildingsEnabled { get; set; }

        public Marker AddMarker(MarkerOptions options)
        {
            var marker = new Marker(options);
            Markers.Add(marker);
            return marker;
        }

        public void MoveCamera(CameraUpdate update) => Camera = update;

        public void AnimateCamera(CameraUpdate update) => Camera = update;

        public void Clear() => Markers.Clear();

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        public event EventHandler<MapClickEventArgs> MapClick;

        public event EventHandler<MarkerClickEventArgs> MarkerClick;

        public class MapClickEventArgs : EventArgs
        {
            public LatLng Point { get; set; }
        }

        public class MarkerClickEventArgs : EventArgs
        {
            public Marker Marker { get; set; }

            public bool Handled { get; set; }
        }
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

        public void OnCreate(Bundle savedInstanceState)
        {
        }

        public void OnStart()
        {
        }

        public void OnResume()
        {
        }

        public void OnPause()
        {
        }

        public void OnStop()
        {
        }

        public void OnDestroy()
        {
        }

        public void OnLowMemory()
        {
        }

        public void OnSaveInstanceState(Bundle outState)
        {
        }

        public void GetMapAsync(IOnMapReadyCallback callback) => AndroidStub.Device.MainLoop.Post(() => callback.OnMapReady(_map));
    }

    public static class MapsInitializer
    {
        public static int Initialize(Context context) => 0;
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

        bool CanRequestAds();

        void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters, IConsentInformationOnConsentInfoUpdateSuccessListener successListener, IConsentInformationOnConsentInfoUpdateFailureListener failureListener);

        void Reset();
    }

    public static class ConsentInformation
    {
        public const int ConsentStatusUnknown = 0;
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

            public Builder SetDebugGeography(int geography) => this;

            public Builder AddTestDeviceHashedId(string id) => this;

            public ConsentDebugSettings Build() => new ConsentDebugSettings();
        }
    }

    public class ConsentRequestParameters : Java.Lang.Object
    {
        public class Builder : Java.Lang.Object
        {
            public Builder SetTagForUnderAgeOfConsent(bool underAge) => this;

            public Builder SetConsentDebugSettings(ConsentDebugSettings settings) => this;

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

        public static void LoadAndShowConsentFormIfRequired(Activity activity, IConsentFormOnConsentFormDismissedListener listener)
        {
            AndroidStub.Device.MainLoop.Post(() => listener?.OnConsentFormDismissed(null));
        }

        private class Consent : Java.Lang.Object, IConsentInformation
        {
            public int ConsentStatus => ConsentInformation.ConsentStatusNotRequired;

            public bool IsConsentFormAvailable => false;

            public bool CanRequestAds() => true;

            public void RequestConsentInfoUpdate(Activity activity, ConsentRequestParameters parameters, IConsentInformationOnConsentInfoUpdateSuccessListener successListener, IConsentInformationOnConsentInfoUpdateFailureListener failureListener)
            {
                AndroidStub.Device.MainLoop.Post(() => successListener?.OnConsentInfoUpdateSuccess());
            }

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
            From = from ?? "/topics/device";
            MessageId = Guid.NewGuid().ToString("N");
            SentTime = Java.Lang.JavaSystem.CurrentTimeMillis();
            _notification = notification;
        }

        public IDictionary<string, string> Data { get; }

        public string From { get; }

        public string To => null;

        public string MessageId { get; }

        public string MessageType => null;

        public long SentTime { get; }

        public int Ttl => 0;

        public string CollapseKey => null;

        public Notification GetNotification() => _notification;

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

        public virtual void OnDeletedMessages()
        {
        }

        public virtual void OnMessageSent(string msgId)
        {
        }
    }

    /// <summary>
    /// The device's push token is fixed.
    /// </summary>
    public class FirebaseMessaging : Java.Lang.Object
    {
        public const string DeviceToken = "headless-device-push-token";

        public static FirebaseMessaging Instance { get; } = new FirebaseMessaging();

        public bool AutoInitEnabled { get; set; } = true;

        public Android.Gms.Tasks.Task GetToken() => Android.Gms.Tasks.Task.FromResult(new Java.Lang.String(DeviceToken));

        public Android.Gms.Tasks.Task DeleteToken() => Android.Gms.Tasks.Task.FromResult(null);

        public Android.Gms.Tasks.Task SubscribeToTopic(string topic) => Android.Gms.Tasks.Task.FromResult(null);

        public Android.Gms.Tasks.Task UnsubscribeFromTopic(string topic) => Android.Gms.Tasks.Task.FromResult(null);
    }
}

namespace Android.Gms.Tasks
{
    public interface IOnSuccessListener : IJavaObject
    {
        void OnSuccess(Java.Lang.Object result);
    }

    public interface IOnFailureListener : IJavaObject
    {
        void OnFailure(Java.Lang.Exception e);
    }

    public interface IOnCompleteListener : IJavaObject
    {
        void OnComplete(Task task);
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

        public static Task FromResult(Java.Lang.Object result) => new Task(result);

        public Java.Lang.Object Result { get; }

        public bool IsComplete => true;

        public bool IsSuccessful => true;

        public bool IsCanceled => false;

        public Java.Lang.Exception Exception => null;

        public Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            AndroidStub.Device.MainLoop.Post(() => listener.OnSuccess(Result));
            return this;
        }

        public Task AddOnSuccessListener(Activity activity, IOnSuccessListener listener) => AddOnSuccessListener(listener);

        public Task AddOnFailureListener(IOnFailureListener listener) => this;

        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            AndroidStub.Device.MainLoop.Post(() => listener.OnComplete(this));
            return this;
        }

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

    public interface IOnFailureListener : IJavaObject
    {
        void OnFailure(Java.Lang.Exception p0);
    }

    public interface IOnCompleteListener : IJavaObject
    {
        void OnComplete(Task p0);
    }

    public class Task : Java.Lang.Object
    {
        internal Task(Java.Lang.Object result)
        {
            Result = result;
        }

        public Java.Lang.Object Result { get; }

        public bool IsComplete => true;

        public bool IsSuccessful => true;

        public Task AddOnSuccessListener(IOnSuccessListener listener)
        {
            AndroidStub.Device.MainLoop.Post(() => listener.OnSuccess(Result));
            return this;
        }

        public Task AddOnFailureListener(IOnFailureListener listener) => this;

        public Task AddOnCompleteListener(IOnCompleteListener listener)
        {
            AndroidStub.Device.MainLoop.Post(() => listener.OnComplete(this));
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

        public static void Init(Application application)
        {
        }

        public static void Init(Activity activity, Bundle bundle)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public static void OnResume()
        {
        }

        public static void OnNewIntent(Intent intent)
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

        public static bool ContainsKey(string key) => ContainsKey(key, null);

        public static bool ContainsKey(string key, string sharedName)
        {
            var file = File(sharedName);
            lock (file)
            {
                return file.ContainsKey(key);
            }
        }

        public static void Remove(string key) => Remove(key, null);

        public static void Remove(string key, string sharedName) => Write(key, null, sharedName);

        public static void Clear() => Clear(null);

        public static void Clear(string sharedName)
        {
            var file = File(sharedName);
            lock (file)
            {
                file.Clear();
            }
        }

        public static string Get(string key, string defaultValue) => Read(key, defaultValue, null);
        public static bool Get(string key, bool defaultValue) => Read(key, defaultValue, null);
        public static int Get(string key, int defaultValue) => Read(key, defaultValue, null);
        public static long Get(string key, long defaultValue) => Read(key, defaultValue, null);
        public static double Get(string key, double defaultValue) => Read(key, defaultValue, null);
        public static float Get(string key, float defaultValue) => Read(key, defaultValue, null);
        public static DateTime Get(string key, DateTime defaultValue) => Read(key, defaultValue, null);
        public static string Get(string key, string defaultValue, string sharedName) => Read(key, defaultValue, sharedName);
        public static bool Get(string key, bool defaultValue, string sharedName) => Read(key, defaultValue, sharedName);
        public static int Get(string key, int defaultValue, string sharedName) => Read(key, defaultValue, sharedName);
        public static long Get(string key, long defaultValue, string sharedName) => Read(key, defaultValue, sharedName);
        public static double Get(string key, double defaultValue, string sharedName) => Read(key, defaultValue, sharedName);
        public static DateTime Get(string key, DateTime defaultValue, string sharedName) => Read(key, defaultValue, sharedName);

        public static void Set(string key, string value) => Write(key, value, null);
        public static void Set(string key, bool value) => Write(key, value, null);
        public static void Set(string key, int value) => Write(key, value, null);
        public static void Set(string key, long value) => Write(key, value, null);
        public static void Set(string key, double value) => Write(key, value, null);
        public static void Set(string key, float value) => Write(key, value, null);
        public static void Set(string key, DateTime value) => Write(key, value, null);
        public static void Set(string key, string value, string sharedName) => Write(key, value, sharedName);
        public static void Set(string key, bool value, string sharedName) => Write(key, value, sharedName);
        public static void Set(string key, int value, string sharedName) => Write(key, value, sharedName);
        public static void Set(string key, long value, string sharedName) => Write(key, value, sharedName);
        public static void Set(string key, double value, string sharedName) => Write(key, value, sharedName);
        public static void Set(string key, DateTime value, string sharedName) => Write(key, value, sharedName);
    }

    public static class SecureStorage
    {
        public static Task<string> GetAsync(string key) => Task.FromResult(Preferences.Get(key, (string)null, "securestorage"));

        public static Task SetAsync(string key, string value)
        {
            Preferences.Set(key, value, "securestorage");
            return Task.CompletedTask;
        }

        public static bool Remove(string key)
        {
            var had = Preferences.ContainsKey(key, "securestorage");
            Preferences.Remove(key, "securestorage");
            return had;
        }

        public static void RemoveAll() => Preferences.Clear("securestorage");
    }

    public enum PermissionStatus
    {
        Unknown = 0,
        Denied = 1,
        Disabled = 2,
        Granted = 3,
        Restricted = 4
    }

    /// <summary>
    /// Every permission is granted on this device.
    /// </summary>
    public static class Permissions
    {
        public abstract class BasePermission
        {
            public virtual Task<PermissionStatus> CheckStatusAsync() => Task.FromResult(PermissionStatus.Granted);

            public virtual Task<PermissionStatus> RequestAsync() => Task.FromResult(PermissionStatus.Granted);

            public virtual bool ShouldShowRationale() => false;

            public virtual void EnsureDeclared()
            {
            }
        }

        public abstract class BasePlatformPermission : BasePermission
        {
            public virtual (string androidPermission, bool isRuntime)[] RequiredPermissions => new (string, bool)[0];
        }

        public class CalendarRead : BasePlatformPermission
        {
        }

        public class CalendarWrite : BasePlatformPermission
        {
        }

        public class ContactsRead : BasePlatformPermission
        {
        }

        public class LocationWhenInUse : BasePlatformPermission
        {
        }

        public class Camera : BasePlatformPermission
        {
        }

        public class StorageRead : BasePlatformPermission
        {
        }

        public class StorageWrite : BasePlatformPermission
        {
        }

        public class Photos : BasePlatformPermission
        {
        }

        public static Task<PermissionStatus> CheckStatusAsync<TPermission>() where TPermission : BasePermission, new() => new TPermission().CheckStatusAsync();

        public static Task<PermissionStatus> RequestAsync<TPermission>() where TPermission : BasePermission, new() => new TPermission().RequestAsync();

        public static bool ShouldShowRationale<TPermission>() where TPermission : BasePermission, new() => false;
    }

    public static class MainThread
    {
        public static bool IsMainThread => AndroidStub.Device.IsMainThread;

        public static void BeginInvokeOnMainThread(Action action)
        {
            if (IsMainThread)
            {
                action();
            }
            else
            {
                AndroidStub.Device.MainLoop.Post(action);
            }
        }

        public static Task InvokeOnMainThreadAsync(Action action)
        {
            var tcs = new TaskCompletionSource<bool>();
            BeginInvokeOnMainThread(() =>
            {
                try
                {
                    action();
                    tcs.SetResult(true);
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            return tcs.Task;
        }

        public static Task<T> InvokeOnMainThreadAsync<T>(Func<T> func)
        {
            var tcs = new TaskCompletionSource<T>();
            BeginInvokeOnMainThread(() =>
            {
                try
                {
                    tcs.SetResult(func());
                }
                catch (Exception e)
                {
                    tcs.SetException(e);
                }
            });
            return tcs.Task;
        }
    }

    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public enum ConnectionProfile
    {
        Unknown = 0,
        Bluetooth = 1,
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }

    public static class Connectivity
    {
        public static NetworkAccess NetworkAccess => NetworkAccess.Internet;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles => new[] { ConnectionProfile.WiFi };

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public NetworkAccess NetworkAccess => NetworkAccess.Internet;
    }

    public static class AppInfo
    {
        public static string PackageName => AndroidStub.Device.PackageName;

        public static string Name => "Zenriria";

        public static string VersionString => AndroidStub.Device.VersionName;

        public static string BuildString => "1";

        public static void ShowSettingsUI() => AndroidStub.Device.Record("open", "app settings");
    }

    public static class Launcher
    {
        public static Task<bool> CanOpenAsync(string uri) => Task.FromResult(true);

        public static Task<bool> CanOpenAsync(Uri uri) => Task.FromResult(true);

        public static Task OpenAsync(string uri)
        {
            AndroidStub.Device.Record("open", uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri) => OpenAsync(uri?.ToString());

        public static Task<bool> TryOpenAsync(string uri)
        {
            AndroidStub.Device.Record("open", uri);
            return Task.FromResult(true);
        }
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred = 0,
        External = 1
    }

    public static class Browser
    {
        public static Task OpenAsync(string uri) => Launcher.OpenAsync(uri);

        public static Task OpenAsync(Uri uri) => Launcher.OpenAsync(uri);

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => Launcher.OpenAsync(uri);

        public static Task<bool> OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            AndroidStub.Device.Record("open", uri?.ToString());
            return Task.FromResult(true);
        }
    }

    public class ShareTextRequest
    {
        public ShareTextRequest()
        {
        }

        public ShareTextRequest(string text, string title = null)
        {
            Text = text;
            Title = title;
        }

        public string Text { get; set; }

        public string Title { get; set; }

        public string Subject { get; set; }

        public string Uri { get; set; }
    }

    public static class Share
    {
        public static Task RequestAsync(string text) => RequestAsync(new ShareTextRequest(text));

        public static Task RequestAsync(string text, string title) => RequestAsync(new ShareTextRequest(text, title));

        public static Task RequestAsync(ShareTextRequest request)
        {
            AndroidStub.Device.Record("share", string.Join(" ", new[] { request?.Subject, request?.Text, request?.Uri }.Where(x => !string.IsNullOrEmpty(x))));
            return Task.CompletedTask;
        }
    }

    public static class Clipboard
    {
        public static bool HasText => !string.IsNullOrEmpty(AndroidStub.Device.Clipboard);

        public static Task SetTextAsync(string text)
        {
            Android.Content.ClipboardManager.Instance.Text = text;
            return Task.CompletedTask;
        }

        public static Task<string> GetTextAsync() => Task.FromResult(AndroidStub.Device.Clipboard);
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; } = new List<string>();
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            AndroidStub.Device.Record("email", "to " + string.Join(",", message?.To ?? new List<string>()) + ": " + message?.Subject + " / " + message?.Body);
            return Task.CompletedTask;
        }

        public static Task ComposeAsync(string subject, string body, params string[] to) => ComposeAsync(new EmailMessage { Subject = subject, Body = body, To = to.ToList() });
    }

    public static class PhoneDialer
    {
        public static void Open(string number) => AndroidStub.Device.Record("dial", number);
    }

    public static class FileSystem
    {
        public static string CacheDirectory => Android.App.Application.Context.CacheDir.Path;

        public static string AppDataDirectory => Android.App.Application.Context.FilesDir.Path;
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

    public static class Geolocation
    {
        public static Task<Location> GetLastKnownLocationAsync() => Task.FromResult(new Location(Android.Locations.LocationManager.DeviceLatitude, Android.Locations.LocationManager.DeviceLongitude));

        public static Task<Location> GetLocationAsync() => GetLastKnownLocationAsync();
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

        public void SetPauseWork(bool pauseWork, bool cancelExisting) => ExitTasksEarly = pauseWork;

        public void SetExitTasksEarly(bool exitTasksEarly) => ExitTasksEarly = exitTasksEarly;

        public TaskParameter LoadUrl(string url, TimeSpan? cacheDuration = null) => new TaskParameter(url);

        public TaskParameter LoadFile(string filepath) => new TaskParameter(filepath);

        public TaskParameter LoadCompiledResource(string resourceName) => new TaskParameter("@drawable/" + resourceName);

        public TaskParameter LoadStream(Func<System.Threading.CancellationToken, Task<System.IO.Stream>> stream) => new TaskParameter("stream");

        public TaskParameter LoadEmbeddedResource(string resourceUri) => new TaskParameter(resourceUri);

        public void Cancel(IImageLoaderTask task)
        {
        }

        public void InvalidateMemoryCache()
        {
        }

        public Task InvalidateCacheAsync(Cache.CacheType cacheType) => Task.CompletedTask;

        public void Initialize(Config.Configuration configuration)
        {
        }
    }

    namespace Config
    {
        public class Configuration
        {
            public bool FadeAnimationEnabled { get; set; }

            public bool VerboseLogging { get; set; }
        }
    }

    namespace Cache
    {
        public enum CacheType
        {
            Memory,
            Disk,
            All,
            None
        }
    }

    namespace Helpers
    {
        public interface IMiniLogger
        {
            void Debug(string message);

            void Error(string errorMessage);

            void Error(string errorMessage, Exception ex);
        }
    }

    namespace Work
    {
        public interface ITransformation
        {
            string Key { get; }
        }

        public interface IImageLoaderTask
        {
            bool IsCompleted { get; }

            void Cancel();
        }

        public enum LoadingPriority
        {
            Lowest = -2,
            Low = -1,
            Normal = 0,
            High = 1,
            Highest = 2
        }

        public class ImageInformation
        {
        }

        public class TaskParameter
        {
            public TaskParameter(string path)
            {
                Path = path;
            }

            public string Path { get; }

            public List<ITransformation> Transformations { get; } = new List<ITransformation>();

            public string ErrorPlaceholderPath { get; private set; }

            public string LoadingPlaceholderPath { get; private set; }

            public TaskParameter Transform(ITransformation transformation)
            {
                Transformations.Add(transformation);
                return this;
            }

            public TaskParameter Transform(IEnumerable<ITransformation> transformations)
            {
                Transformations.AddRange(transformations ?? Enumerable.Empty<ITransformation>());
                return this;
            }

            public TaskParameter DownSample(int width = 0, int height = 0, bool allowUpscale = false) => this;

            public TaskParameter DownSampleInDip(int width = 0, int height = 0, bool allowUpscale = false) => this;

            public TaskParameter WithCache(Cache.CacheType cacheType) => this;

            public TaskParameter WithPriority(LoadingPriority priority) => this;

            public TaskParameter FadeAnimation(bool enabled, bool? enabledOnce = null, int? duration = null) => this;

            public TaskParameter ErrorPlaceholder(string path, ImageSource source = ImageSource.ApplicationBundle)
            {
                ErrorPlaceholderPath = path;
                return this;
            }

            public TaskParameter LoadingPlaceholder(string path, ImageSource source = ImageSource.ApplicationBundle)
            {
                LoadingPlaceholderPath = path;
                return this;
            }

            public TaskParameter Error(Action<Exception> action) => this;

            public TaskParameter Success(Action action)
            {
                _success += action;
                return this;
            }

            public TaskParameter Success(Action<ImageInformation, LoadingResult> action)
            {
                _success += () => action(new ImageInformation(), LoadingResult.Network);
                return this;
            }

            public TaskParameter Finish(Action<IScheduledWork> action) => this;

            private Action _success;

            public IScheduledWork Into(ImageView imageView)
            {
                if (imageView != null)
                {
                    imageView.ImageSource = Path;
                }

                AndroidStub.Device.MainLoop.Post(() => _success?.Invoke());
                return new ScheduledWork();
            }

            public Task IntoAsync(ImageView imageView)
            {
                Into(imageView);
                return Task.CompletedTask;
            }

            public Task<Android.Graphics.Bitmap> AsBitmapDrawableAsync() => Task.FromResult(new Android.Graphics.Bitmap(100, 100));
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

        public enum LoadingResult
        {
            MemoryCache,
            DiskCache,
            Network,
            Disk,
            CompiledResource
        }

        public interface IScheduledWork
        {
            bool IsCancelled { get; }

            bool IsCompleted { get; }

            void Cancel();
        }

        internal class ScheduledWork : IScheduledWork
        {
            public bool IsCancelled => false;

            public bool IsCompleted => true;

            public void Cancel()
            {
            }
        }
    }

    namespace Transformations
    {
        public enum CornerTransformType
        {
            TopLeftRounded = 1,
            TopRightRounded = 2,
            BottomLeftRounded = 4,
            BottomRightRounded = 8,
            AllRounded = 15,
            TopRounded = 3,
            BottomRounded = 12,
            LeftRounded = 5,
            RightRounded = 10,
            TopLeftCut = 16,
            TopRightCut = 32,
            BottomLeftCut = 64,
            BottomRightCut = 128,
            AllCut = 240
        }

        public abstract class TransformationBase : Work.ITransformation
        {
            public virtual string Key => GetType().Name;
        }

        public class CircleTransformation : TransformationBase
        {
            public CircleTransformation()
            {
            }

            public CircleTransformation(double borderSize, string borderHexColor)
            {
            }
        }

        public class RoundedTransformation : TransformationBase
        {
            public RoundedTransformation(double radius)
            {
            }

            public RoundedTransformation(double radius, double cropWidthRatio, double cropHeightRatio)
            {
            }

            public RoundedTransformation(double radius, double cropWidthRatio, double cropHeightRatio, double borderSize, string borderHexColor)
            {
            }
        }

        public class CornersTransformation : TransformationBase
        {
            public CornersTransformation(double cornersSize, CornerTransformType cornersTransformType)
            {
            }

            public CornersTransformation(double topLeftCornerSize, double topRightCornerSize, double bottomLeftCornerSize, double bottomRightSize, CornerTransformType cornersTransformType)
            {
            }
        }

        public class GrayscaleTransformation : TransformationBase
        {
        }

        public class CropTransformation : TransformationBase
        {
            public CropTransformation(double zoomFactor, double xOffset, double yOffset)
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

        public Spanny AppendText(string text) => Append(text);

        public static Android.Text.SpannableString SpanText(string text, params Java.Lang.Object[] spans)
        {
            var spannable = new Android.Text.SpannableString(text);
            foreach (var span in spans)
            {
                spannable.SetSpan(span, 0, spannable.Length(), Android.Text.SpanTypes.ExclusiveExclusive);
            }

            return spannable;
        }
    }
}

namespace SpannyXamarin
{
    /// <summary>
    /// The older Spanny package namespace; helpers over Xamarin.Spanny.Spanny.
    /// </summary>
    public static class SpannyExtensions
    {
        public static Xamarin.Spanny.Spanny ToSpanny(this string text) => new Xamarin.Spanny.Spanny(text);
    }
}

namespace Microsoft.AppCenter
{
    public class ErrorAttachmentLog
    {
        public static ErrorAttachmentLog AttachmentWithText(string text, string fileName) => new ErrorAttachmentLog();
    }

    public static class AppCenter
    {
        public static bool Configured { get; private set; }

        public static void Start(string appSecret, params Type[] services) => Configured = true;

        public static void Configure(string appSecret) => Configured = true;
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
            Console.Error.WriteLine("[device] Crashes.TrackError: " + exception);
            AndroidStub.Device.Record("error", exception?.GetType().Name + ": " + exception?.Message, exception);
        }

        public static Task<bool> HasCrashedInLastSessionAsync() => Task.FromResult(false);
    }
}

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
        }
    }
}

namespace Android.Flexbox
{
    public static class FlexDirection
    {
        public const int Row = 0;
        public const int RowReverse = 1;
        public const int Column = 2;
        public const int ColumnReverse = 3;
    }

    public static class FlexWrap
    {
        public const int NoWrap = 0;
        public const int Wrap = 1;
        public const int WrapReverse = 2;
    }

    public static class JustifyContent
    {
        public const int FlexStart = 0;
        public const int FlexEnd = 1;
        public const int Center = 2;
        public const int SpaceBetween = 3;
        public const int SpaceAround = 4;
        public const int SpaceEvenly = 5;
    }

    public static class AlignItems
    {
        public const int FlexStart = 0;
        public const int FlexEnd = 1;
        public const int Center = 2;
        public const int Baseline = 3;
        public const int Stretch = 4;
    }

    public class FlexboxLayout : ViewGroup
    {
        public FlexboxLayout(Context context) : base(context)
        {
        }

        public FlexboxLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int FlexDirection { get; set; }

        public int FlexWrap { get; set; }

        public int JustifyContent { get; set; }

        public int AlignItems { get; set; }

        public int AlignContent { get; set; }
    }

    public class FlexboxLayoutManager : AndroidX.RecyclerView.Widget.LinearLayoutManager
    {
        public FlexboxLayoutManager(Context context) : base(context)
        {
        }

        public FlexboxLayoutManager(Context context, int flexDirection, int flexWrap) : base(context)
        {
            FlexDirection = flexDirection;
            FlexWrap = flexWrap;
        }

        public int FlexDirection { get; set; }

        public int FlexWrap { get; set; }

        public int JustifyContent { get; set; }

        public int AlignItems { get; set; }
    }
}
