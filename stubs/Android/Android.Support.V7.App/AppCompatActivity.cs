// Stand-in for Android.Support.V7.App.AppCompatActivity and ActionBar: the action bar is the Toolbar
// given to SetSupportActionBar (or a plain title holder); its title is the activity's (first the [Activity] Label) until the app sets its own.
using System;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;

namespace Android.Support.V7.App
{
    public partial class AppCompatActivity : FragmentActivity
    {
        ActionBar actionBar;

        public AppCompatActivity() { }
        protected AppCompatActivity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public ActionBar SupportActionBar { get { if (actionBar == null) { actionBar = new ActionBar(null); actionBar.SetWindowTitle(Title); } return actionBar; } }
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar)
        {
            actionBar = new ActionBar(toolbar);
            if (toolbar != null && string.IsNullOrEmpty(toolbar.Title)) toolbar.Title = Title;
            if (toolbar != null) toolbar.NavigationClick += (s, e) => { if (!OnSupportNavigateUp()) OnOptionsItemSelected(new MenuItem(Android.Resource.Id.Home, "Up")); };
        }
        public virtual bool OnSupportNavigateUp() => false;
        internal override void OnTitleChanged(string title) => actionBar?.SetWindowTitle(title);
        public AppCompatDelegate Delegate => new AppCompatDelegate(this);
    }

    // Stand-in for Android.Support.V7.App.AppCompatDelegate: hands its calls to the activity.
    public partial class AppCompatDelegate : Java.Lang.Object
    {
        readonly AppCompatActivity activity;
        internal AppCompatDelegate(AppCompatActivity activity) { this.activity = activity; }
        protected AppCompatDelegate(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ActionBar SupportActionBar => activity.SupportActionBar;
        public void SetSupportActionBar(Android.Support.V7.Widget.Toolbar toolbar) => activity.SetSupportActionBar(toolbar);
        public static bool CompatVectorFromResourcesEnabled { get; set; }
    }

    public partial class ActionBar : Java.Lang.Object
    {
        readonly Android.Support.V7.Widget.Toolbar toolbar;
        string title;
        internal ActionBar(Android.Support.V7.Widget.Toolbar toolbar) { this.toolbar = toolbar; }
        protected ActionBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        bool titleSet;
        public string Title { get => toolbar != null ? toolbar.Title : title; set { titleSet = true; if (toolbar != null) toolbar.Title = value; else title = value; } }
        // the activity's title, until the app gives the bar one of its own (as the Toolbar's wrapper does)
        internal void SetWindowTitle(string windowTitle) { if (!titleSet) { Title = windowTitle; titleSet = false; } }
        public string Subtitle { get; set; }
        public bool IsShowing { get; private set; } = true;
        public View CustomView { get; private set; }
        public bool DisplayHomeAsUp { get; private set; }
        public void Show() { IsShowing = true; if (toolbar != null) toolbar.Visibility = ViewStates.Visible; }
        public void Hide() { IsShowing = false; if (toolbar != null) toolbar.Visibility = ViewStates.Gone; }
        public void SetTitle(int resId) => Title = Android.App.Application.Context?.GetString(resId);
        public void SetDisplayHomeAsUpEnabled(bool showHomeAsUp) => DisplayHomeAsUp = showHomeAsUp;
        public void SetHomeButtonEnabled(bool enabled) { }
        public void SetDisplayShowHomeEnabled(bool showHome) { }
        public void SetDisplayShowTitleEnabled(bool showTitle) { }
        public void SetDisplayShowCustomEnabled(bool showCustom) { }
        public void SetHomeAsUpIndicator(int resId) { }
        public void SetHomeAsUpIndicator(Android.Graphics.Drawables.Drawable indicator) { }
        public void SetHomeActionContentDescription(string description) { }
        public void SetBackgroundDrawable(Android.Graphics.Drawables.Drawable d) { }
        public void SetCustomView(View view) => CustomView = view;
        public void SetCustomView(int resId) => CustomView = LayoutInflater.From(Android.App.Application.Context).Inflate(resId, null);
        public float Elevation { get; set; }
    }
}
