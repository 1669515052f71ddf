// Stand-in for Android.Content.Res.Resources: strings, colours, dimensions, arrays of the app's res/values.
using System;
using System.Globalization;
using Android.Runtime;

namespace Android.Content.Res
{
    public partial class Resources : Java.Lang.Object
    {
        public static readonly Resources System = new Resources();

        public Resources() { }
        protected Resources(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial class Theme : Java.Lang.Object
        {
            public Theme() { }
            protected Theme(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }

        static Exception NotFound(int id) => new NotFoundException("Resource ID #0x" + id.ToString("x"));

        public string GetString(int id) => ResourceTable.Value(id) ?? throw NotFound(id);
        public string GetString(int id, params Java.Lang.Object[] formatArgs) => Format(GetString(id), formatArgs);
        public string GetText(int id) => GetString(id);
        public string[] GetStringArray(int id) => ResourceTable.Array(id) ?? throw NotFound(id);
        public bool GetBoolean(int id) => ResourceTable.Value(id) == "true";
        public int GetInteger(int id) => int.Parse(ResourceTable.Value(id) ?? throw NotFound(id), CultureInfo.InvariantCulture);

        public Android.Graphics.Color GetColor(int id) => Android.Graphics.Color.ParseColor(ResourceTable.Value(id) ?? throw NotFound(id));
        public Android.Graphics.Color GetColor(int id, Theme theme) => GetColor(id);

        public float GetDimension(int id) => ParseDimension(ResourceTable.Value(id) ?? throw NotFound(id));
        public int GetDimensionPixelSize(int id) => (int)Math.Round(GetDimension(id));
        public int GetDimensionPixelOffset(int id) => (int)GetDimension(id);

        public int GetIdentifier(string name, string defType, string defPackage) => ResourceTable.IdOf(defType, name);
        public Android.Util.DisplayMetrics DisplayMetrics => Android.Util.DisplayMetrics.Screen;
        public Android.Graphics.Drawables.Drawable GetDrawable(int id) => Android.Graphics.Drawables.Drawable.FromResource(id);
        public Android.Graphics.Drawables.Drawable GetDrawable(int id, Theme theme) => GetDrawable(id);
        public ColorStateList GetColorStateList(int id) => ColorStateList.ValueOf(GetColor(id));
        public string GetResourceEntryName(int id) => ResourceTable.NameOf(id) ?? throw NotFound(id);
        public global::System.IO.Stream OpenRawResource(int id) => ResourceTable.OpenRaw(id) ?? throw NotFound(id);

        // the host has a density of 1: dp, sp and px are the same
        public static float ParseDimension(string text)
        {
            if (string.IsNullOrEmpty(text)) return 0;
            int i = text.Length;
            while (i > 0 && char.IsLetter(text[i - 1])) i--;
            return float.Parse(text.Substring(0, i), CultureInfo.InvariantCulture);
        }

        // Android's format strings: %s, %d, %1$s …
        internal static string Format(string format, object[] args)
        {
            if (args == null || args.Length == 0) return format;
            var sb = new global::System.Text.StringBuilder();
            int next = 0;
            for (int i = 0; i < format.Length; i++)
            {
                if (format[i] != '%' || i + 1 >= format.Length) { sb.Append(format[i]); continue; }
                if (format[i + 1] == '%') { sb.Append('%'); i++; continue; }
                int j = i + 1, index = -1;
                int start = j;
                while (j < format.Length && char.IsDigit(format[j])) j++;
                if (j < format.Length && format[j] == '$' && j > start) { index = int.Parse(format.Substring(start, j - start)) - 1; j++; }
                while (j < format.Length && !char.IsLetter(format[j])) j++;
                if (j >= format.Length) { sb.Append(format[i]); continue; }
                int a = index >= 0 ? index : next++;
                sb.Append(a < args.Length ? args[a]?.ToString() : "");
                i = j;
            }
            return sb.ToString();
        }

        public partial class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }
    }
}
