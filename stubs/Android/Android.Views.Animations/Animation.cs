// Stand-in for Android.Views.Animations.Animation, the namespace's base type (the app imports the namespace only).
using System;
using Android.Runtime;

namespace Android.Views.Animations
{
    public abstract partial class Animation : Java.Lang.Object
    {
        protected Animation() { }
        protected Animation(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
