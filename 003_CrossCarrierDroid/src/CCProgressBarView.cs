using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace CrossCarrier.Droid
{
    // The colours of a CCProgressBarView: the empty track, and the filled part running from one colour to the other.
    public class CCBarColorFill
    {
        public CCBarColorFill(Color background, Color fillStart, Color fillEnd)
        {
            Background = background;
            FillStart = fillStart;
            FillEnd = fillEnd;
        }

        public Color Background { get; }
        public Color FillStart { get; }
        public Color FillEnd { get; }
    }

    // A horizontal bar filled to a percentage (deductible, out-of-pocket spent ...).
    public class CCProgressBarView : View
    {
        CCBarColorFill colors = new CCBarColorFill(Color.LightGray, Color.DarkGray, Color.DarkGray);
        int percent;
        readonly Paint paint = new Paint();

        public CCProgressBarView(Context context) : base(context)
        {
        }

        public CCProgressBarView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public void SetColor(CCBarColorFill colors)
        {
            this.colors = colors;
            Invalidate();
        }

        public void SetValue(int percent)
        {
            this.percent = Math.Max(0, Math.Min(100, percent));
            Invalidate();
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
            paint.SetShader(null);
            paint.Color = colors.Background;
            canvas.DrawRect(0, 0, Width, Height, paint);
            float filled = Width * percent / 100f;
            if (filled > 0)
            {
                paint.SetShader(new LinearGradient(0, 0, filled, 0, colors.FillStart, colors.FillEnd, Shader.TileMode.Clamp));
                canvas.DrawRect(0, 0, filled, Height, paint);
            }
        }
    }
}
