// Stand-in for the Firebase Cloud Messaging binding (Firebase.Iid, Firebase.Messaging) on a device without Google Play services: no token ever arrives, no message is ever delivered.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Firebase.Iid
{
    public partial class FirebaseInstanceId : Java.Lang.Object
    {
        FirebaseInstanceId() { }
        protected FirebaseInstanceId(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();
        // No token until Google Play services hands one out, which never happens here.
        public string Token => null;
    }

    public partial class FirebaseInstanceIdService : Android.App.Service
    {
        public FirebaseInstanceIdService() { }
        protected FirebaseInstanceIdService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override Android.OS.IBinder OnBind(Android.Content.Intent intent) => null;
        public virtual void OnTokenRefresh() { }
    }
}

namespace Firebase.Messaging
{
    public partial class FirebaseMessagingService : Android.App.Service
    {
        public FirebaseMessagingService() { }
        protected FirebaseMessagingService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override Android.OS.IBinder OnBind(Android.Content.Intent intent) => null;
        public virtual void OnMessageReceived(RemoteMessage message) { }
    }

    public sealed partial class RemoteMessage : Java.Lang.Object
    {
        RemoteMessage(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string From { get; }
        public IDictionary<string, string> Data { get; } = new Dictionary<string, string>();
        public Notification GetNotification() => null;

        public partial class Notification : Java.Lang.Object
        {
            protected Notification(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public string Body { get; }
        }
    }
}
