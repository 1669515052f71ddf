// Stand-in for Android.Text.ITextWatcher, IInputFilter, TextUtils and TextPaint.
using System;
using Android.Runtime;
using Java.Lang;

namespace Android.Text
{
    public partial interface ITextWatcher : IJavaObject
    {
        void AfterTextChanged(IEditable s);
        void BeforeTextChanged(ICharSequence s, int start, int count, int after);
        void OnTextChanged(ICharSequence s, int start, int before, int count);
    }

    public partial interface IInputFilter : IJavaObject
    {
        ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend);
    }

    public partial class TextUtils : Java.Lang.Object
    {
        protected TextUtils(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public static bool IsEmpty(string str) => string.IsNullOrEmpty(str);
    }

    public partial class TextPaint : Android.Graphics.Paint
    {
        public TextPaint() { }
        protected TextPaint(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
