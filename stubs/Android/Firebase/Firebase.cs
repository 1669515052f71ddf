// Stand-in for the Firebase Cloud Messaging binding (Firebase.Iid, Firebase.Messaging) on a device without Google Play
// services: no token ever arrives; a push message arrives when the host delivers one, as Google Play services would.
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
    // Google Play services hands a push message to the app's service as an intent ("com.google.firebase.MESSAGING_EVENT")
    // whose extras are the message: "from", "gcm.notification.body" and the data pairs; the service turns it into a
    // RemoteMessage and calls OnMessageReceived off the UI thread, one message after another.
    public partial class FirebaseMessagingService : Android.App.IntentService
    {
        // Stand-in only: the action of that intent.
        public const string MessagingEvent = "com.google.firebase.MESSAGING_EVENT";

        public FirebaseMessagingService() { }
        protected FirebaseMessagingService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override Android.OS.IBinder OnBind(Android.Content.Intent intent) => null;
        public virtual void OnMessageReceived(RemoteMessage message) { }
        protected override void OnHandleIntent(Android.Content.Intent intent)
        {
            if (intent?.Action == MessagingEvent) OnMessageReceived(new RemoteMessage(intent.Extras ?? new Android.OS.Bundle()));
        }
    }

    public sealed partial class RemoteMessage : Java.Lang.Object
    {
        readonly Notification notification;

        RemoteMessage(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        internal RemoteMessage(Android.OS.Bundle extras)
        {
            From = extras.GetString("from");
            foreach (var key in extras.KeySet())
                if (key != "from" && key != "collapse_key" && !key.StartsWith("google.") && !key.StartsWith("gcm.")) Data[key] = extras.GetString(key);
            if (extras.ContainsKey("gcm.notification.body")) notification = new Notification(extras.GetString("gcm.notification.body"));
        }

        public string From { get; }
        public IDictionary<string, string> Data { get; } = new Dictionary<string, string>();
        public Notification GetNotification() => notification;

        public partial class Notification : Java.Lang.Object
        {
            internal Notification(string body) { Body = body; }
            protected Notification(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public string Body { get; }
        }
    }
}
