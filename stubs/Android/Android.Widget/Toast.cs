// Stand-in for Android.Widget.Toast: a shown toast goes to the host's list of toasts.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Android.Widget
{
    public enum ToastLength { Short = 0, Long = 1 }

    public partial class Toast : Java.Lang.Object
    {
        // Stand-in only: the texts of the toasts shown, in order; the host prints and clears it.
        public static readonly List<string> Shown = new List<string>();

        public Toast(Context context) { }
        protected Toast(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string Text { get; private set; }
        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(context) { Text = text, Duration = duration };
        public static Toast MakeText(Context context, int resId, ToastLength duration) => MakeText(context, context.Resources.GetString(resId), duration);
        public void SetText(string s) => Text = s;
        public void SetGravity(Android.Views.GravityFlags gravity, int xOffset, int yOffset) { }
        public void Show() { lock (Shown) Shown.Add(Text); }
        public void Cancel() { }
    }
}
