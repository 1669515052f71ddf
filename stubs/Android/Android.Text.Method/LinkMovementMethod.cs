// Stand-in for Android.Text.Method.IMovementMethod / LinkMovementMethod: marks a TextView's links as tappable.
using System;
using Android.Runtime;

namespace Android.Text.Method
{
    public partial interface IMovementMethod : IJavaObject { }

    public partial class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public LinkMovementMethod() { }
        protected LinkMovementMethod(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
