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

    // Stand-in for Android.Text.Html: the text of the HTML (line breaks for <br> and paragraphs, entities decoded); no styling.
    public partial class Html : Java.Lang.Object
    {
        protected Html(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static ISpanned FromHtml(string source) => FromHtml(source, FromHtmlOptions.ModeLegacy);

        public static ISpanned FromHtml(string source, FromHtmlOptions flags)
        {
            var s = Regex.Replace(source ?? "", @"\s+", " ");
            s = Regex.Replace(s, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"</?p\b[^>]*>|</?div\b[^>]*>", "\n\n", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<li\b[^>]*>", "\n• ", RegexOptions.IgnoreCase);
            s = Regex.Replace(s, @"<[^>]*>", "");
            s = Regex.Replace(s, @"\n{3,}", "\n\n");
            return new SpannableString(WebUtility.HtmlDecode(s).Trim('\n'));
        }
    }
}
