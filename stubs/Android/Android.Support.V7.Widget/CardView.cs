// Stand-in for Android.Support.V7.Widget.CardView: a FrameLayout (no card drawing).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Support.V7.Widget
{
    public partial class CardView : Android.Widget.FrameLayout
    {
        public CardView(Context context) : base(context) { }
        public CardView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public CardView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected CardView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public float Radius { get; set; }
        public float CardElevation { get; set; }
        public void SetCardBackgroundColor(Android.Graphics.Color color) => SetBackgroundColor(color);
    }
}
