// Stand-in for Android.App.Notification (and its Builder / styles) and NotificationManager: a posted
// notification goes to the host's list (NotificationManager.Posted), kept by id until cancelled.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public partial class Notification : Java.Lang.Object
    {
        public Notification() { }
        protected Notification(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Icon { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public bool AutoCancel { get; set; }
        public PendingIntent ContentIntent { get; set; }
        public string ChannelId { get; set; }

        public partial class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            public Builder(Context context) { }
            public Builder(Context context, string channelId) { n.ChannelId = channelId; }
            protected Builder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public Builder SetSmallIcon(int icon) { n.Icon = icon; return this; }
            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetAutoCancel(bool autoCancel) { n.AutoCancel = autoCancel; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetStyle(Style style) { if (style is BigTextStyle b && b.Text != null) n.Text = b.Text; return this; }
            public Builder SetPriority(int pri) => this;
            public Builder SetChannelId(string channelId) { n.ChannelId = channelId; return this; }
            public Notification Build() => n;
        }

        public abstract partial class Style : Java.Lang.Object
        {
            protected Style() { }
            protected Style(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }

        public partial class BigTextStyle : Style
        {
            public BigTextStyle() { }
            protected BigTextStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            internal string Text;
            public BigTextStyle BigText(string text) { Text = text; return this; }
            public BigTextStyle SetBigContentTitle(string title) => this;
        }
    }

    public partial class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();
        // Stand-in only: the notifications posted and not cancelled, by id.
        public static readonly SortedDictionary<int, Notification> Posted = new SortedDictionary<int, Notification>();

        public NotificationManager() { }
        protected NotificationManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static NotificationManager FromContext(Context context) => Instance;
        public void Notify(int id, Notification notification) { lock (Posted) Posted[id] = notification; }
        public void Notify(string tag, int id, Notification notification) => Notify(id, notification);
        public void Cancel(int id) { lock (Posted) Posted.Remove(id); }
        public void CancelAll() { lock (Posted) Posted.Clear(); }
    }
}
