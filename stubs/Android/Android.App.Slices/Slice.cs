// Stand-in for Android.App.Slices (the app only imports the namespace).
using System;
using Android.Runtime;

namespace Android.App.Slices
{
    public sealed partial class Slice : Java.Lang.Object
    {
        Slice(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
