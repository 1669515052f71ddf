// Stand-in for Android.Content.Context: resources, preferences, services and activity starts of the app.
using System;
using Android.Runtime;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0, WorldReadable = 1, WorldWriteable = 2, Append = 32768, MultiProcess = 4 }

    public abstract partial class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";
        public const string InputMethodService = "input_method";
        public const string ConnectivityService = "connectivity";
        public const string NotificationService = "notification";
        public const string LocationService = "location";
        public const string TelephonyService = "phone";
        public const string ClipboardService = "clipboard";
        public const string AlarmService = "alarm";
        public const string WindowService = "window";
        public const string DownloadService = "download";
        public const string VibratorService = "vibrator";
        public const string AccessibilityService = "accessibility";
        public const string StorageService = "storage";

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => Android.App.ActivityThread.PackageName;
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;
        public virtual Android.Content.Res.Resources.Theme Theme => null;
        public virtual Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        public string GetString(int resId) => Resources.GetString(resId);
        public int GetColor(int id) => Resources.GetColor(id).ToArgb();
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        // The app's private storage: a real folder of the host machine, $ANDROID_APP_DATA or <temp>/health4me-data.
        internal static string DataRoot => Environment.GetEnvironmentVariable("ANDROID_APP_DATA") ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "health4me-data");
        static Java.IO.File Dir(string name) { var path = System.IO.Path.Combine(DataRoot, name); System.IO.Directory.CreateDirectory(path); return new Java.IO.File(path); }
        public virtual Java.IO.File FilesDir => Dir("files");
        public virtual Java.IO.File CacheDir => Dir("cache");
        public virtual Java.IO.File ExternalCacheDir => Dir("external-cache");
        public virtual Java.IO.File GetDir(string name, FileCreationMode mode) => Dir("app_" + name);
        public virtual Java.IO.File GetExternalFilesDir(string type) => Dir(System.IO.Path.Combine("external-files", type ?? ""));
        public virtual Java.IO.File GetFileStreamPath(string name) => new Java.IO.File(FilesDir, name);
        public virtual Android.Content.Res.AssetManager Assets => Android.Content.Res.AssetManager.Instance;
        public virtual ContentResolver ContentResolver => ContentResolver.Instance;
        public virtual void GrantUriPermission(string toPackage, Android.Net.Uri uri, ActivityFlags modeFlags) { }
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs) => new Android.Content.Res.TypedArray(set, attrs);
        public Android.Content.Res.TypedArray ObtainStyledAttributes(Android.Util.IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) => new Android.Content.Res.TypedArray(set, attrs);
        public Android.Content.Res.TypedArray ObtainStyledAttributes(int[] attrs) => new Android.Content.Res.TypedArray(null, attrs);

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService) return Android.Views.LayoutInflater.From(this);
            if (name == AlarmService) return Android.App.AlarmManager.Instance;
            if (name == NotificationService) return Android.App.NotificationManager.Instance;
            if (name == DownloadService) return Android.App.DownloadManager.Instance;
            if (name == InputMethodService) return Android.Views.InputMethods.InputMethodManager.Instance;
            if (name == AccessibilityService) return Android.Views.Accessibility.AccessibilityManager.Instance;
            return LocationOrConnectivityService(name);
        }

        public virtual void StartActivity(Intent intent) => Android.App.ActivityThread.StartActivity(this, intent, -1);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void SendBroadcast(Intent intent) => BroadcastReceiver.Send(this, intent);
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter) { BroadcastReceiver.Register(receiver, filter); return null; }
        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => BroadcastReceiver.Unregister(receiver);
        public virtual ComponentName StartService(Intent service) => Android.App.Service.Start(this, service);
        public virtual bool StopService(Intent service) => Android.App.Service.Stop(service?.Component);
    }

    public partial class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        public ComponentName(Context context, Type type) { PackageName = context?.PackageName; ClassName = type.FullName; }
        protected ComponentName(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string PackageName { get; }
        public string ClassName { get; }
    }
}
