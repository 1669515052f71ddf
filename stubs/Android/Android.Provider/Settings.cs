// Stand-in for Android.Provider.Settings.Secure: the device's ANDROID_ID (16 hex digits, the same on every run on this machine).
using System;
using System.Security.Cryptography;
using System.Text;
using Android.Content;
using Android.Runtime;

namespace Android.Provider
{
    public sealed partial class Settings : Java.Lang.Object
    {
        Settings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public sealed partial class Secure : Java.Lang.Object
        {
            public const string AndroidId = "android_id";
            static readonly string androidId = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("android_id:" + Environment.MachineName)), 0, 8).ToLowerInvariant();

            Secure(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public static string GetString(ContentResolver resolver, string name) => name == AndroidId ? androidId : null;
        }
    }
}
