// Stand-in for the styled-text and input pieces of Android.Widget.TextView (see Android.Widget/TextView.cs):
// TextFormatted, text watchers, input filters, key listener, auto-link mask, error text.
using System;
using System.Collections.Generic;
using Android.Text;
using Java.Lang;

namespace Android.Widget
{
    public partial class TextView
    {
        ICharSequence formatted;
        string formattedText;

        // the styled text set last while the text is still that text; else the plain text
        public ICharSequence TextFormatted
        {
            get => formatted != null && formattedText == Text ? formatted : new Java.Lang.String(Text);
            set { Text = value?.ToString(); formatted = value; formattedText = Text; }
        }

        public void SetText(ICharSequence text, BufferType type) => TextFormatted = text;

        // Stand-in only: the clickable spans of the styled text shown (tappable once a movement method is set, as on Android).
        public IReadOnlyList<Android.Text.Style.ClickableSpan> ClickableSpans
        {
            get
            {
                var list = new List<Android.Text.Style.ClickableSpan>();
                if (MovementMethod == null || formatted == null || formattedText != Text) return list;
                var spans = (formatted as SpannableString)?.Spans ?? (formatted as SpannableStringBuilder)?.Spans;
                if (spans != null) foreach (var r in spans) if (r.What is Android.Text.Style.ClickableSpan c) list.Add(c);
                return list;
            }
        }

        // a tap on a text with a link runs the (first) link
        public override bool HasClickHandler => base.HasClickHandler || ClickableSpans.Count > 0;
        public override bool PerformClick()
        {
            var links = ClickableSpans;
            if (links.Count == 0 || !Enabled) return base.PerformClick();
            links[0].OnClick(this);
            base.PerformClick();
            return true;
        }
        public void SetText(string text, BufferType type) => Text = text;
        public void Append(ICharSequence text) => Text = Text + text?.ToString();
        public Android.Graphics.PaintFlags PaintFlags { get; set; } = Android.Graphics.PaintFlags.AntiAlias;
        // Stand-in only: the link colour set last (ARGB).
        public int LinkTextColor { get; private set; }
        public void SetLinkTextColor(Android.Graphics.Color color) => LinkTextColor = color.ToArgb();
        // Stand-in only: the colours by state set last.
        public Android.Content.Res.ColorStateList TextColors { get; private set; }
        public void SetTextColor(Android.Content.Res.ColorStateList colors) { TextColors = colors; SetTextColor(new Android.Graphics.Color(colors?.DefaultColor ?? unchecked((int)0xff000000))); }

        public enum BufferType { Normal = 0, Spannable = 1, Editable = 2 }

        readonly List<ITextWatcher> watchers = new List<ITextWatcher>();
        bool watching;

        public void AddTextChangedListener(ITextWatcher watcher)
        {
            watchers.Add(watcher);
            if (watching) return;
            watching = true;
            BeforeTextChanged += (s, e) => { foreach (var w in watchers.ToArray()) w.BeforeTextChanged(new Java.Lang.String(string.Concat(e.Text)), e.Start, e.BeforeCount, e.AfterCount); };
            TextChanged += (s, e) => { foreach (var w in watchers.ToArray()) w.OnTextChanged(new Java.Lang.String(string.Concat(e.Text)), e.Start, e.BeforeCount, e.AfterCount); };
            AfterTextChanged += (s, e) => { foreach (var w in watchers.ToArray()) w.AfterTextChanged(e.Editable); };
        }

        public void RemoveTextChangedListener(ITextWatcher watcher) => watchers.Remove(watcher);

        // Stand-in only: the input filters set (the host applies them when it types).
        public IInputFilter[] Filters { get; private set; } = new IInputFilter[0];
        public void SetFilters(IInputFilter[] filters) => Filters = filters ?? new IInputFilter[0];

        // Stand-in only: the host types text that replaces the field's text as a keyboard does: the field cleared, then one
        // character at a time at its end, each through the input filters (which may change it) and the text watchers; an
        // error the watchers did not set again goes away, as on Android.
        public void HostType(string typed)
        {
            if (Text.Length > 0) Key(0, Text.Length, "");
            foreach (var c in typed ?? "")
            {
                var key = c.ToString();
                var old = Text;
                foreach (var f in Filters)
                {
                    var r = f.FilterFormatted(new Java.Lang.String(key), 0, key.Length, new SpannableString(old), old.Length, old.Length);
                    if (r != null) key = r.ToString();
                }
                if (key.Length > 0) Key(old.Length, 0, key);
            }
        }

        void Key(int start, int before, string inserted)
        {
            errorChanged = false;
            Edit(start, before, inserted);
            if (!errorChanged) Error = null;
        }
        public Android.Text.Method.IKeyListener KeyListener { get; set; }
        public Android.Text.Util.MatchOptions AutoLinkMask { get; set; }
        public void SetRawInputType(InputTypes type) { }
        string error;
        bool errorChanged;
        public string Error { get => error; set { error = value; errorChanged = true; } }
        public void SetError(string error, Android.Graphics.Drawables.Drawable icon) => Error = error;
    }
}
