// Stand-in for Android.Views.View: keeps its state (id, visibility, enabled, tag, layout params …),
// fires Click when the host taps it. No drawing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public partial interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
    }

    public partial class View : Java.Lang.Object
    {
        public View(Context context) { Context = context; }
        public View(Context context, IAttributeSet attrs) : this(context) { }
        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context) { }
        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public const int NoId = -1;

        public Context Context { get; private set; }
        public virtual int Id { get; set; } = NoId;
        public virtual ViewStates Visibility { get; set; }
        public virtual bool Enabled { get; set; } = true;
        public virtual Java.Lang.Object Tag { get; set; }
        public bool Clickable { get; set; }
        public bool LongClickable { get; set; }
        public bool Focusable { get; set; }
        public bool FocusableInTouchMode { get; set; }
        public virtual bool Selected { get; set; }
        public bool Activated { get; set; }
        public bool Pressed { get; set; }
        public bool HasFocus { get; private set; }
        public virtual string ContentDescription { get; set; }
        public float Alpha { get; set; } = 1f;
        public float TranslationX { get; set; }
        public float TranslationY { get; set; }
        public float Elevation { get; set; }
        public ImportantForAccessibility ImportantForAccessibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public IViewParent Parent { get; internal set; }
        public Drawable Background { get; set; }
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public int Width => 0;
        public int Height => 0;
        public int MeasuredWidth => 0;
        public int MeasuredHeight => 0;
        // Stand-in only: the background colour set last (ARGB), or null.
        public int? BackgroundColor { get; private set; }
        public int BackgroundResource { get; private set; }

        readonly Dictionary<int, Java.Lang.Object> keyedTags = new Dictionary<int, Java.Lang.Object>();
        public void SetTag(int key, Java.Lang.Object tag) => keyedTags[key] = tag;
        public Java.Lang.Object GetTag(int key) => keyedTags.TryGetValue(key, out var t) ? t : null;

        // as Xamarin's (it sets the click listener): a view with a Click handler is clickable
        EventHandler click;
        public event EventHandler Click { add { click += value; Clickable = true; } remove { click -= value; } }
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        IOnClickListener clickListener;

        public partial interface IOnClickListener : IJavaObject { void OnClick(View v); }

        public partial class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) { Handled = handled; }
            public bool Handled { get; set; }
        }

        public partial class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) { HasFocus = hasFocus; }
            public bool HasFocus { get; }
        }

        public void SetOnClickListener(IOnClickListener l) { clickListener = l; Clickable = true; }

        // Stand-in only: whether a tap on this view does anything.
        public virtual bool HasClickHandler => click != null || clickListener != null;

        public virtual bool PerformClick()
        {
            if (!Enabled) return false;
            bool handled = HasClickHandler;
            clickListener?.OnClick(this);
            click?.Invoke(this, EventArgs.Empty);
            return handled;
        }

        public bool PerformLongClick()
        {
            var e = new LongClickEventArgs(true);
            LongClick?.Invoke(this, e);
            return LongClick != null && e.Handled;
        }

        // the window has one focused view: the one that had it loses it
        public bool RequestFocus()
        {
            ClearFocusIn(RootView);
            HasFocus = true; FocusChange?.Invoke(this, new FocusChangeEventArgs(true)); return true;
        }
        void ClearFocusIn(View v)
        {
            if (v != this) v.ClearFocus();
            if (v is ViewGroup g) foreach (var c in new List<View>(g.Children)) ClearFocusIn(c);
        }
        public void ClearFocus() { if (HasFocus) { HasFocus = false; FocusChange?.Invoke(this, new FocusChangeEventArgs(false)); } }

        public View FindViewById(int id) => FindViewTraversal(id);
        public T FindViewById<T>(int id) where T : View => (T)FindViewTraversal(id);
        public View FindViewWithTag(Java.Lang.Object tag) => FindViewWithTagTraversal(tag);
        internal virtual View FindViewTraversal(int id) => id == Id ? this : null;
        internal virtual View FindViewWithTagTraversal(Java.Lang.Object tag) => tag != null && tag.Equals(Tag) ? this : null;

        public View RootView { get { var v = this; while (v.Parent is View p) v = p; return v; } }
        public bool IsShown { get { View v = this; while (v != null) { if (v.Visibility != ViewStates.Visible) return false; v = v.Parent as View; } return true; } }
        public bool IsAttachedToWindow => Parent != null;

        public virtual void SetBackgroundColor(Color color) { BackgroundColor = color.ToArgb(); }
        public virtual void SetBackgroundResource(int resid) { BackgroundResource = resid; Background = resid == 0 ? null : Drawable.FromResource(resid); }
        public void SetBackgroundDrawable(Drawable d) { Background = d; }
        public void SetPadding(int left, int top, int right, int bottom) { PaddingLeft = left; PaddingTop = top; PaddingRight = right; PaddingBottom = bottom; }
        public void SetMinimumHeight(int h) { }
        public void SetMinimumWidth(int w) { }

        public bool Post(Action action) { (Android.OS.Looper.MainLooper)?.Post(action); return true; }
        public bool PostDelayed(Action action, long delayMillis) { Android.OS.Looper.MainLooper?.PostDelayed(action, delayMillis); return true; }
        public void Invalidate() { }
        public void RequestLayout() { }
        public void SendAccessibilityEvent(Android.Views.Accessibility.EventTypes eventType) { }
        public static int GenerateViewId() => System.Threading.Interlocked.Increment(ref nextId);
        static int nextId = 0x00100000;

        // Stand-in only: called by the host before it shows or taps the screen (adapters create their item views here).
        public virtual void HostLayout() { }

        // No layout pass: the position is what was set (0 by default).
        public int Left { get; set; }
        public int Top { get; set; }
        public int Right { get; set; }
        public int Bottom { get; set; }
        public int ScrollX { get; set; }
        public int ScrollY { get; set; }
        public float Rotation { get; set; }
        public float ScaleX { get; set; } = 1f;
        public float ScaleY { get; set; } = 1f;
        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;
        public Android.Content.Res.ColorStateList BackgroundTintList { get; set; }
        public Android.OS.IBinder WindowToken => IsAttachedToWindow ? windowToken : null;
        static readonly Android.OS.Binder windowToken = new Android.OS.Binder();
        public virtual bool HasOnClickListeners => clickListener != null || click != null;
        public int[] GetDrawableState() => new int[0];
        public void GetLocationInWindow(int[] location) { location[0] = Left; location[1] = Top; }
        public void GetLocationOnScreen(int[] location) => GetLocationInWindow(location);
        public void Measure(int widthMeasureSpec, int heightMeasureSpec) { }
        public void Layout(int l, int t, int r, int b) { Left = l; Top = t; Right = r; Bottom = b; }
        public void SetLayerType(LayerType layerType, Paint paint) { }
        public void BringToFront() { if (Parent is ViewGroup g) { g.RemoveView(this); g.AddView(this); } }
        public bool RequestFocusFromTouch() => RequestFocus();

        public static partial class MeasureSpec
        {
            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3fffffff) | (int)mode;
            public static int GetSize(int measureSpec) => measureSpec & 0x3fffffff;
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xc0000000));
        }

        // Key presses the host or the app dispatches: KeyPress, then OnKeyDown / OnKeyUp.
        public event EventHandler<KeyEventArgs> KeyPress;
        public partial class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e) { Handled = handled; KeyCode = keyCode; Event = e; }
            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }
        public virtual bool DispatchKeyEvent(KeyEvent e)
        {
            if (KeyPress != null) { var args = new KeyEventArgs(true, e.KeyCode, e); KeyPress(this, args); if (args.Handled) return true; }
            return e.Action == KeyEventActions.Down ? OnKeyDown(e.KeyCode, e) : OnKeyUp(e.KeyCode, e);
        }
        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e) => false;
        public virtual bool OnKeyUp(Keycode keyCode, KeyEvent e) => false;
    }

    public enum MeasureSpecMode { Unspecified = 0, Exactly = 0x40000000, AtMost = unchecked((int)0x80000000) }
    public enum LayerType { None = 0, Software = 1, Hardware = 2 }

    public enum ImportantForAccessibility { Auto = 0, Yes = 1, No = 2, NoHideDescendants = 4 }
}

namespace Android.Views.Accessibility
{
    public enum EventTypes { ViewClicked = 1, ViewFocused = 8, ViewSelected = 4, WindowStateChanged = 32, Announcement = 16384, ViewAccessibilityFocused = 32768 }
}

namespace Android.Graphics.Drawables
{
    // Stand-in for Android.Graphics.Drawables.Drawable: no pixels, only what it was made from.
    public partial class Drawable : Java.Lang.Object
    {
        public Drawable() { }
        protected Drawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: the resource id it was loaded from, or 0.
        public int ResourceId { get; set; }

        public Rect Bounds { get; set; } = new Rect();
        public void SetBounds(int left, int top, int right, int bottom) => Bounds = new Rect(left, top, right, bottom);
        public virtual int IntrinsicWidth => -1;
        public virtual int IntrinsicHeight => -1;
        public virtual void Draw(Canvas canvas) { }
        public virtual void SetAlpha(int alpha) { }
        public virtual void SetColorFilter(ColorFilter colorFilter) { }
        public virtual int Opacity => (int)Format.Translucent;
        public void InvalidateSelf() { }
    }

    public partial class ColorDrawable : Drawable
    {
        public ColorDrawable() { }
        public ColorDrawable(Color color) { Color = color; }
        protected ColorDrawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Color Color { get; set; }
    }
}
