// Stand-in for Android.OS.Build / Build.VERSION / BuildVersionCodes: the device the host plays (a plain,
// release-keyed Android 9 phone).
using System;
using Android.Runtime;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Base = 1, IceCreamSandwich = 14, JellyBean = 16, JellyBeanMr1 = 17, JellyBeanMr2 = 18, Kitkat = 19, Lollipop = 21,
        LollipopMr1 = 22, M = 23, N = 24, NMr1 = 25, O = 26, OMr1 = 27, P = 28, Q = 29, R = 30
    }

    public partial class Build : Java.Lang.Object
    {
        public Build() { }
        protected Build(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static string Manufacturer => "Google";
        public static string Brand => "google";
        public static string Model => "Pixel 3";
        public static string Device => "blueline";
        public static string Product => "blueline";
        public static string Hardware => "blueline";
        public static string Board => "blueline";
        public static string Tags => "release-keys";
        public static string Type => "user";
        public static string Id => "PSR1.180720.075";
        public static string Serial => "unknown";
        public static string Fingerprint => "google/blueline/blueline:9/PSR1.180720.075/5124027:user/release-keys";

        public partial class VERSION : Java.Lang.Object
        {
            public VERSION() { }
            protected VERSION(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public static BuildVersionCodes SdkInt => BuildVersionCodes.P;
            public static string Sdk => "28";
            public static string Release => "9";
            public static string Incremental => "5124027";
            public static string Codename => "REL";
        }
    }
}
