using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace CrossCarrier.Droid
{
    // One button of a coverage type toggle (in network, out of network ...): the chosen one is filled with the
    // brand's colour, the others are white with the brand's colour as text.
    public class CCCoverageButton : Button
    {
        public CCCoverageButton(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        public CoverageType2 CoverageType { get; set; }

        public void SetIsFocused(bool focused)
        {
            Selected = focused;
            var brand = BrandManager.GetPrimaryColor();
            Background = DrawableUtils.GenerateSolidRectangleBackground(focused ? (int)brand : (int)Color.White, (int)brand, 0, DisplayUtils.DpToPixels(1, Context));
            SetTextColor(focused ? Color.White : brand);
        }
    }
}
