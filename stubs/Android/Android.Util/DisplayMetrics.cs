// Stand-in for Android.Util.DisplayMetrics, TypedValue and Log: the host's screen is 1080 x 1920 px at density 1
// (dp, sp and px are the same, as in Resources); Log writes to standard error.
using System;
using Android.Runtime;

namespace Android.Util
{
    public partial class DisplayMetrics : Java.Lang.Object
    {
        public const int DensityDefault = 160;

        public DisplayMetrics() { }
        protected DisplayMetrics(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public float ScaledDensity { get; set; }
        public int DensityDpi { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }

        public void SetToDefaults() { WidthPixels = 1080; HeightPixels = 1920; Density = 1f; ScaledDensity = 1f; DensityDpi = DensityDefault; Xdpi = Ydpi = DensityDefault; }
        public void SetTo(DisplayMetrics o) { WidthPixels = o.WidthPixels; HeightPixels = o.HeightPixels; Density = o.Density; ScaledDensity = o.ScaledDensity; DensityDpi = o.DensityDpi; Xdpi = o.Xdpi; Ydpi = o.Ydpi; }
        // Stand-in only: the host's screen.
        public static DisplayMetrics Screen { get { var m = new DisplayMetrics(); m.SetToDefaults(); return m; } }
    }

    public partial class AndroidRuntimeException : Java.Lang.RuntimeException
    {
        public AndroidRuntimeException() { }
        public AndroidRuntimeException(string name) : base(name) { }
        protected AndroidRuntimeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public enum ComplexUnitType { Px = 0, Dip = 1, Sp = 2, Pt = 3, In = 4, Mm = 5 }

    public partial class TypedValue : Java.Lang.Object
    {
        public TypedValue() { }
        protected TypedValue(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public int Data { get; set; }
        public int ResourceId { get; set; }

        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

    public sealed partial class Log : Java.Lang.Object
    {
        Log() { }

        // Stand-in only: whether Log writes (to standard error); the host may turn it off.
        public static bool Enabled { get; set; } = true;

        static int Write(string level, string tag, string msg, Exception e = null)
        {
            if (Enabled) Console.Error.WriteLine(level + "/" + tag + ": " + msg + (e == null ? "" : "\n" + e));
            return msg?.Length ?? 0;
        }

        public static int Verbose(string tag, string msg) => Write("V", tag, msg);
        public static int Debug(string tag, string msg) => Write("D", tag, msg);
        public static int Debug(string tag, string format, params object[] args) => Write("D", tag, string.Format(format, args));
        public static int Info(string tag, string msg) => Write("I", tag, msg);
        public static int Info(string tag, string format, params object[] args) => Write("I", tag, string.Format(format, args));
        public static int Warn(string tag, string msg) => Write("W", tag, msg);
        public static int Warn(string tag, string format, params object[] args) => Write("W", tag, string.Format(format, args));
        public static int Error(string tag, string msg) => Write("E", tag, msg);
        public static int Error(string tag, string format, params object[] args) => Write("E", tag, string.Format(format, args));
        public static int Error(string tag, string msg, Java.Lang.Throwable tr) => Write("E", tag, msg, tr);
        public static int Wtf(string tag, string msg) => Write("A", tag, msg);
        public static bool IsLoggable(string tag, LogPriority level) => Enabled;
    }
}
