// Stand-in for Android.Graphics.Rect and Point: plain integer geometry.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    public partial class Rect : Java.Lang.Object
    {
        public Rect() { }
        public Rect(int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        protected Rect(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
        public int Width() => Right - Left;
        public int Height() => Bottom - Top;
        public bool Contains(int x, int y) => Left < Right && Top < Bottom && x >= Left && x < Right && y >= Top && y < Bottom;
    }

    public partial class RectF : Java.Lang.Object
    {
        public RectF() { }
        public RectF(float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
        protected RectF(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public float Left { get; set; }
        public float Top { get; set; }
        public float Right { get; set; }
        public float Bottom { get; set; }
        public float Width() => Right - Left;
        public float Height() => Bottom - Top;
    }

    public partial class Point : Java.Lang.Object
    {
        public Point() { }
        public Point(int x, int y) { X = x; Y = y; }
        protected Point(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int X { get; set; }
        public int Y { get; set; }
    }
}
