using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace CrossCarrier.Droid
{
	// Background of a Motion goal view: the goal's image with a progress ring over it
	// (the ring in trackColor, the reached percent of it in progressColor, clockwise from the top).
	public class FITDrawable : Drawable
	{
		private Drawable image;
		private Paint trackPaint;
		private Paint progressPaint;
		private int percent;
		private bool isComplete;

		public FITDrawable(Context context, Color trackColor, Color progressColor, int percent, bool isComplete, int imageResourceId)
		{
			image = XamSvg.SvgFactory.GetDrawable(context.Resources, imageResourceId);
			trackPaint = NewRingPaint(trackColor);
			progressPaint = NewRingPaint(progressColor);
			this.percent = percent < 0 ? 0 : (percent > 100 ? 100 : percent);
			this.isComplete = isComplete;
		}

		private static Paint NewRingPaint(Color color)
		{
			Paint paint = new Paint(PaintFlags.AntiAlias);
			paint.Color = color;
			paint.SetStyle(Paint.Style.Stroke);
			return paint;
		}

		public override void Draw(Canvas canvas)
		{
			Rect bounds = Bounds;
			image.Bounds = bounds;
			image.Draw(canvas);

			float stroke = System.Math.Min(bounds.Width(), bounds.Height()) * 0.08f;
			trackPaint.StrokeWidth = stroke;
			progressPaint.StrokeWidth = stroke;
			RectF oval = new RectF(bounds.Left + stroke / 2, bounds.Top + stroke / 2, bounds.Right - stroke / 2, bounds.Bottom - stroke / 2);
			canvas.DrawArc(oval, 0, 360, false, trackPaint);
			canvas.DrawArc(oval, -90, isComplete ? 360 : 360f * percent / 100f, false, progressPaint);
		}

		public override void SetAlpha(int alpha)
		{
			trackPaint.Alpha = alpha;
			progressPaint.Alpha = alpha;
			image.SetAlpha(alpha);
		}

		public override void SetColorFilter(ColorFilter colorFilter)
		{
			trackPaint.SetColorFilter(colorFilter);
			progressPaint.SetColorFilter(colorFilter);
		}

		public override int Opacity
		{
			get { return (int)Format.Translucent; }
		}
	}
}
