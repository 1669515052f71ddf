// Stand-in for Android.Support.Graphics.Drawable.VectorDrawableCompat (the app only imports the namespace).
using System;
using Android.Runtime;

namespace Android.Support.Graphics.Drawable
{
    public partial class VectorDrawableCompat : Android.Graphics.Drawables.Drawable
    {
        protected VectorDrawableCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
