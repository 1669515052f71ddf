// Stand-in for Android.Support.V7.Widget.Toolbar: title, subtitle and the navigation (up) button the host can tap.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V7.Widget
{
    public partial class Toolbar : ViewGroup
    {
        public Toolbar(Context context) : base(context) { }
        public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public Toolbar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Title { get; set; }
        public string Subtitle { get; set; }
        public int PopupTheme { get; set; }
        public void SetTitle(int resId) => Title = Context.GetString(resId);
        public void SetTitleTextColor(Android.Graphics.Color color) { }
        public void SetNavigationIcon(int resId) { }
        public string NavigationContentDescription { get; set; }
        public event EventHandler<NavigationClickEventArgs> NavigationClick;
        public void SetNavigationOnClickListener(View.IOnClickListener listener) => NavigationClick += (s, e) => listener.OnClick(this);

        // Stand-in only: the host taps the navigation (up) button.
        public bool PerformNavigationClick() { if (NavigationClick == null) return false; NavigationClick(this, new NavigationClickEventArgs()); return true; }

        public partial class NavigationClickEventArgs : EventArgs { }
    }
}
