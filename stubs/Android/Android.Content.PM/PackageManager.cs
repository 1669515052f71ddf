// Stand-in for Android.Content.PM.PackageManager / PackageInfo: the app's own package (name and version from
// its manifest, as the host read it); no other package is installed.
using System;
using Android.Runtime;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags { Activities = 1, MetaData = 128 }

    public partial class PackageManager : Java.Lang.Object
    {
        public PackageManager() { }
        protected PackageManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial class NameNotFoundException : Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            if (packageName != Android.App.ActivityThread.PackageName) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = Android.App.ActivityThread.VersionName, VersionCode = Android.App.ActivityThread.VersionCode };
        }
        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);
        public Intent GetLaunchIntentForPackage(string packageName) => null;
    }

    public partial class PackageInfo : Java.Lang.Object
    {
        public PackageInfo() { }
        protected PackageInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string PackageName { get; set; }
        public string VersionName { get; set; }
        public int VersionCode { get; set; }
    }
}
