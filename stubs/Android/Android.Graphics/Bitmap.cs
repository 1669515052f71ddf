// Stand-in for more of Android.Graphics.Bitmap (creating, compressing, recycling; see Android.Widget/ImageView.cs)
// and Android.Graphics.BitmapFactory: a decoded bitmap knows its size (read from the PNG/JPEG/GIF header) and its encoded bytes.
using System;
using System.IO;
using System.Threading.Tasks;
using Android.Runtime;

namespace Android.Graphics
{
    public partial class Bitmap
    {
        // Stand-in only: the encoded image it was decoded from, or null (no pixels are kept).
        public byte[] Encoded { get; set; }
        public bool IsRecycled { get; private set; }
        public Config BitmapConfig { get; internal set; }

        public sealed partial class Config : Java.Lang.Enum
        {
            Config(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
            Config(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            readonly string name;
            public override string ToString() => name;
            public static readonly Config Argb8888 = new Config("ARGB_8888");
            public static readonly Config Rgb565 = new Config("RGB_565");
        }

        public sealed partial class CompressFormat : Java.Lang.Enum
        {
            CompressFormat(string name) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer) { this.name = name; }
            CompressFormat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            readonly string name;
            public override string ToString() => name;
            public static readonly CompressFormat Jpeg = new CompressFormat("JPEG");
            public static readonly CompressFormat Png = new CompressFormat("PNG");
        }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            if (width <= 0 || height <= 0) throw new Java.Lang.IllegalArgumentException("width and height must be > 0");
            return new Bitmap { Width = width, Height = height, BitmapConfig = config };
        }

        public static Bitmap CreateBitmap(Android.Util.DisplayMetrics display, int width, int height, Config config) => CreateBitmap(width, height, config);

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            bool turned = m != null && (Math.Abs(m.Rotation) == 90 || Math.Abs(m.Rotation) == 270);
            return new Bitmap { Width = turned ? height : width, Height = turned ? width : height, Encoded = source.Encoded, BitmapConfig = source.BitmapConfig };
        }

        // writes the encoded image it came from; a bitmap made in memory (no pixels are kept) as a blank JPEG of its
        // size (BlankPicture), or nothing in another format
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (IsRecycled) throw new InvalidOperationException("Can't compress a recycled bitmap");
            var bytes = Encoded ?? (format == CompressFormat.Jpeg ? BlankPicture.Jpeg(Width, Height) : null);
            if (bytes != null) stream.Write(bytes, 0, bytes.Length);
            return true;
        }

        public Task<bool> CompressAsync(CompressFormat format, int quality, Stream stream) => Task.FromResult(Compress(format, quality, stream));

        public void Recycle() => IsRecycled = true;
    }

    public partial class BitmapFactory : Java.Lang.Object
    {
        public BitmapFactory() { }
        protected BitmapFactory(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public partial class Options : Java.Lang.Object
        {
            public Options() { }
            protected Options(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
            public bool InJustDecodeBounds { get; set; }
            public int InSampleSize { get; set; }
            public int OutWidth { get; set; }
            public int OutHeight { get; set; }
        }

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length) => DecodeByteArray(data, offset, length, null);

        public static Bitmap DecodeByteArray(byte[] data, int offset, int length, Options opts)
        {
            var bytes = new byte[length];
            Array.Copy(data, offset, bytes, 0, length);
            return Decode(bytes, opts);
        }

        public static Bitmap DecodeFile(string pathName) => DecodeFile(pathName, null);

        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            byte[] bytes;
            try { bytes = File.ReadAllBytes(pathName); } catch (IOException) { return null; } catch (UnauthorizedAccessException) { return null; }
            return Decode(bytes, opts);
        }

        public static Bitmap DecodeStream(Stream @is) => DecodeStream(@is, null, null);

        public static Bitmap DecodeStream(Stream @is, Rect outPadding, Options opts)
        {
            if (@is == null) return null;
            var ms = new MemoryStream();
            @is.CopyTo(ms);
            return Decode(ms.ToArray(), opts);
        }

        static Bitmap Decode(byte[] bytes, Options opts)
        {
            if (opts != null) { opts.OutWidth = -1; opts.OutHeight = -1; }
            if (!Size(bytes, out int w, out int h)) return null;
            if (opts != null) { opts.OutWidth = w; opts.OutHeight = h; }
            if (opts != null && opts.InJustDecodeBounds) return null;
            int s = opts != null && opts.InSampleSize > 1 ? opts.InSampleSize : 1;
            return new Bitmap { Width = Math.Max(1, w / s), Height = Math.Max(1, h / s), Encoded = bytes, BitmapConfig = Bitmap.Config.Argb8888 };
        }

        // width and height from a PNG, GIF or JPEG header
        static bool Size(byte[] b, out int w, out int h)
        {
            w = h = 0;
            if (b == null || b.Length < 24) return false;
            if (b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G')
            {
                w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
                return w > 0 && h > 0;
            }
            if (b[0] == 'G' && b[1] == 'I' && b[2] == 'F') { w = b[6] | (b[7] << 8); h = b[8] | (b[9] << 8); return w > 0 && h > 0; }
            if (b[0] == 0xFF && b[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < b.Length)
                {
                    if (b[i] != 0xFF) { i++; continue; }
                    int marker = b[i + 1];
                    if (marker == 0xD8 || marker == 0x01 || (marker >= 0xD0 && marker <= 0xD7)) { i += 2; continue; }
                    int len = (b[i + 2] << 8) | b[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        h = (b[i + 5] << 8) | b[i + 6];
                        w = (b[i + 7] << 8) | b[i + 8];
                        return w > 0 && h > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }
    }
}
