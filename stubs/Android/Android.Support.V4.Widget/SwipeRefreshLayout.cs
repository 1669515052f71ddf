// Stand-in for Android.Support.V4.Widget.SwipeRefreshLayout: the host's pull-down fires Refresh and shows the spinner (Refreshing).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    public partial class SwipeRefreshLayout : ViewGroup
    {
        public SwipeRefreshLayout(Context context) : base(context) { }
        public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler Refresh;
        public bool Refreshing { get; set; }
        // Stand-in only: the spinner colours set last (resource ids or ARGB, as the app passes them).
        public int[] ColorScheme { get; private set; }
        public void SetColorSchemeColors(params int[] colors) => ColorScheme = colors;
        public void SetColorSchemeResources(params int[] colorResIds) => ColorScheme = Array.ConvertAll(colorResIds, id => Context.Resources.GetColor(id).ToArgb());
        public virtual bool CanChildScrollUp() => false;

        // Stand-in only: the host pulls the list down.
        public bool HostPullDown()
        {
            if (!Enabled || Refreshing || CanChildScrollUp()) return false;
            Refreshing = true;
            Refresh?.Invoke(this, EventArgs.Empty);
            return true;
        }
    }
}
