// Stand-in for Android.Graphics.Color: an ARGB colour, convertible to and from its int value.
using System;
using System.Globalization;

namespace Android.Graphics
{
    public partial struct Color
    {
        readonly int argb;

        public Color(int argb) { this.argb = argb; }
        public Color(byte r, byte g, byte b) : this(r, g, b, (byte)255) { }
        public Color(byte r, byte g, byte b, byte a) { argb = (a << 24) | (r << 16) | (g << 8) | b; }
        public Color(int r, int g, int b) : this((byte)r, (byte)g, (byte)b, (byte)255) { }
        public Color(int r, int g, int b, int a) : this((byte)r, (byte)g, (byte)b, (byte)a) { }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;
        public int ToArgb() => argb;

        public static implicit operator int(Color c) => c.argb;
        public static bool operator ==(Color a, Color b) => a.argb == b.argb;
        public static bool operator !=(Color a, Color b) => a.argb != b.argb;
        public override bool Equals(object obj) => obj is Color c && c.argb == argb;
        public override int GetHashCode() => argb;
        public override string ToString() => "#" + ((uint)argb).ToString("X8");

        public static Color Argb(int a, int r, int g, int b) => new Color(r, g, b, a);
        public static Color Rgb(int r, int g, int b) => new Color(r, g, b);
        public static int GetAlphaComponent(int color) => (color >> 24) & 0xff;
        public static int GetRedComponent(int color) => (color >> 16) & 0xff;
        public static int GetGreenComponent(int color) => (color >> 8) & 0xff;
        public static int GetBlueComponent(int color) => color & 0xff;

        // "#RGB", "#ARGB", "#RRGGBB", "#AARRGGBB" or a colour name
        public static Color ParseColor(string colorString)
        {
            var s = colorString?.Trim() ?? throw new ArgumentException("Unknown color");
            if (s.StartsWith("#"))
            {
                var h = s.Substring(1);
                if (h.Length == 3 || h.Length == 4) { var x = ""; foreach (var ch in h) x += new string(ch, 2); h = x; }
                uint v = uint.Parse(h, NumberStyles.HexNumber);
                if (h.Length == 6) v |= 0xff000000;
                else if (h.Length != 8) throw new ArgumentException("Unknown color");
                return new Color(unchecked((int)v));
            }
            switch (s.ToLowerInvariant())
            {
                case "black": return Black; case "white": return White; case "red": return Red; case "green": return Green;
                case "blue": return Blue; case "gray": case "grey": return Gray; case "yellow": return Yellow;
                case "transparent": return Transparent;
            }
            throw new ArgumentException("Unknown color");
        }

        public static Color Black => new Color(unchecked((int)0xff000000));
        public static Color White => new Color(unchecked((int)0xffffffff));
        public static Color Red => new Color(unchecked((int)0xffff0000));
        public static Color Green => new Color(unchecked((int)0xff00ff00));
        public static Color Blue => new Color(unchecked((int)0xff0000ff));
        public static Color Gray => new Color(unchecked((int)0xff888888));
        public static Color DarkGray => new Color(unchecked((int)0xff444444));
        public static Color LightGray => new Color(unchecked((int)0xffcccccc));
        public static Color Yellow => new Color(unchecked((int)0xffffff00));
        public static Color Transparent => new Color(0);
        public static Color DarkBlue => new Color(unchecked((int)0xff00008b));
        public static Color DarkGreen => new Color(unchecked((int)0xff006400));
        public static Color DimGray => new Color(unchecked((int)0xff696969));
        public static Color Orange => new Color(unchecked((int)0xffffa500));
        public static Color OrangeRed => new Color(unchecked((int)0xffff4500));
    }

    // Stand-in for Android.Graphics.Format (PixelFormat): the opacity values of a Drawable.
    public enum Format { Unknown = 0, Translucent = -3, Transparent = -2, Opaque = -1, Rgba8888 = 1, Rgb565 = 4 }
}
