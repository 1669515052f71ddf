// Stand-in for Android.Content.ContentResolver: opens file:// URIs and the content:// URIs registered in
// ContentResolver.Files by the app's FileProvider and the gallery's media (DeviceApps); there are no other providers.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;

namespace Android.Content
{
    public partial class ContentResolver : Java.Lang.Object
    {
        internal static readonly ContentResolver Instance = new ContentResolver();
        // Stand-in only: content:// URI (as text) -> the file it stands for (a FileProvider of the app adds to it).
        public static readonly Dictionary<string, string> Files = new Dictionary<string, string>();

        public ContentResolver() { }
        protected ContentResolver(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        string PathOf(Android.Net.Uri uri)
        {
            if (uri == null) throw new Java.Lang.NullPointerException("uri");
            if (uri.Scheme == "file") return uri.Path;
            lock (Files) if (Files.TryGetValue(uri.ToString(), out var f)) return f;
            throw new Java.IO.FileNotFoundException("No content provider: " + uri);
        }

        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            var path = PathOf(uri);
            if (!File.Exists(path)) throw new Java.IO.FileNotFoundException(path + ": open failed: ENOENT (No such file or directory)");
            return File.OpenRead(path);
        }

        public Stream OpenOutputStream(Android.Net.Uri uri) => File.Create(PathOf(uri));
        public string GetType(Android.Net.Uri uri) => null;
    }
}
