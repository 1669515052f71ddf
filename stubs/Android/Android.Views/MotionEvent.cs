// Stand-in for Android.Views.MotionEvent and KeyEvent: the touch and key events the app's listeners receive
// (the host only taps, so these are made only when something dispatches one).
using System;
using Android.Runtime;

namespace Android.Views
{
    public enum MotionEventActions { Down = 0, Up = 1, Move = 2, Cancel = 3, Outside = 4, Mask = 255 }

    public partial class MotionEvent : InputEvent
    {
        public MotionEvent(MotionEventActions action, float x, float y) { Action = action; X = x; Y = y; }
        protected MotionEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public MotionEventActions Action { get; }
        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;
        float X, Y;
        public float GetX() => X;
        public float GetY() => Y;
        // the host touches with one finger
        public int PointerCount => 1;
        public int GetPointerId(int pointerIndex) => 0;
        public int FindPointerIndex(int pointerId) => pointerId == 0 ? 0 : -1;
        public float GetX(int pointerIndex) => X;
        public float GetY(int pointerIndex) => Y;
        public float RawX => X;
        public float RawY => Y;
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState) => new MotionEvent(action, x, y);
        public void Recycle() { }
    }

    public enum Keycode { Back = 4, Del = 67, Enter = 66, Menu = 82, Search = 84 }
    public enum KeyEventActions { Down = 0, Up = 1, Multiple = 2 }

    public partial class KeyEvent : InputEvent
    {
        public KeyEvent(KeyEventActions action, Keycode code) { Action = action; KeyCode = code; }
        protected KeyEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public KeyEventActions Action { get; }
        public Keycode KeyCode { get; }
    }

    public abstract partial class InputEvent : Java.Lang.Object
    {
        protected InputEvent() { }
        protected InputEvent(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    public partial class View
    {
        public partial interface IOnTouchListener : IJavaObject { bool OnTouch(View v, MotionEvent e); }
        public partial interface IOnLongClickListener : IJavaObject { bool OnLongClick(View v); }

        public partial class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e) { Handled = handled; Event = e; }
            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public event EventHandler<TouchEventArgs> Touch;
        IOnTouchListener touchListener;
        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        // Stand-in only: hands a touch to the listeners and OnTouchEvent, as Android's dispatchTouchEvent does.
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && touchListener.OnTouch(this, e)) return true;
            if (Touch != null) { var args = new TouchEventArgs(true, e); Touch(this, args); if (args.Handled) return true; }
            return OnTouchEvent(e);
        }
        public virtual bool OnTouchEvent(MotionEvent e) => false;

        protected virtual void OnAttachedToWindow() { }
        protected virtual void OnDetachedFromWindow() { }
        protected virtual void OnDraw(Android.Graphics.Canvas canvas) { }
        protected virtual void OnSizeChanged(int w, int h, int oldw, int oldh) { }
    }
}
