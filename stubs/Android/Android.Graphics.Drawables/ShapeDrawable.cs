// Stand-in for Android.Graphics.Drawables.ShapeDrawable and Android.Graphics.Drawables.Shapes.Shape: a drawable of a shape.
using System;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    public partial class ShapeDrawable : Drawable
    {
        public ShapeDrawable() { }
        public ShapeDrawable(Shapes.Shape s) { Shape = s; }
        protected ShapeDrawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Shapes.Shape Shape { get; set; }
    }
}

namespace Android.Graphics.Drawables.Shapes
{
    public abstract partial class Shape : Java.Lang.Object
    {
        protected Shape() { }
        protected Shape(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
