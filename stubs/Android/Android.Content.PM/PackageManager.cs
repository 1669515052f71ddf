// Stand-in for Android.Content.PM.PackageManager / PackageInfo: the app's own package (name and version from
// its manifest, as the host read it); the phone's other apps (Android.App.DeviceApps) answer the intents they take.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content.PM
{
    [Flags]
    public enum PackageInfoFlags { Activities = 1, MetaData = 128, MatchDefaultOnly = 65536, MatchAll = 131072 }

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

        // The app's own activity the intent names, else the phone's app that takes it.
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var list = new List<ResolveInfo>();
            var type = intent?.Component;
            if (type != null && typeof(Android.App.Activity).IsAssignableFrom(type))
                list.Add(new ResolveInfo { ActivityInfo = new ActivityInfo { Name = type.FullName, PackageName = Android.App.ActivityThread.PackageName,
                    ApplicationInfo = new ApplicationInfo { PackageName = Android.App.ActivityThread.PackageName } } });
            else if (intent != null && Android.App.DeviceApps.Resolve(intent) is ResolveInfo other)
                list.Add(other);
            return list;
        }
        public ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) { var l = QueryIntentActivities(intent, flags); return l.Count == 0 ? null : l[0]; }
    }

    public partial class ResolveInfo : Java.Lang.Object
    {
        public ResolveInfo() { }
        protected ResolveInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ActivityInfo ActivityInfo { get; set; }
    }

    public partial class PackageItemInfo : Java.Lang.Object
    {
        public PackageItemInfo() { }
        protected PackageItemInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string Name { get; set; }
        public string PackageName { get; set; }
    }

    public partial class ApplicationInfo : PackageItemInfo
    {
        public ApplicationInfo() { }
        protected ApplicationInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class ActivityInfo : PackageItemInfo
    {
        public ActivityInfo() { }
        protected ActivityInfo(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ApplicationInfo ApplicationInfo { get; set; }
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
