// Stand-in for Android.Content.BroadcastReceiver and IntentFilter: Context.SendBroadcast hands the intent to the
// receiver class it names, else to every receiver registered with a filter that matches its action, on the UI thread.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    public abstract partial class BroadcastReceiver : Java.Lang.Object
    {
        // Stand-in only: the receivers registered through Context.RegisterReceiver, with their filters.
        public static readonly List<KeyValuePair<BroadcastReceiver, IntentFilter>> Registered = new List<KeyValuePair<BroadcastReceiver, IntentFilter>>();

        protected BroadcastReceiver() { }
        protected BroadcastReceiver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract void OnReceive(Context context, Intent intent);

        public Android.App.Result ResultCode { get; set; }
        public string ResultData { get; set; }
        public void AbortBroadcast() { }

        internal static void Register(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (Registered) Registered.Add(new KeyValuePair<BroadcastReceiver, IntentFilter>(receiver, filter));
        }

        internal static void Unregister(BroadcastReceiver receiver)
        {
            lock (Registered)
            {
                if (!Registered.Any(r => r.Key == receiver)) throw new Java.Lang.IllegalArgumentException("Receiver not registered: " + receiver);
                Registered.RemoveAll(r => r.Key == receiver);
            }
        }

        // Delivers the intent (on the UI thread): to a new instance of the receiver class it names, else to the matching registered receivers.
        internal static void Send(Context context, Intent intent)
        {
            List<BroadcastReceiver> targets;
            if (intent.Component != null)
                targets = typeof(BroadcastReceiver).IsAssignableFrom(intent.Component) ? new List<BroadcastReceiver> { (BroadcastReceiver)Activator.CreateInstance(intent.Component, true) } : new List<BroadcastReceiver>();
            else
                lock (Registered) targets = Registered.Where(r => r.Value != null && r.Value.Match(intent)).Select(r => r.Key).ToList();
            var ctx = Android.App.ActivityThread.Application ?? context;
            foreach (var r in targets)
            {
                var main = Looper.MainLooper;
                if (main == null) r.OnReceive(ctx, intent); else main.Post(() => r.OnReceive(ctx, intent));
            }
        }
    }

    public partial class ActivityNotFoundException : Android.Util.AndroidRuntimeException
    {
        public ActivityNotFoundException() { }
        public ActivityNotFoundException(string name) : base(name) { }
        protected ActivityNotFoundException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        readonly List<string> categories = new List<string>();

        public IntentFilter() { }
        public IntentFilter(string action) { AddAction(action); }
        public IntentFilter(IntentFilter o) { actions.AddRange(o.actions); categories.AddRange(o.categories); }
        protected IntentFilter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Priority { get; set; }
        public void AddAction(string action) { if (!actions.Contains(action)) actions.Add(action); }
        public void AddCategory(string category) { if (!categories.Contains(category)) categories.Add(category); }
        public bool HasAction(string action) => actions.Contains(action);
        public int CountActions() => actions.Count;
        public string GetAction(int index) => actions[index];
        // Stand-in only: whether an intent's action is one of the filter's.
        public bool Match(Intent intent) => intent.Action != null && actions.Contains(intent.Action);
    }
}
