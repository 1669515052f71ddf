// Stand-in for Android.Util.Base64 over System.Convert (Default: with line breaks every 76 characters, as Android's).
using System;
using System.Text.RegularExpressions;
using Android.Runtime;

namespace Android.Util
{
    [Flags]
    public enum Base64Flags { Default = 0, NoPadding = 1, NoWrap = 2, Crlf = 4, UrlSafe = 8, NoClose = 16 }

    public partial class Base64 : Java.Lang.Object
    {
        protected Base64(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static byte[] Decode(string str, Base64Flags flags)
        {
            if (str == null) throw new Java.Lang.NullPointerException();
            var s = Regex.Replace(str, @"\s", "");
            if ((flags & Base64Flags.UrlSafe) != 0) s = s.Replace('-', '+').Replace('_', '/');
            s = s.TrimEnd('=');
            s = s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
            try { return Convert.FromBase64String(s); }
            catch (FormatException e) { throw new Java.Lang.IllegalArgumentException("bad base-64: " + e.Message); }
        }

        public static byte[] Decode(byte[] input, Base64Flags flags) => Decode(System.Text.Encoding.ASCII.GetString(input), flags);

        public static string EncodeToString(byte[] input, Base64Flags flags)
        {
            var s = Convert.ToBase64String(input);
            if ((flags & Base64Flags.UrlSafe) != 0) s = s.Replace('+', '-').Replace('/', '_');
            if ((flags & Base64Flags.NoPadding) != 0) s = s.TrimEnd('=');
            if ((flags & Base64Flags.NoWrap) == 0)
            {
                var nl = (flags & Base64Flags.Crlf) != 0 ? "\r\n" : "\n";
                s = Regex.Replace(s, ".{76}", m => m.Value + nl) + (s.Length % 76 == 0 && s.Length > 0 ? "" : nl);
            }
            return s;
        }

        public static byte[] Encode(byte[] input, Base64Flags flags) => System.Text.Encoding.ASCII.GetBytes(EncodeToString(input, flags));
    }
}
