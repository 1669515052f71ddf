// Stand-in for Android.Support.Media.ExifInterface (the support library's copy of Android.Media.ExifInterface):
// it hands every call to the Android.Media stand-in, so both see the same tags of a file.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Support.Media
{
    public partial class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = Android.Media.ExifInterface.TagOrientation;
        readonly Android.Media.ExifInterface exif;

        public ExifInterface(string filename) { exif = new Android.Media.ExifInterface(filename); }
        public ExifInterface(Stream inputStream) { exif = new Android.Media.ExifInterface(inputStream); }
        protected ExifInterface(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int GetAttributeInt(string tag, int defaultValue) => exif.GetAttributeInt(tag, defaultValue);
        public void SetAttribute(string tag, string value) => exif.SetAttribute(tag, value);
        public void SaveAttributes() => exif.SaveAttributes();
    }
}
