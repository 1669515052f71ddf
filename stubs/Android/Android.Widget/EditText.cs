// Stand-in for Android.Widget.EditText and Button: text views the host types into / taps; a field has the theme's background.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;

namespace Android.Widget
{
    public partial class EditText : TextView
    {
        // the theme's editTextBackground (a selector of the field's states) until the app or the layout sets another; clickable, as its style makes it
        public EditText(Context context) : base(context) { Background = new StateListDrawable(); Clickable = true; }
        public EditText(Context context, IAttributeSet attrs) : base(context, attrs) { Background = new StateListDrawable(); Clickable = true; }
        public EditText(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Background = new StateListDrawable(); Clickable = true; }
        protected EditText(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public InputTypes InputType { get; set; }
        public void SetSelection(int index) { }
        public void SelectAll() { }
    }

    public partial class Button : TextView
    {
        // clickable, as its style makes it
        public Button(Context context) : base(context) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs) : base(context, attrs) { Clickable = true; }
        public Button(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { Clickable = true; }
        protected Button(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}

namespace Android.Text
{
    [Flags]
    public enum InputTypes { Null = 0, ClassText = 1, ClassNumber = 2, ClassPhone = 3, ClassDatetime = 4, TextVariationPassword = 128, TextVariationEmailAddress = 32, NumberFlagDecimal = 8192, NumberFlagSigned = 4096 }
}
