// Stand-in for Android.Widget.ImageView and ImageButton: remember the image they were given (no pixels).
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Widget
{
    public partial class ImageView : Android.Views.View
    {
        public ImageView(Context context) : base(context) { }
        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: the drawable resource id set last, or 0.
        public int ImageResource { get; private set; }
        public Drawable Drawable { get; private set; }
        public void SetImageResource(int resId) { ImageResource = resId; Drawable = new Drawable { ResourceId = resId }; }
        public void SetImageDrawable(Drawable drawable) { Drawable = drawable; ImageResource = drawable?.ResourceId ?? 0; }
        public void SetImageBitmap(Android.Graphics.Bitmap bm) { Drawable = new Drawable(); }
        ScaleType scaleType = ScaleType.FitCenter;
        public ScaleType GetScaleType() => scaleType;
        public void SetScaleType(ScaleType scaleType) => this.scaleType = scaleType;
        public bool AdjustViewBounds { get; set; }
        public void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;

        // Xamarin binds the Java enum ImageView.ScaleType as a class with one instance per value.
        public sealed partial class ScaleType : Java.Lang.Object
        {
            readonly string name;
            ScaleType(string name) { this.name = name; }
            public static readonly ScaleType Matrix = new ScaleType("MATRIX"), FitXy = new ScaleType("FIT_XY"), FitStart = new ScaleType("FIT_START"),
                FitCenter = new ScaleType("FIT_CENTER"), FitEnd = new ScaleType("FIT_END"), Center = new ScaleType("CENTER"),
                CenterCrop = new ScaleType("CENTER_CROP"), CenterInside = new ScaleType("CENTER_INSIDE");
            public override string ToString() => name;
        }
        public void SetColorFilter(Android.Graphics.Color color) { }
    }

    public partial class ImageButton : ImageView
    {
        // clickable, as its style makes it
        public ImageButton(Context context) : base(context) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public ImageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected ImageButton(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Graphics
{
    // Stand-in for Android.Graphics.Bitmap: only its size.
    public partial class Bitmap : Java.Lang.Object
    {
        public Bitmap() { }
        protected Bitmap(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
