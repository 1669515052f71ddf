// Stand-in for Android.App.AlarmManager and PendingIntent: an alarm fires its PendingIntent at its time (Rtc: wall
// clock, ElapsedRealtime: since the host started) on the UI thread; a repeating one again after each interval.
// A PendingIntent starts its activity / service or sends its broadcast when sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public enum AlarmType { RtcWakeup = 0, Rtc = 1, ElapsedRealtimeWakeup = 2, ElapsedRealtime = 3 }

    [Flags]
    public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x08000000, Immutable = 0x04000000 }

    public partial class AlarmManager : Java.Lang.Object
    {
        public const long IntervalFifteenMinutes = 900000, IntervalHalfHour = 1800000, IntervalHour = 3600000, IntervalDay = 86400000;
        internal static readonly AlarmManager Instance = new AlarmManager();
        static readonly DateTime started = DateTime.UtcNow;
        // Stand-in only: the alarms set and not yet fired or cancelled.
        public readonly Dictionary<PendingIntent, Timer> Alarms = new Dictionary<PendingIntent, Timer>();

        public AlarmManager() { }
        protected AlarmManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        static long Delay(AlarmType type, long triggerAtMillis)
        {
            long now = type == AlarmType.Rtc || type == AlarmType.RtcWakeup
                ? DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() : (long)(DateTime.UtcNow - started).TotalMilliseconds;
            return Math.Max(0, triggerAtMillis - now);
        }

        void Schedule(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation)
        {
            Cancel(operation);
            var timer = new Timer(_ =>
            {
                if (intervalMillis <= 0) lock (Alarms) Alarms.Remove(operation);
                var main = Looper.MainLooper;
                if (main == null) operation.Send(); else main.Post(() => operation.Send());
            });
            lock (Alarms) Alarms[operation] = timer;
            timer.Change(Delay(type, triggerAtMillis), intervalMillis > 0 ? intervalMillis : Timeout.Infinite);
        }

        public void Set(AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, 0, operation);
        public void SetExact(AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, 0, operation);
        public void SetAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, 0, operation);
        public void SetExactAndAllowWhileIdle(AlarmType type, long triggerAtMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, 0, operation);
        public void SetRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, intervalMillis, operation);
        public void SetInexactRepeating(AlarmType type, long triggerAtMillis, long intervalMillis, PendingIntent operation) => Schedule(type, triggerAtMillis, intervalMillis, operation);

        public void Cancel(PendingIntent operation)
        {
            lock (Alarms)
            {
                var same = Alarms.Keys.Where(p => p.Equals(operation)).ToList();
                foreach (var p in same) { Alarms[p].Dispose(); Alarms.Remove(p); }
            }
        }
    }

    public sealed partial class PendingIntent : Java.Lang.Object
    {
        enum Kind { Activity, Broadcast, Service }
        readonly Kind kind;
        readonly int requestCode;
        Context context;

        PendingIntent(Kind kind, Context context, int requestCode, Intent intent) { this.kind = kind; this.context = context; this.requestCode = requestCode; Intent = intent; }
        PendingIntent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: the intent it sends.
        public Intent Intent { get; private set; }
        public string CreatorPackage => context?.PackageName;

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kind.Activity, context, requestCode, intent);
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kind.Broadcast, context, requestCode, intent);
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(Kind.Service, context, requestCode, intent);

        public void Send()
        {
            var ctx = (Context)ActivityThread.Application ?? context;
            if (kind == Kind.Activity) { var i = new Intent(Intent); i.AddFlags(ActivityFlags.NewTask); ActivityThread.StartActivity(ctx, i, -1); }
            else if (kind == Kind.Broadcast) BroadcastReceiver.Send(ctx, Intent);
            else Service.Start(ctx, Intent);
        }

        public void Cancel() => AlarmManager.Instance.Cancel(this);

        // Android: two PendingIntents are equal when their kind, request code, action and target are.
        public override bool Equals(object obj) => obj is PendingIntent p && p.kind == kind && p.requestCode == requestCode
            && p.Intent?.Action == Intent?.Action && p.Intent?.Component == Intent?.Component;
        public override int GetHashCode() => (int)kind ^ requestCode ^ (Intent?.Action?.GetHashCode() ?? 0);
    }
}
