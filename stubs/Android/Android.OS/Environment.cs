// Stand-in for Android.OS.Environment: the shared ("external") storage is a real folder of the host machine,
// $ANDROID_EXTERNAL_STORAGE or <temp>/health4me-sdcard, always mounted.
using System;
using Android.Runtime;

namespace Android.OS
{
    public partial class Environment : Java.Lang.Object
    {
        public Environment() { }
        protected Environment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public const string MediaMounted = "mounted";
        public const string MediaMountedReadOnly = "mounted_ro";
        public const string MediaRemoved = "removed";

        public static string DirectoryDownloads => "Download";
        public static string DirectoryPictures => "Pictures";
        public static string DirectoryDocuments => "Documents";
        public static string DirectoryDcim => "DCIM";
        public static string DirectoryMovies => "Movies";
        public static string DirectoryMusic => "Music";

        // Stand-in only: the folder that plays the shared storage.
        public static string Root => System.Environment.GetEnvironmentVariable("ANDROID_EXTERNAL_STORAGE")
            ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "health4me-sdcard");

        public static string ExternalStorageState => MediaMounted;
        public static Java.IO.File ExternalStorageDirectory { get { System.IO.Directory.CreateDirectory(Root); return new Java.IO.File(Root); } }
        public static Java.IO.File DataDirectory => new Java.IO.File(System.IO.Path.Combine(Root, "..", "health4me-data"));
        public static Java.IO.File GetExternalStoragePublicDirectory(string type) => new Java.IO.File(System.IO.Path.Combine(Root, type ?? ""));
        public static string GetExternalStorageState(Java.IO.File path) => MediaMounted;
        public static bool IsExternalStorageRemovable => false;
        public static bool IsExternalStorageEmulated => true;
    }
}
