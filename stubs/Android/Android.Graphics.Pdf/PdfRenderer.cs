// Stand-in for Android.Graphics.Pdf.PdfRenderer: reads the page count and page sizes (MediaBox, in points) of
// a PDF (page sizes default to Letter when hidden in compressed streams); Render leaves the bitmap as it is (no rasteriser here).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Android.OS;
using Android.Runtime;

namespace Android.Graphics.Pdf
{
    public enum PdfRenderMode { ForDisplay = 1, ForPrint = 2 }

    public sealed partial class PdfRenderer : Java.Lang.Object
    {
        static readonly Regex PageObj = new Regex(@"/Type\s*/Page(?![a-zA-Z])");
        static readonly Regex MediaBox = new Regex(@"/MediaBox\s*\[\s*([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s+([-\d.]+)\s*\]");
        readonly List<(int w, int h)> pages = new List<(int, int)>();

        public PdfRenderer(ParcelFileDescriptor input)
        {
            var text = Encoding.Latin1.GetString(System.IO.File.ReadAllBytes(input.Path));
            if (!text.StartsWith("%PDF-")) throw new Java.IO.IOException("file not in PDF format or corrupted");
            var first = MediaBox.Match(text);
            foreach (Match m in PageObj.Matches(text))
            {
                int end = text.IndexOf("endobj", m.Index, StringComparison.Ordinal);
                int start = text.LastIndexOf(" obj", m.Index, StringComparison.Ordinal);
                var box = MediaBox.Match(text.Substring(Math.Max(0, start), (end < 0 ? text.Length : end) - Math.Max(0, start)));
                if (!box.Success) box = first;
                pages.Add(box.Success ? (Points(box, 3) - Points(box, 1), Points(box, 4) - Points(box, 2)) : (612, 792));
            }
            // page objects packed in compressed object streams: take the page count of the page tree, the first MediaBox
            var count = Regex.Match(text, @"/Type\s*/Pages\b[^>]*?/Count\s+(\d+)|/Count\s+(\d+)[^>]*?/Type\s*/Pages\b");
            if (pages.Count == 0 && count.Success)
                for (int i = int.Parse(count.Groups[1].Success ? count.Groups[1].Value : count.Groups[2].Value); i > 0; i--)
                    pages.Add(first.Success ? (Points(first, 3) - Points(first, 1), Points(first, 4) - Points(first, 2)) : (612, 792));
        }
        PdfRenderer(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        static int Points(Match m, int group) => (int)double.Parse(m.Groups[group].Value, CultureInfo.InvariantCulture);

        public Page OpenPage(int index)
        {
            if (index < 0 || index >= pages.Count) throw new Java.Lang.IllegalArgumentException("Invalid page index");
            return new Page(pages[index].w, pages[index].h);
        }

        public sealed partial class Page : Java.Lang.Object
        {
            internal Page(int width, int height) { Width = width; Height = height; }
            Page(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

            public int Width { get; }
            public int Height { get; }
            public void Render(Bitmap destination, Rect destClip, Matrix transform, PdfRenderMode renderMode) { }
        }
    }
}
