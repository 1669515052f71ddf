// Stand-in for Android.OS.Handler: posts actions onto a Looper's queue (the UI thread by default).
using System;
using Android.Runtime;

namespace Android.OS
{
    public partial class Handler : Java.Lang.Object
    {
        readonly Looper looper;

        public Handler() { looper = Looper.MyLooper() ?? Looper.MainLooper; }
        public Handler(Looper looper) { this.looper = looper ?? Looper.MainLooper; }
        protected Handler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { looper = Looper.MainLooper; }

        public Looper Looper => looper;

        public bool Post(Action action) { looper.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { looper.PostDelayed(action, delayMillis); return true; }
        public void RemoveCallbacksAndMessages(Java.Lang.Object token) { }
    }
}
