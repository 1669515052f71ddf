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

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Context ApplicationContext => Android.App.Application.Context;
        public virtual string PackageName => Android.App.ActivityThread.PackageName;
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.System;
        public virtual Android.Content.Res.Resources.Theme Theme => null;
        public virtual Android.Content.PM.PackageManager PackageManager { get; } = new Android.Content.PM.PackageManager();

        public string GetString(int resId) => Resources.GetString(resId);
        public string GetString(int resId, params Java.Lang.Object[] formatArgs) => Resources.GetString(resId, formatArgs);

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferences.Get(name);

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            if (name == LayoutInflaterService) return Android.Views.LayoutInflater.From(this);
            return null;
        }

        public virtual void StartActivity(Intent intent) => Android.App.ActivityThread.StartActivity(this, intent, -1);
        public void StartActivity(Type type) => StartActivity(new Intent(this, type));
        public virtual void SendBroadcast(Intent intent) { }
        public virtual ComponentName StartService(Intent service) => null;
        public virtual bool StopService(Intent service) => true;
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
