// Stand-in for Android.Widget.TableLayout and TableRow: LinearLayouts (vertical / horizontal).
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class TableLayout : LinearLayout
    {
        public TableLayout(Context context) : base(context) { Orientation = Orientation.Vertical; }
        public TableLayout(Context context, IAttributeSet attrs) : base(context, attrs) { Orientation = Orientation.Vertical; }
        protected TableLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public override ViewGroup.LayoutParams GenerateLayoutParams(int width, int height) => new LayoutParams(width, height);

        public new partial class LayoutParams : LinearLayout.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height) { }
            public LayoutParams(int width, int height, float initWeight) : base(width, height, initWeight) { }
            protected LayoutParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        }
    }

    public partial class TableRow : LinearLayout
    {
        public TableRow(Context context) : base(context) { }
        public TableRow(Context context, IAttributeSet attrs) : base(context, attrs) { }
        protected TableRow(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
