// Stand-in for Android.Widget.TextView: keeps text, hint, colour; fires the text-change events when the text changes.
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView : View
    {
        string text = "";

        public TextView(Context context) : base(context) { }
        public TextView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public event EventHandler<TextChangedEventArgs> BeforeTextChanged;
        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;

        public virtual string Text
        {
            get => text;
            set => Edit(0, text.Length, value ?? "");
        }

        // the text from start, before characters long, replaced by inserted: the events say where
        void Edit(int start, int before, string inserted)
        {
            var old = text;
            var now = old.Substring(0, start) + inserted + old.Substring(start + before);
            BeforeTextChanged?.Invoke(this, new TextChangedEventArgs(old, start, before, inserted.Length));
            text = now;
            TextChanged?.Invoke(this, new TextChangedEventArgs(now, start, before, inserted.Length));
            AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new Editable(this)));
        }

        public void SetText(string value) => Text = value;
        public void SetText(int resid) => Text = Context.Resources.GetString(resid);
        public void Append(string value) => Text = Text + value;
        public IEditable EditableText => new Editable(this);
        public int Length() => Text.Length;

        public string Hint { get; set; }
        public void SetHint(int resid) => Hint = Context.Resources.GetString(resid);
        // Stand-in only: the text colour set last (ARGB).
        public int CurrentTextColor { get; private set; } = unchecked((int)0xff000000);
        public void SetTextColor(Color color) => CurrentTextColor = color.ToArgb();
        public float TextSize { get; set; } = 14f;
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;
        public GravityFlags Gravity { get; set; }
        public int MaxLines { get; set; }
        public void SetMaxLines(int maxLines) => MaxLines = maxLines;
        public void SetSingleLine(bool singleLine) { }
        public int MinLines { get; set; }
        public void SetMinLines(int minLines) => MinLines = minLines;
        public void SetLines(int lines) { MinLines = lines; MaxLines = lines; }
        public bool AllCaps { get; private set; }
        public void SetAllCaps(bool allCaps) => AllCaps = allCaps;
        public int TotalPaddingRight => PaddingRight;
        public int TotalPaddingLeft => PaddingLeft;
        public void SetTextIsSelectable(bool selectable) { }
        public void SetCompoundDrawablesWithIntrinsicBounds(int left, int top, int right, int bottom) { }
        // as Android's: a text with a movement method (links) takes taps
        Android.Text.Method.IMovementMethod movementMethod;
        public Android.Text.Method.IMovementMethod MovementMethod { get => movementMethod; set { movementMethod = value; if (value != null) Clickable = LongClickable = true; } }

        public Android.Views.InputMethods.ImeAction ImeOptions { get; set; }
        public event EventHandler<EditorActionEventArgs> EditorAction;
        IOnEditorActionListener editorActionListener;
        public void SetOnEditorActionListener(IOnEditorActionListener l) => editorActionListener = l;

        public partial interface IOnEditorActionListener : IJavaObject { bool OnEditorAction(TextView v, Android.Views.InputMethods.ImeAction actionId, KeyEvent e); }

        public partial class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e) { Handled = handled; ActionId = actionId; Event = e; }
            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        // The keyboard's action key (the host's "enter" command): EditorAction with the field's action, Done by default.
        public void OnEditorAction(Android.Views.InputMethods.ImeAction actionCode)
        {
            if (editorActionListener != null && editorActionListener.OnEditorAction(this, actionCode, null)) return;
            EditorAction?.Invoke(this, new EditorActionEventArgs(true, actionCode, null));
        }
        public Typeface Typeface { get; set; }
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = Typeface.Create(tf, style);
    }
}

namespace Android.Views
{
    [Flags]
    public enum GravityFlags { NoGravity = 0, Left = 3, Right = 5, Top = 48, Bottom = 80, CenterHorizontal = 1, CenterVertical = 16, Center = 17, Start = 8388611, End = 8388613 }
}
