// Stand-in for Android.Gms.Gcm (Google Cloud Messaging) on a device without Google Play services: no message is ever delivered.
using System;
using Android.OS;
using Android.Runtime;

namespace Android.Gms.Gcm
{
    public abstract partial class GcmListenerService : Android.App.Service
    {
        protected GcmListenerService() { }
        protected GcmListenerService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override IBinder OnBind(Android.Content.Intent intent) => null;
        public virtual void OnMessageReceived(string from, Bundle data) { }
    }
}
