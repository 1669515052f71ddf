// Stand-in for Android.Graphics.Paint, Canvas, Matrix, ColorMatrix, ColorFilter and PorterDuff: settings are kept, nothing is drawn.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    [Flags]
    public enum PaintFlags { AntiAlias = 1, FilterBitmap = 2, Dither = 4, UnderlineText = 8, StrikeThruText = 16, FakeBoldText = 32 }

    public partial class Paint : Java.Lang.Object
    {
        public Paint() { }
        public Paint(PaintFlags flags) { Flags = flags; }
        public PaintFlags Flags { get; set; }
        public float StrokeWidth { get; set; }
        public int Alpha { get; set; } = 255;
        public Style PaintStyle { get; private set; } = Style.Fill;
        public void SetStyle(Style style) => PaintStyle = style;
        public Typeface Typeface { get; private set; }
        public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;
        public Shader Shader { get; private set; }
        public Shader SetShader(Shader shader) => Shader = shader;

        public sealed partial class Style : Java.Lang.Enum
        {
            Style(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
            Style(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            readonly string name;
            public override string ToString() => name;
            public static readonly Style Fill = new Style("FILL");
            public static readonly Style Stroke = new Style("STROKE");
            public static readonly Style FillAndStroke = new Style("FILL_AND_STROKE");
        }
        protected Paint(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Color Color { get; set; } = Color.Black;
        public bool UnderlineText { get; set; }
        public ColorFilter ColorFilter { get; private set; }
        public ColorFilter SetColorFilter(ColorFilter filter) => ColorFilter = filter;
    }

    // Stand-in: a canvas over a bitmap; the host has no pixels, so drawing does nothing.
    public partial class Canvas : Java.Lang.Object
    {
        public Canvas() { }
        public Canvas(Bitmap bitmap) { Bitmap = bitmap; }
        protected Canvas(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: the bitmap drawn into, or null.
        public Bitmap Bitmap { get; }
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
        public void Scale(float sx, float sy) { }
        public void DrawRect(float left, float top, float right, float bottom, Paint paint) { }
        public void DrawRect(Rect r, Paint paint) { }
        public void DrawRect(RectF rect, Paint paint) { }
        public void DrawArc(RectF oval, float startAngle, float sweepAngle, bool useCenter, Paint paint) { }
    }

    public partial class Shader : Java.Lang.Object
    {
        public Shader() { }
        protected Shader(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public sealed partial class TileMode : Java.Lang.Enum
        {
            TileMode(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
            TileMode(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            readonly string name;
            public override string ToString() => name;
            public static readonly TileMode Clamp = new TileMode("CLAMP");
            public static readonly TileMode Repeat = new TileMode("REPEAT");
            public static readonly TileMode Mirror = new TileMode("MIRROR");
        }
    }

    public partial class LinearGradient : Shader
    {
        public LinearGradient(float x0, float y0, float x1, float y1, Color color0, Color color1, Shader.TileMode tile) { StartColor = color0.ToArgb(); EndColor = color1.ToArgb(); }
        protected LinearGradient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: the colours (ARGB) at its two ends.
        public int StartColor { get; }
        public int EndColor { get; }
    }

    public partial class Matrix : Java.Lang.Object
    {
        public Matrix() { }
        protected Matrix(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: the rotation in degrees.
        public float Rotation { get; private set; }
        public bool PostRotate(float degrees) { Rotation = (Rotation + degrees) % 360; return true; }
    }

    public partial class ColorMatrix : Java.Lang.Object
    {
        public ColorMatrix() { }
        protected ColorMatrix(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public float Saturation { get; private set; } = 1;
        public void SetSaturation(float sat) => Saturation = sat;
    }

    public partial class ColorFilter : Java.Lang.Object
    {
        public ColorFilter() { }
        protected ColorFilter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class ColorMatrixColorFilter : ColorFilter
    {
        public ColorMatrixColorFilter(ColorMatrix matrix) { Matrix = matrix; }
        protected ColorMatrixColorFilter(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public ColorMatrix Matrix { get; }
    }

    public partial class PorterDuff : Java.Lang.Object
    {
        public PorterDuff() { }
        protected PorterDuff(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public sealed partial class Mode : Java.Lang.Enum
        {
            Mode(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
            readonly string name;
            Mode(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public override string ToString() => name;
            public static readonly Mode SrcAtop = new Mode("SRC_ATOP");
            public static readonly Mode SrcIn = new Mode("SRC_IN");
            public static readonly Mode Multiply = new Mode("MULTIPLY");
        }
    }
}
