using Android.Text;
using Java.Lang;

namespace CrossCarrier.Droid
{
    /// <summary>
    /// Input filter of the claim amount: allows at most maxFractionLength characters from the decimal
    /// point on (the point and the currency's decimal places); 0 allows no decimal point at all.
    /// </summary>
    public class DecimalFilter : Java.Lang.Object, IInputFilter
    {
        readonly int maxFractionLength;

        public DecimalFilter(int maxFractionLength)
        {
            this.maxFractionLength = maxFractionLength;
        }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            var current = dest?.ToString() ?? string.Empty;
            var result = current.Substring(0, dstart) + source.ToString().Substring(start, end - start) + current.Substring(dend);
            int dot = result.IndexOf('.');
            if (dot >= 0 && (maxFractionLength == 0 || result.Length - dot > maxFractionLength))
            {
                return new Java.Lang.String(string.Empty);
            }
            return null;
        }
    }
}
