// Stand-in for Android.OS.ParcelFileDescriptor: an open file (kept as its path) to hand to PdfRenderer.
using System;
using Android.Runtime;

namespace Android.OS
{
    [Flags]
    public enum ParcelFileMode { ReadOnly = 0x10000000, WriteOnly = 0x20000000, ReadWrite = 0x30000000, Create = 0x08000000, Truncate = 0x04000000, Append = 0x02000000 }

    public partial class ParcelFileDescriptor : Java.Lang.Object
    {
        ParcelFileDescriptor(string path) { Path = path; }
        protected ParcelFileDescriptor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: the file it was opened on.
        public string Path { get; }

        public static ParcelFileDescriptor Open(Java.IO.File file, ParcelFileMode mode)
        {
            if ((mode & ParcelFileMode.Create) == 0 && !System.IO.File.Exists(file.AbsolutePath))
                throw new Java.IO.FileNotFoundException("No such file or directory: " + file.Path);
            return new ParcelFileDescriptor(file.AbsolutePath);
        }
    }
}
