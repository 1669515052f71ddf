// Stand-in for Android.App.Service / IntentService: Context.StartService creates the service the intent names
// (once), calls OnCreate and OnStartCommand on the UI thread; StopService / StopSelf call OnDestroy.
// An IntentService runs OnHandleIntent off the UI thread (the host waits for it) and then stops itself.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    [Flags]
    public enum StartCommandFlags { Redelivery = 1, Retry = 2 }

    public abstract partial class Service : ContextWrapper
    {
        // Stand-in only: the services running, by type.
        public static readonly Dictionary<Type, Service> Running = new Dictionary<Type, Service>();
        int lastStartId;

        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public Application Application => ActivityThread.Application;

        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual void OnDestroy() { }
        public abstract IBinder OnBind(Intent intent);
        public virtual bool OnUnbind(Intent intent) => false;
        public virtual void OnTaskRemoved(Intent rootIntent) { }
        public virtual void OnLowMemory() { }

        public void StopSelf() => Stop(GetType());
        public void StopSelf(int startId) { if (startId == lastStartId) StopSelf(); }
        public bool StopSelfResult(int startId) { if (startId != lastStartId) return false; StopSelf(); return true; }
        public void StartForeground(int id, Notification notification) { }
        public void StopForeground(bool removeNotification) { }

        internal static bool IsService(Intent intent) => intent?.Component != null && typeof(Service).IsAssignableFrom(intent.Component);

        // Creates the service if needed and hands it the intent, on the UI thread.
        internal static ComponentName Start(Context from, Intent intent)
        {
            if (!IsService(intent)) return null;
            var type = intent.Component;
            Post(() =>
            {
                if (!Running.TryGetValue(type, out var s))
                {
                    s = (Service)Activator.CreateInstance(type, true);
                    s.Attach(ActivityThread.Application ?? from);
                    Running[type] = s;
                    s.OnCreate();
                }
                s.OnStartCommand(intent, 0, ++s.lastStartId);
            });
            return new ComponentName(from, type);
        }

        internal static bool Stop(Type type)
        {
            if (type == null || !Running.ContainsKey(type)) return false;
            Post(() => { if (Running.TryGetValue(type, out var s)) { Running.Remove(type); s.OnDestroy(); } });
            return true;
        }

        static void Post(Action a) { var main = Looper.MainLooper; if (main == null) a(); else main.Post(a); }
    }

    public abstract partial class IntentService : Service
    {
        protected IntentService() { }
        protected IntentService(string name) { Name = name; }
        protected IntentService(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: the worker name given to the constructor.
        public string Name { get; }
        Task worker = Task.CompletedTask;

        protected abstract void OnHandleIntent(Intent intent);
        public override IBinder OnBind(Intent intent) => null;
        public void SetIntentRedelivery(bool enabled) { }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // one worker, intents in order; the main looper counts the work as pending so the host waits for it
            var main = Looper.MainLooper;
            main?.OperationStarted();
            worker = worker.ContinueWith(_ =>
            {
                try { OnHandleIntent(intent); }
                catch (Exception e) { lock (Looper.Crashes) Looper.Crashes.Add(e); Console.Error.WriteLine("[crash] " + e); }
                finally
                {
                    if (main != null) main.Post(() => StopSelf(startId)); else StopSelf(startId);
                    main?.OperationCompleted();
                }
            }, TaskScheduler.Default);
            return StartCommandResult.NotSticky;
        }
    }
}

namespace Android.OS
{
    public partial interface IBinder : IJavaObject { }

    public partial class Binder : Java.Lang.Object, IBinder
    {
        public Binder() { }
        protected Binder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
