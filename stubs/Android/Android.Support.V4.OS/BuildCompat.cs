// Stand-in for Android.Support.V4.OS (the app only imports the namespace): BuildCompat.
using System;
using Android.Runtime;

namespace Android.Support.V4.OS
{
    public partial class BuildCompat : Java.Lang.Object
    {
        protected BuildCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
