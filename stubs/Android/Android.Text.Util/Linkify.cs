// Stand-in for Android.Text.Util.Linkify and its MatchOptions (what a TextView's AutoLinkMask turns into links).
using System;
using Android.Runtime;

namespace Android.Text.Util
{
    [Flags]
    public enum MatchOptions { WebUrls = 1, EmailAddresses = 2, PhoneNumbers = 4, MapAddresses = 8, All = 15 }

    public partial class Linkify : Java.Lang.Object
    {
        public Linkify() { }
        protected Linkify(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
