// Stand-in for Android's ActivityThread (the process side of the activity manager): the activity stack and
// the lifecycle calls Android makes when activities start and finish. Everything runs on the main Looper.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public static partial class ActivityThread
    {
        // The package name from the manifest (set by the host).
        public static string PackageName { get; set; }
        public static string VersionName { get; set; } = "1.0";
        public static int VersionCode { get; set; } = 1;
        // The application's label from the manifest (set by the host).
        public static string Label { get; set; }
        public static Application Application { get; private set; }
        // The activity stack, bottom first.
        public static readonly List<Activity> Activities = new List<Activity>();
        public static Activity Top => Activities.Count == 0 ? null : Activities[Activities.Count - 1];
        // Intents that no activity of the app handles, handed to the phone's other apps (DeviceApps), recorded for the host.
        public static readonly List<Intent> ExternalIntents = new List<Intent>();

        static void OnMain(Action a)
        {
            var main = Looper.MainLooper ?? throw new InvalidOperationException("The host's main Looper is not started");
            main.Post(a);
        }

        // Must run on the main Looper.
        public static Application CreateApplication(Type applicationType)
        {
            // Xamarin's [Application] classes are made through their (IntPtr, JniHandleOwnership) constructor
            // the device's locale (a phone set to English, United States), whatever the machine's own
            // (Mono's en-US number format on a phone has two decimals; ICU's here has three)
            var locale = new System.Globalization.CultureInfo("en-US");
            locale.NumberFormat.NumberDecimalDigits = 2;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = locale;
            System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture = locale;
            // Xamarin's runtime sets HOME to the app's files folder, its SpecialFolder.Personal (.NET on Linux: $HOME/Documents)
            var home = System.IO.Path.Combine(Android.Content.Context.DataRoot, "files");
            System.Environment.SetEnvironmentVariable("HOME", home);
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(home, "Documents"));
            var type = applicationType ?? typeof(Application);
            var jni = type.GetConstructor(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic,
                null, new[] { typeof(IntPtr), typeof(Android.Runtime.JniHandleOwnership) }, null);
            var app = jni != null ? (Application)jni.Invoke(new object[] { IntPtr.Zero, Android.Runtime.JniHandleOwnership.DoNotTransfer })
                : (Application)Activator.CreateInstance(type, true);
            Application = app;
            Application.SetCurrent(app);
            app.OnCreate();
            return app;
        }

        public static void StartActivity(Context from, Intent intent, int requestCode)
        {
            var caller = from as Activity;
            OnMain(() => Launch(caller, intent, requestCode));
        }

        internal static void Finish(Activity a) => OnMain(() => Destroy(a));

        // Must run on the main Looper.
        public static Activity Launch(Activity caller, Intent intent, int requestCode)
        {
            if (intent.Component == null || !typeof(Activity).IsAssignableFrom(intent.Component))
            {
                ExternalIntents.Add(intent);
                DeviceApps.Take(caller, intent, requestCode);
                return null;
            }
            var flags = intent.Flags;
            var existing = Activities.LastOrDefault(x => x.GetType() == intent.Component && !x.IsFinishing);
            if (existing != null && (flags & (ActivityFlags.ClearTop | ActivityFlags.SingleTop)) == ActivityFlags.ClearTop && LaunchModeOf(existing) == Android.Content.PM.LaunchMode.Standard)
            {
                // a standard activity cleared to the top is finished with those above it and created anew
                foreach (var old in Activities.Skip(Activities.IndexOf(existing)).Reverse().ToList()) Destroy(old, false);
                existing = null;
            }
            if (existing != null && ((flags & ActivityFlags.ClearTop) != 0 || ((flags & ActivityFlags.SingleTop) != 0 && existing == Top)))
            {
                foreach (var above in Activities.Skip(Activities.IndexOf(existing) + 1).Reverse().ToList()) Destroy(above, false);
                existing.Intent = intent;
                existing.PerformNewIntent(intent);
                if (existing.State != 3) { existing.PerformRestart(); existing.PerformStart(); existing.PerformResume(); }
                return existing;
            }
            var activity = (Activity)Activator.CreateInstance(intent.Component, true);
            activity.Attach(Application ?? (Context)caller);
            activity.Application = Application;
            activity.Intent = intent;
            activity.caller = caller;
            activity.requestCode = requestCode;
            var prev = Top;
            if (prev != null && prev.State == 3) prev.PerformPause();
            var below = Activities.ToList();
            Activities.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing) { Activities.Remove(activity); activity.PerformDestroy(); if (prev != null && prev.State != 3) prev.PerformResume(); return activity; }
            activity.PerformStart();
            activity.PerformResume();
            if (prev != null && prev.State < 5) prev.PerformStop();
            if ((flags & ActivityFlags.ClearTask) != 0)
                foreach (var b in below.AsEnumerable().Reverse()) { Activities.Remove(b); b.PerformDestroy(); }
            else if (prev != null && NoHistory(prev))
            { Activities.Remove(prev); prev.PerformDestroy(); }
            return activity;
        }

        // Must run on the main Looper: destroys every activity (the host uses it before launching again).
        public static void Reset()
        {
            foreach (var a in Activities.AsEnumerable().Reverse().ToList()) Destroy(a, false);
            Activities.Clear();
            ExternalIntents.Clear();
            lock (Dialog.Showing) Dialog.Showing.Clear();
            lock (Android.Widget.Toast.Shown) Android.Widget.Toast.Shown.Clear();
            foreach (var s in Service.Running.Values.ToList()) s.OnDestroy();
            Service.Running.Clear();
            lock (BroadcastReceiver.Registered) BroadcastReceiver.Registered.Clear();
            lock (AlarmManager.Instance.Alarms) { foreach (var t in AlarmManager.Instance.Alarms.Values) t.Dispose(); AlarmManager.Instance.Alarms.Clear(); }
            lock (NotificationManager.Posted) NotificationManager.Posted.Clear();
            lock (DownloadManager.Downloads) DownloadManager.Downloads.Clear();
        }

        static Android.Content.PM.LaunchMode LaunchModeOf(Activity a) => a.GetType().GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().FirstOrDefault()?.LaunchMode ?? Android.Content.PM.LaunchMode.Standard;

        static bool NoHistory(Activity a) => (a.Intent != null && (a.Intent.Flags & ActivityFlags.NoHistory) != 0) || a.GetType().GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(x => x.NoHistory);

        static void Destroy(Activity a, bool resumeBelow = true)
        {
            if (!Activities.Contains(a)) return;
            bool wasTop = a == Top;
            if (a.State == 3) a.PerformPause();
            Activities.Remove(a);
            var below = Top;
            if (wasTop && below != null && resumeBelow)
            {
                if (a.requestCode >= 0 && a.caller == below) below.PerformActivityResult(a.requestCode, a.resultCode, a.resultData);
                if (below.State != 3) { if (below.State == 5) below.PerformRestart(); below.PerformStart(); below.PerformResume(); }
            }
            if (a.State < 5) a.PerformStop();
            a.PerformDestroy();
        }
    }
}
