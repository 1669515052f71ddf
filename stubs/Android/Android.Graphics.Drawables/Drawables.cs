// Stand-in for Android.Graphics.Drawables GradientDrawable, LayerDrawable, StateListDrawable, BitmapDrawable: what they are made of, no pixels.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Runtime;

namespace Android.Graphics.Drawables
{
    public enum ShapeType { Rectangle = 0, Oval = 1, Line = 2, Ring = 3 }

    public partial class GradientDrawable : Drawable
    {
        public ShapeType Shape { get; private set; }
        public void SetShape(ShapeType shape) => Shape = shape;
        public float CornerRadius { get; private set; }
        public void SetCornerRadius(float radius) => CornerRadius = radius;
        public void SetStroke(int width, Color color, float dashWidth, float dashGap) => SetStroke(width, color);
        public GradientDrawable() { }
        protected GradientDrawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: the fill colour (ARGB), the stroke width and colour set last.
        public int? FillColor { get; private set; }
        public int StrokeWidth { get; private set; }
        public int StrokeColor { get; private set; }
        public void SetColor(int argb) => FillColor = argb;
        public void SetStroke(int width, Color color) { StrokeWidth = width; StrokeColor = color.ToArgb(); }
    }

    public partial class LayerDrawable : Drawable
    {
        readonly Drawable[] layers;
        readonly int[] ids;
        public LayerDrawable(Drawable[] layers) { this.layers = layers ?? new Drawable[0]; ids = new int[this.layers.Length]; }
        protected LayerDrawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public int NumberOfLayers => layers.Length;
        public Drawable GetDrawable(int index) => layers[index];
        public void SetId(int index, int id) => ids[index] = id;
        public Drawable FindDrawableByLayerId(int id)
        {
            for (int i = layers.Length - 1; i >= 0; i--) if (ids[i] == id) return layers[i];
            return null;
        }
    }

    public partial class StateListDrawable : Drawable
    {
        // Stand-in only: the state sets and their drawables, in order.
        public readonly List<KeyValuePair<int[], Drawable>> States = new List<KeyValuePair<int[], Drawable>>();
        public StateListDrawable() { }
        protected StateListDrawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public void AddState(int[] stateSet, Drawable drawable) => States.Add(new KeyValuePair<int[], Drawable>(stateSet ?? new int[0], drawable));
        // the drawable for no particular state: the first entry whose states all are "not" states
        public override Drawable Current
        {
            get
            {
                foreach (var s in States) if (Array.TrueForAll(s.Key, x => x <= 0)) return s.Value;
                return States.Count > 0 ? States[States.Count - 1].Value : this;
            }
        }
    }

    public partial class BitmapDrawable : Drawable
    {
        public BitmapDrawable() { }
        public BitmapDrawable(Android.Content.Res.Resources res, Bitmap bitmap) { Bitmap = bitmap; }
        protected BitmapDrawable(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public Bitmap Bitmap { get; }
    }
}
