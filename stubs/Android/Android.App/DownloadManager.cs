// Stand-in for Android.App.DownloadManager: requests and completed downloads are recorded for the host
// (DownloadManager.Downloads); nothing is fetched. A completed download added with its notification posts it.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.App
{
    public enum DownloadVisibility { Visible = 0, VisibleNotifyCompleted = 1, Hidden = 2, VisibleNotifyOnlyCompletion = 3 }

    public partial class DownloadManager : Java.Lang.Object
    {
        internal static readonly DownloadManager Instance = new DownloadManager();
        // Stand-in only: what was enqueued or added, by id: the address or file, and the title.
        public static readonly List<KeyValuePair<string, string>> Downloads = new List<KeyValuePair<string, string>>();

        public DownloadManager() { }
        protected DownloadManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        static long Add(string what, string title) { lock (Downloads) { Downloads.Add(new KeyValuePair<string, string>(what, title)); return Downloads.Count; } }

        public long Enqueue(Request request) => Add(request.Uri?.ToString(), request.Title);
        // a completed download shown in the notification shade as Android's download manager posts it (under an id of its
        // own, below the app's): its title, "Download complete"; a tap opens the file
        public long AddCompletedDownload(string title, string description, bool isMediaScannerScannable, string mimeType, string path, long length, bool showNotification)
        {
            long id = Add(path, title);
            if (showNotification)
            {
                var open = new Android.Content.Intent(Android.Content.Intent.ActionView).SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(path)), mimeType);
                NotificationManager.Instance.Notify(int.MinValue + (int)id, new Notification { Title = title, Text = "Download complete", AutoCancel = true,
                    ContentIntent = PendingIntent.GetActivity(ActivityThread.Application, 0, open, 0) });
            }
            return id;
        }

        public partial class Request : Java.Lang.Object
        {
            public Request(Android.Net.Uri uri) { Uri = uri; }
            protected Request(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            internal Android.Net.Uri Uri { get; }
            internal string Title { get; private set; }
            public Request SetTitle(string title) { Title = title; return this; }
            public Request SetDescription(string description) => this;
            public Request SetNotificationVisibility(DownloadVisibility visibility) => this;
            public Request SetMimeType(string mimeType) => this;
            public Request AddRequestHeader(string header, string value) => this;
            public Request SetDestinationInExternalPublicDir(string dirType, string subPath) => this;
        }
    }
}
