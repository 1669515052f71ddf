// Stand-in for Android.Support.V4.Content.LocalBroadcastManager: receivers registered with it get the intents sent
// through it (on the UI thread), apart from the app-wide broadcasts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.Support.V4.Content
{
    public partial class LocalBroadcastManager : Java.Lang.Object
    {
        static LocalBroadcastManager instance;
        readonly Context context;
        readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> receivers = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        LocalBroadcastManager(Context context) { this.context = context; }
        protected LocalBroadcastManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static LocalBroadcastManager GetInstance(Context context) => instance ?? (instance = new LocalBroadcastManager(Android.App.ActivityThread.Application ?? context));

        public void RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (receivers) receivers.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
        }

        public void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (receivers) receivers.RemoveAll(r => r.Key == receiver);
        }

        public bool SendBroadcast(Intent intent)
        {
            List<BroadcastReceiver> targets;
            lock (receivers) targets = receivers.Where(r => r.Value != null && r.Value.Match(intent)).Select(r => r.Key).ToList();
            foreach (var r in targets)
            {
                var main = Looper.MainLooper;
                if (main == null) r.OnReceive(context, intent); else main.Post(() => r.OnReceive(context, intent));
            }
            return targets.Count > 0;
        }
    }
}
