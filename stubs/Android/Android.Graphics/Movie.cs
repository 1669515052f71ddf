// Stand-in for Android.Graphics.Movie (an animated GIF): its size from the GIF header, no frames.
using System;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
    public partial class Movie : Java.Lang.Object
    {
        int width, height;
        Movie() { }
        protected Movie(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static Movie DecodeStream(Stream @is)
        {
            if (@is == null) return null;
            var b = new byte[10];
            int n = 0, r;
            while (n < 10 && (r = @is.Read(b, n, 10 - n)) > 0) n += r;
            if (n < 10 || b[0] != 'G' || b[1] != 'I' || b[2] != 'F') return null;
            return new Movie { width = b[6] | (b[7] << 8), height = b[8] | (b[9] << 8) };
        }

        public int Width() => width;
        public int Height() => height;
        public int Duration() => 0;
        public bool SetTime(int relativeMilliseconds) => false;
        public void Draw(Canvas canvas, float x, float y) { }
    }
}
