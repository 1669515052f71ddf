// Stand-in for Android.OS.Handler: posts actions / runnables onto a Looper's queue (the UI thread by default);
// RemoveCallbacks cancels those not run yet.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    public partial class Handler : Java.Lang.Object
    {
        readonly Looper looper;
        sealed class Pending { public object Key; public bool Cancelled; }
        readonly List<Pending> pending = new List<Pending>();

        public Handler() { looper = Looper.MyLooper() ?? Looper.MainLooper; }
        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
        protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { looper = Looper.MainLooper; }

        public Looper Looper => looper;

        bool Schedule(object key, Action run, long delayMillis)
        {
            var p = new Pending { Key = key };
            lock (pending) pending.Add(p);
            Action a = () => { lock (pending) pending.Remove(p); if (!p.Cancelled) run(); };
            if (delayMillis <= 0) looper.Post(a); else looper.PostDelayed(a, delayMillis);
            return true;
        }

        void Cancel(Func<object, bool> match)
        {
            lock (pending) foreach (var p in pending.ToArray()) if (match(p.Key)) { p.Cancelled = true; pending.Remove(p); }
        }

        public bool Post(Action action) => Schedule(action, action, 0);
        public bool PostDelayed(Action action, long delayMillis) => Schedule(action, action, delayMillis);
        public bool Post(Java.Lang.IRunnable r) => Schedule(r, r.Run, 0);
        public bool PostDelayed(Java.Lang.IRunnable r, long delayMillis) => Schedule(r, r.Run, delayMillis);
        public void RemoveCallbacks(Action action) => Cancel(k => Equals(k, action));
        public void RemoveCallbacks(Java.Lang.IRunnable r) => Cancel(k => Equals(k, r));
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) { if (token == null) Cancel(k => true); }
    }
}
