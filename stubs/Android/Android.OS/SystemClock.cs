// Stand-in for Android.OS.SystemClock: uptime and elapsed time since the host started.
using System;
using System.Diagnostics;
using Android.Runtime;

namespace Android.OS
{
    public sealed partial class SystemClock : Java.Lang.Object
    {
        static readonly Stopwatch sinceStart = Stopwatch.StartNew();
        SystemClock(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static long UptimeMillis() => sinceStart.ElapsedMilliseconds;
        public static long ElapsedRealtime() => sinceStart.ElapsedMilliseconds;
        public static long CurrentThreadTimeMillis() => sinceStart.ElapsedMilliseconds;
        public static void Sleep(long ms) => System.Threading.Thread.Sleep((int)ms);
    }
}
