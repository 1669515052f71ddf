// Stand-in for Android.Text's styled text: ISpanned/ISpannable, SpannableString, SpannableStringBuilder, SpanTypes, Html.FromHtml.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public enum SpanTypes { InclusiveExclusive = 17, InclusiveInclusive = 18, ExclusiveExclusive = 33, ExclusiveInclusive = 34 }

    public enum FromHtmlOptions { ModeLegacy = 0, ModeCompact = 63 }

    public partial interface ISpanned : ICharSequence { }

    public partial interface ISpannable : ISpanned
    {
        void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags);
    }

    // Stand-in only: a span set on a text (what, start, end).
    public sealed class SpanRange
    {
        public Java.Lang.Object What; public int Start; public int End;
    }

    public partial class SpannableString : Java.Lang.Object, ISpannable
    {
        readonly string text;
        public SpannableString(string source) { text = source ?? ""; }
        public SpannableString(ICharSequence source) : this(source?.ToString()) { }
        protected SpannableString(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: the spans set, in order.
        public readonly List<SpanRange> Spans = new List<SpanRange>();
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end) throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            Spans.Add(new SpanRange { What = what, Start = start, End = end });
        }
        public int Length() => text.Length;
        public override string ToString() => text;
    }

    public partial class SpannableStringBuilder : Java.Lang.Object, ISpannable
    {
        readonly System.Text.StringBuilder text;
        public SpannableStringBuilder(string text) { this.text = new System.Text.StringBuilder(text ?? ""); }
        protected SpannableStringBuilder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        // Stand-in only: the spans set, in order.
        public readonly List<SpanRange> Spans = new List<SpanRange>();
        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            if (start < 0 || end > text.Length || start > end) throw new IndexOutOfRangeException("setSpan (" + start + " ... " + end + ") ends beyond length " + text.Length);
            Spans.Add(new SpanRange { What = what, Start = start, End = end });
        }
        public int Length() => text.Length;
        public override string ToString() => text.ToString();
    }

    // Stand-in for Android.Text.Html: the text of the HTML (line breaks for <br> and paragraphs, entities decoded), each
    // <a href> kept as a URLSpan over its text; no other styling.
    public partial class Html : Java.Lang.Object
    {
        protected Html(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        const char LinkStart = '\uE000', LinkEnd = '\uE001';   // where a link's text starts and ends, until the spans are set

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var hrefs = new List<string>();
            var s = Regex.Replace(source ?? "", @"<a\b[^>]*?\bhref\s*=\s*(?:""([^""]*)""|'([^']*)')[^>]*>", m => { hrefs.Add(WebUtility.HtmlDecode(m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value)); return LinkStart.ToString(); }, RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</a\s*>", LinkEnd.ToString(), RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?p\b[^>]*>|</?div\b[^>]*>", "\n\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<li\b[^>]*>", "\n• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = Regex.Replace(s, @"\n{3,}", "\n\n");
            s = WebUtility.HtmlDecode(s).Trim('\n');
            var text = new System.Text.StringBuilder();
            var links = new List<SpanRange>();
            foreach (var c in s)
                if (c == LinkStart && links.Count < hrefs.Count) links.Add(new SpanRange { What = new Android.Text.Style.URLSpan(hrefs[links.Count]), Start = text.Length, End = -1 });
                else if (c == LinkEnd) { var open = links.FindLast(l => l.End < 0); if (open != null) open.End = text.Length; }
                else if (c != LinkStart) text.Append(c);
            var spanned = new SpannableString(text.ToString());
            foreach (var l in links) spanned.SetSpan(l.What, l.Start, l.End < 0 ? text.Length : l.End, SpanTypes.ExclusiveExclusive);
            return spanned;
        }
    }
}
