// Stand-in for Android.App.Activity: a screen. The host (ActivityThread) drives its lifecycle; SetContentView
// inflates into the content frame; StartActivity / Finish / SetResult go through the host.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public partial class Activity : ContextWrapper
    {
        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        FrameLayout content;
        internal Activity caller;
        internal int requestCode = -1;
        internal Result resultCode = Result.Canceled;
        internal Intent resultData;
        internal int state; // 0 new, 1 created, 2 started, 3 resumed, 4 paused, 5 stopped, 6 destroyed
        internal Menu optionsMenu;
        FragmentManager fragments;
        readonly Dictionary<int, Fragment> fragmentRequests = new Dictionary<int, Fragment>();

        public FragmentManager FragmentManager => fragments ?? (fragments = new FragmentManager(this, null));

        internal void StartActivityFromFragment(Fragment fragment, Intent intent, int requestCode)
        {
            if (requestCode >= 0) fragmentRequests[requestCode] = fragment;
            StartActivityForResult(intent, requestCode);
        }

        public Intent Intent { get; set; }
        public Application Application { get; internal set; }
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed => state == 6;
        string title;
        bool titleSet;
        // the [Activity] Label (else the [Application] one, else the manifest's) until the app sets a title
        public string Title
        {
            get => titleSet ? title : Android.Content.Res.ResourceTable.Resolve(Label(GetType()) ?? Label(Application?.GetType()) ?? ActivityThread.Label);
            set { title = value; titleSet = true; OnTitleChanged(value); }
        }
        // an AppCompat activity shows its title in its action bar
        internal virtual void OnTitleChanged(string title) { }
        static string Label(Type t) => t == null ? null : t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().FirstOrDefault()?.Label
            ?? t.GetCustomAttributes(typeof(ApplicationAttribute), false).Cast<ApplicationAttribute>().FirstOrDefault()?.Label;
        public void SetTitle(int titleId) => Title = GetString(titleId);
        public Activity Parent => null;
        public ComponentName CallingActivity => caller == null || requestCode < 0 ? null : new ComponentName(this, caller.GetType());
        public virtual LayoutInflater LayoutInflater => LayoutInflater.From(this);
        public virtual MenuInflater MenuInflater => new MenuInflater(this);
        public Window Window { get; } = new Window();
        public IWindowManager WindowManager => Window.WindowManager;
        public ScreenOrientation RequestedOrientation { get; set; } = ScreenOrientation.Unspecified;
        public ComponentName ComponentName => new ComponentName(this, GetType());
        public virtual View CurrentFocus => null;
        // Stand-in only: the content frame (android.R.id.content) with the activity's views.
        public FrameLayout ContentFrame => content ?? (content = new FrameLayout(this) { Id = Android.Resource.Id.Content });
        // Stand-in only: the options menu the activity made, or null.
        public IMenu OptionsMenu => optionsMenu;

        public override Java.Lang.Object GetSystemService(string name) => name == LayoutInflaterService ? LayoutInflater : base.GetSystemService(name);

        public virtual void SetContentView(int layoutResID) { ContentFrame.RemoveAllViews(); LayoutInflater.Inflate(layoutResID, ContentFrame, true); }
        public virtual void SetContentView(View view) { ContentFrame.RemoveAllViews(); ContentFrame.AddView(view, new ViewGroup.LayoutParams(-1, -1)); }
        public View FindViewById(int id) => ContentFrame.FindViewById(id);
        public T FindViewById<T>(int id) where T : View => (T)ContentFrame.FindViewById(id);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnPostCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPostResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        public virtual void OnBackPressed() { if (fragments == null || !fragments.PopBackStackImmediate()) Finish(); }
        public virtual bool OnCreateOptionsMenu(IMenu menu) => true;
        public virtual bool OnPrepareOptionsMenu(IMenu menu) => true;
        public virtual bool OnOptionsItemSelected(IMenuItem item) => fragments != null && fragments.DispatchOptionsItemSelected(item);
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual void OnWindowFocusChanged(bool hasFocus) { }
        public virtual void OnUserInteraction() { }

        internal virtual void PerformCreate(Bundle b) { state = 1; OnCreate(b); OnPostCreate(b); fragments?.SetHostState(2); }
        internal virtual void PerformStart() { state = 2; fragments?.ExecutePendingTransactions(); OnStart(); fragments?.SetHostState(3); }
        internal void PerformRestart() { OnRestart(); }
        internal virtual void PerformResume() { state = 3; OnResume(); OnPostResume(); fragments?.ExecutePendingTransactions(); fragments?.SetHostState(4); InvalidateOptionsMenu(); }
        internal virtual void PerformPause() { fragments?.SetHostState(3); state = 4; OnPause(); }
        internal virtual void PerformStop() { fragments?.SetHostState(2); state = 5; OnStop(); }
        internal virtual void PerformDestroy() { fragments?.SetHostState(0); state = 6; OnDestroy(); Dialog.RemoveWindowsOf(this); }
        internal void PerformNewIntent(Intent i) => OnNewIntent(i);
        internal void PerformActivityResult(int code, Result result, Intent data)
        {
            if (fragmentRequests.TryGetValue(code, out var f)) { fragmentRequests.Remove(code); f.OnActivityResult(code, result, data); }
            else OnActivityResult(code, result, data);
        }
        internal int State => state;

        public virtual void InvalidateOptionsMenu()
        {
            var m = new Menu();
            if (OnCreateOptionsMenu(m) && OnPrepareOptionsMenu(m)) optionsMenu = m; else optionsMenu = null;
            if (optionsMenu != null && fragments != null) fragments.DispatchCreateOptionsMenu(optionsMenu, MenuInflater);
        }

        public override void StartActivity(Intent intent) => ActivityThread.StartActivity(this, intent, -1);
        public virtual void StartActivityForResult(Intent intent, int requestCode) => ActivityThread.StartActivity(this, intent, requestCode);
        public void StartActivityForResult(Type activityType, int requestCode) => StartActivityForResult(new Intent(this, activityType), requestCode);
        public void SetResult(Result resultCode) { this.resultCode = resultCode; resultData = null; }
        public void SetResult(Result resultCode, Intent data) { this.resultCode = resultCode; resultData = data; }
        public virtual void Finish() { if (IsFinishing) return; IsFinishing = true; ActivityThread.Finish(this); }
        public void FinishAffinity() { foreach (var a in ActivityThread.Activities.ToArray()) a.Finish(); }
        public void FinishAndRemoveTask() => FinishAffinity();
        public bool MoveTaskToBack(bool nonRoot) => true;
        public void OverridePendingTransition(int enterAnim, int exitAnim) { }

        public void RunOnUiThread(Action action)
        {
            var main = Looper.MainLooper;
            if (main == null || main.IsCurrentThread) action(); else main.Post(action);
        }

        // permissions are granted
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var granted = new Permission[permissions.Length];
            Looper.MainLooper.Post(() => OnRequestPermissionsResult(requestCode, permissions, granted));
        }
        public Permission CheckSelfPermission(string permission) => Permission.Granted;
        public bool ShouldShowRequestPermissionRationale(string permission) => false;
    }
}

namespace Android.Content.PM
{
    public enum Permission { Granted = 0, Denied = -1 }
}

namespace Android
{
    // Stand-in for Android.Resource (android.R): the framework ids the app uses.
    public partial class Resource
    {
        public partial class Id
        {
            public const int Content = 0x01020002;
            public const int Home = 0x0102002c;
            public const int Text1 = 0x01020014;
            public const int Text2 = 0x01020015;
            public const int Message = 0x0102000b;
        }
    }
}

namespace Android.Views
{
    [Flags]
    public enum WindowManagerFlags { KeepScreenOn = 128, Fullscreen = 1024, Secure = 8192, DrawsSystemBarBackgrounds = unchecked((int)0x80000000), TranslucentStatus = 67108864 }

    // Stand-in for Android.Views.Window: accepts the flags and modes the app sets.
    public partial class Window : Java.Lang.Object
    {
        public Window() { }
        protected Window(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public WindowManagerFlags Flags { get; private set; }
        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;
        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask) => Flags = (Flags & ~mask) | (flags & mask);
        public void SetSoftInputMode(SoftInput mode) { }
        public void SetStatusBarColor(Android.Graphics.Color color) { }
        public bool RequestFeature(WindowFeatures featureId) => true;
        public void SetBackgroundDrawableResource(int resId) { }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable drawable) { }
        public void SetLayout(int width, int height) { }
        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();
        public IWindowManager WindowManager => HostWindowManager.Instance;
    }

    public enum WindowFeatures { OptionsPanel = 0, NoTitle = 1, Progress = 2, LeftIcon = 3, RightIcon = 4, IndeterminateProgress = 5, ContextMenu = 6, CustomTitle = 7, ActionBar = 8, ActionBarOverlay = 9, ActionModeOverlay = 10 }

    public partial class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(-1, -1) { }
        protected WindowManagerLayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public GravityFlags Gravity { get; set; }
        public float DimAmount { get; set; }
        public WindowManagerFlags Flags { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
    }

    public partial interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
    }

    // Stand-in only: the one window manager of the host.
    internal sealed class HostWindowManager : Java.Lang.Object, IWindowManager
    {
        internal static readonly HostWindowManager Instance = new HostWindowManager();
        public Display DefaultDisplay { get; } = new Display();
    }

    // Stand-in for Android.Views.Display: the host's screen (see DisplayMetrics.Screen).
    public partial class Display : Java.Lang.Object
    {
        internal Display() { }
        protected Display(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void GetMetrics(Android.Util.DisplayMetrics outMetrics) => outMetrics.SetTo(Android.Util.DisplayMetrics.Screen);
        public void GetSize(Android.Graphics.Point outSize) { var m = Android.Util.DisplayMetrics.Screen; outSize.X = m.WidthPixels; outSize.Y = m.HeightPixels; }
        public int Width => Android.Util.DisplayMetrics.Screen.WidthPixels;
        public int Height => Android.Util.DisplayMetrics.Screen.HeightPixels;
        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;
    }

    public enum SurfaceOrientation { Rotation0 = 0, Rotation90 = 1, Rotation180 = 2, Rotation270 = 3 }
}
