// Stand-in for Android.Text.Style spans (CharacterStyle, ClickableSpan, URLSpan, StyleSpan, UnderlineSpan): markers on a text, no drawing.
using System;
using Android.Graphics;
using Android.Runtime;
using Android.Views;

namespace Android.Text.Style
{
    public abstract partial class CharacterStyle : Java.Lang.Object
    {
        protected CharacterStyle() { }
        protected CharacterStyle(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void UpdateDrawState(TextPaint tp) { }
    }

    public abstract partial class ClickableSpan : CharacterStyle
    {
        protected ClickableSpan() { }
        protected ClickableSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public abstract void OnClick(View widget);
        public override void UpdateDrawState(TextPaint ds) { ds.UnderlineText = true; }
    }

    // a link: a tap on it hands its address to the app that views it, as Android's does
    public partial class URLSpan : ClickableSpan
    {
        public URLSpan(string url) { URL = url; }
        protected URLSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public string URL { get; }
        public override void OnClick(View widget) => widget.Context.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(URL)));
    }

    public abstract partial class MetricAffectingSpan : CharacterStyle
    {
        protected MetricAffectingSpan() { }
        protected MetricAffectingSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void UpdateMeasureState(TextPaint p) { }
    }

    public partial class StyleSpan : MetricAffectingSpan
    {
        public StyleSpan(TypefaceStyle style) { Style = style; }
        protected StyleSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public TypefaceStyle Style { get; }
    }

    public partial class UnderlineSpan : CharacterStyle
    {
        public UnderlineSpan() { }
        protected UnderlineSpan(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
