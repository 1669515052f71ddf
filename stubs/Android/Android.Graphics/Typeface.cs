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
    // Stand-in for Android.Content.Res.AssetManager: the app has no assets folder here.
    public partial class AssetManager : Java.Lang.Object
    {
        public AssetManager() { }
        protected AssetManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
