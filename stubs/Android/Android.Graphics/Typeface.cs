// Stand-in for Android.Graphics.Typeface: a named font, no glyphs.
using System;
using Android.Runtime;

namespace Android.Graphics
{
    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    public partial class Typeface : Java.Lang.Object
    {
        Typeface(string name, TypefaceStyle style) { Name = name; Style = style; }
        protected Typeface(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: the font asset or family name.
        public string Name { get; }
        public TypefaceStyle Style { get; }
        public static readonly Typeface Default = new Typeface("sans-serif", TypefaceStyle.Normal);
        public static readonly Typeface DefaultBold = new Typeface("sans-serif", TypefaceStyle.Bold);
        public static Typeface CreateFromAsset(Android.Content.Res.AssetManager mgr, string path) => new Typeface(path, TypefaceStyle.Normal);
        public static Typeface Create(Typeface family, TypefaceStyle style) => new Typeface(family?.Name, style);
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface(familyName, style);
    }
}

namespace Android.Content.Res
{
    // Stand-in for Android.Content.Res.AssetManager: the app has no assets folder here, so opening one fails as on
    // Android for a missing asset.
    public partial class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();
        public AssetManager() { }
        protected AssetManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public System.IO.Stream Open(string fileName) => throw new Java.IO.FileNotFoundException(fileName);
        public AssetFileDescriptor OpenFd(string fileName) => throw new Java.IO.FileNotFoundException(fileName);
        public string[] List(string path) => new string[0];
    }

    public partial class AssetFileDescriptor : Java.Lang.Object
    {
        protected AssetFileDescriptor(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public long Length => 0;
        public void Close() { }
    }
}
