// Stand-in for Android.Media.ExifInterface: the EXIF tags of an image file, as set (no image decoding here:
// tags read from a file the app did not set are the default).
using System;
using System.Collections.Generic;
using System.IO;
using Android.Runtime;

namespace Android.Media
{
    public enum Orientation { Undefined = 0, Normal = 1, FlipHorizontal = 2, Rotate180 = 3, FlipVertical = 4, Transpose = 5, Rotate90 = 6, Transverse = 7, Rotate270 = 8 }

    public partial class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";
        static readonly Dictionary<string, Dictionary<string, string>> saved = new Dictionary<string, Dictionary<string, string>>();
        readonly string path;
        readonly Dictionary<string, string> tags = new Dictionary<string, string>();

        public ExifInterface(string filename) { path = filename; lock (saved) if (saved.TryGetValue(filename, out var t)) tags = new Dictionary<string, string>(t); }
        public ExifInterface(Stream inputStream) { }
        protected ExifInterface(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public string GetAttribute(string tag) => tags.TryGetValue(tag, out var v) ? v : null;
        public int GetAttributeInt(string tag, int defaultValue) => int.TryParse(GetAttribute(tag), out var i) ? i : defaultValue;
        public void SetAttribute(string tag, string value) => tags[tag] = value;
        public void SaveAttributes() { if (path != null) lock (saved) saved[path] = new Dictionary<string, string>(tags); }
    }
}
