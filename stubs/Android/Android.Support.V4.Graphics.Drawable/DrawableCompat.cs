// Stand-in for Android.Support.V4.Graphics.Drawable.DrawableCompat: tinting a drawable (kept on it as TintColor).
using System;
using Android.Runtime;

namespace Android.Support.V4.Graphics.Drawable
{
    public partial class DrawableCompat : Java.Lang.Object
    {
        protected DrawableCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static Android.Graphics.Drawables.Drawable Wrap(Android.Graphics.Drawables.Drawable drawable) => drawable;
        public static void SetTint(Android.Graphics.Drawables.Drawable drawable, int tint) => drawable.TintColor = tint;
    }
}
