// Stand-in for Android.Support.V4.Content.ContextCompat, FileProvider and Res.ResourcesCompat: colours and drawables
// from the app's resources, permissions granted, files shared as content:// addresses.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Runtime;

namespace Android.Support.V4.Content
{
    public partial class ContextCompat : Java.Lang.Object
    {
        protected ContextCompat() { }
        protected ContextCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static int GetColor(Context context, int id) => context.Resources.GetColor(id).ToArgb();
        public static Drawable GetDrawable(Context context, int id) => Drawable.FromResource(id);
        public static Permission CheckSelfPermission(Context context, string permission) => Permission.Granted;
    }

    public partial class FileProvider : Java.Lang.Object
    {
        public FileProvider() { }
        protected FileProvider(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // content://<authority>/root/<absolute path> (the "root-path" form of Android's FileProvider), which ContentResolver opens
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file)
        {
            var uri = Android.Net.Uri.Parse("content://" + authority + "/root" + file.AbsolutePath);
            lock (ContentResolver.Files) ContentResolver.Files[uri.ToString()] = file.AbsolutePath;
            return uri;
        }
    }
}

namespace Android.Support.V4.Content.Res
{
    public partial class ResourcesCompat : Java.Lang.Object
    {
        protected ResourcesCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
