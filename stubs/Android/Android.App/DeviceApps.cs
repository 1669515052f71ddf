// Stand-in for the apps a phone has beside this one: camera, gallery, browser, dialer, store, mail and maps.
// Resolve names the app that takes an intent (PackageManager asks it); Take hands the intent over when the app
// starts it (ActivityThread keeps it in ExternalIntents, the host prints it). To a caller waiting for a result the camera
// answers OK after writing its picture (Android.Graphics.BlankPicture) where the intent's output extra says, the gallery
// OK with the Uri of a picture (the first image of the folder $ANDROID_GALLERY, else a blank one it holds in shared
// storage), the others Canceled, as when the user comes back from them.
using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.Content.PM;

namespace Android.App
{
    public static class DeviceApps
    {
        static readonly string[] Camera = { "com.android.camera2", "com.android.camera.CaptureActivity" };
        static readonly string[] Gallery = { "com.android.gallery3d", "com.android.gallery3d.app.GalleryActivity" };
        static readonly string[] Browser = { "com.android.chrome", "com.google.android.apps.chrome.Main" };
        static readonly string[] Dialer = { "com.android.dialer", "com.android.dialer.DialtactsActivity" };
        static readonly string[] Store = { "com.android.vending", "com.google.android.finsky.activities.MainActivity" };
        static readonly string[] Mail = { "com.google.android.gm", "com.google.android.gm.ComposeActivityGmailExternal" };
        static readonly string[] Maps = { "com.google.android.apps.maps", "com.google.android.maps.MapsActivity" };
        static readonly string[][] All = { Camera, Gallery, Browser, Dialer, Store, Mail, Maps };

        // The app that takes the intent (package and activity), or null when the phone has none.
        public static ResolveInfo Resolve(Intent intent)
        {
            var app = intent.ComponentName != null ? All.FirstOrDefault(a => a[0] == intent.ComponentName.PackageName) : Find(intent);
            return app == null ? null : new ResolveInfo { ActivityInfo = new ActivityInfo { Name = app[1], PackageName = app[0], ApplicationInfo = new ApplicationInfo { PackageName = app[0] } } };
        }

        static string[] Find(Intent intent)
        {
            var scheme = intent.Data?.Scheme?.ToLowerInvariant();
            switch (intent.Action)
            {
                case Android.Provider.MediaStore.ActionImageCapture: return Camera;
                case Intent.ActionPick:
                case Intent.ActionGetContent:
                    return intent.Type?.StartsWith("image/") == true || intent.Data?.ToString().StartsWith(Android.Provider.MediaStore.Images.Media.ExternalContentUri.ToString()) == true ? Gallery : null;
                case Intent.ActionDial: return scheme == null || scheme == "tel" ? Dialer : null;
                case Intent.ActionCall: return scheme == "tel" ? Dialer : null;
                case Intent.ActionSendto: return scheme == "mailto" ? Mail : null;
                case Intent.ActionSend:
                case Intent.ActionSendMultiple: return Mail;
                case Intent.ActionView:
                    if (scheme == "tel") return Dialer;
                    if (scheme == "mailto") return Mail;
                    if (scheme == "market" || (scheme == "https" && intent.Data.Host == "play.google.com" && intent.Data.Path.StartsWith("/store"))) return Store;
                    if (scheme == "geo") return Maps;
                    return scheme == "http" || scheme == "https" ? Browser : null;
            }
            return null;
        }

        // Must run on the main Looper: the app started an intent that is not one of its own activities.
        internal static void Take(Activity caller, Intent intent, int requestCode)
        {
            if (caller == null || requestCode < 0) return;
            var app = Resolve(intent)?.ActivityInfo.PackageName;
            if (app == Camera[0])
            {
                if (intent.GetParcelableExtra(Android.Provider.MediaStore.ExtraOutput) is Android.Net.Uri output)
                    using (var s = ContentResolver.Instance.OpenOutputStream(output)) { var jpeg = Android.Graphics.BlankPicture.Jpeg(640, 480); s.Write(jpeg, 0, jpeg.Length); }
                caller.PerformActivityResult(requestCode, Result.Ok, null);
            }
            else if (app == Gallery[0])
                caller.PerformActivityResult(requestCode, Result.Ok, new Intent().SetData(Picture()));
            else
                caller.PerformActivityResult(requestCode, Result.Canceled, null);
        }

        // The gallery's picture as a media content Uri (ContentResolver opens it).
        static Android.Net.Uri Picture()
        {
            var folder = System.Environment.GetEnvironmentVariable("ANDROID_GALLERY");
            var path = string.IsNullOrEmpty(folder) || !Directory.Exists(folder) ? null : Directory.GetFiles(folder).OrderBy(f => f, StringComparer.Ordinal)
                .FirstOrDefault(f => new[] { ".jpg", ".jpeg", ".png", ".gif" }.Contains(Path.GetExtension(f).ToLowerInvariant()));
            if (path == null)
            {
                path = Path.Combine(Android.OS.Environment.Root, "DCIM", "Camera", "IMG_0001.jpg");
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (!File.Exists(path)) File.WriteAllBytes(path, Android.Graphics.BlankPicture.Jpeg(640, 480));
            }
            lock (ContentResolver.Files)
            {
                var uri = ContentResolver.Files.FirstOrDefault(kv => kv.Value == path && kv.Key.StartsWith("content://media/")).Key
                    ?? Android.Provider.MediaStore.Images.Media.ExternalContentUri + "/" + (ContentResolver.Files.Keys.Count(k => k.StartsWith("content://media/")) + 1);
                ContentResolver.Files[uri] = path;
                return Android.Net.Uri.Parse(uri);
            }
        }

        // Stand-in only: the intent as the host prints it: the app that took it, its action, data and extras.
        public static string Describe(Intent intent)
        {
            var extras = intent.Extras;
            var text = (Resolve(intent)?.ActivityInfo.PackageName ?? "no app") + ": " + intent.Action + (intent.Data == null ? "" : " " + intent.Data)
                + (intent.Type == null ? "" : " (" + intent.Type + ")");
            if (extras != null)
                foreach (var kv in extras.Values)
                    text += "\n   " + kv.Key + " = " + (kv.Value is System.Collections.IEnumerable e && !(kv.Value is string) ? string.Join(", ", e.Cast<object>()) : kv.Value);
            return text;
        }
    }
}
