// Stand-in for Android.Text.Format.DateFormat (the app only imports the namespace).
using System;
using Android.Runtime;

namespace Android.Text.Format
{
    public partial class DateFormat : Java.Lang.Object
    {
        public DateFormat() { }
        protected DateFormat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
