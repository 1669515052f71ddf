using Android.Graphics;
using Android.Text;
using Android.Text.Style;

namespace CrossCarrier.Droid
{
    // Sets a text span in the given font (FontUtils: titles in the brand's font).
    public class FontTypefaceSpan : MetricAffectingSpan
    {
        readonly Typeface typeface;

        public FontTypefaceSpan(Typeface typeface)
        {
            this.typeface = typeface;
        }

        public override void UpdateDrawState(TextPaint tp)
        {
            tp.SetTypeface(typeface);
        }

        public override void UpdateMeasureState(TextPaint p)
        {
            p.SetTypeface(typeface);
        }
    }
}
