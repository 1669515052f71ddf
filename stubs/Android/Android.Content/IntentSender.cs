// Stand-in for Android.Content.IntentSender: only its SendIntentException, which a Google Play services resolution may throw.
using System;
using Android.Runtime;

namespace Android.Content
{
    public sealed partial class IntentSender : Java.Lang.Object
    {
        IntentSender(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial class SendIntentException : Java.Lang.Exception
        {
            public SendIntentException() { }
            protected SendIntentException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }
    }
}
