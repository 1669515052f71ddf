using CrossCarrier.Constants;
using CrossCarrier.Enums;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    // The brand's standard colours as "#RRGGBB" (BrandingConstants: Synevan's, else DORDEDEX's).
    public static class StandardUtils
    {
        static bool IsSynevan()
        {
            return Configuration.SharedConfiguration?.GetBrand() == BrandType.Synevan.ToString();
        }

        public static string GetYellowColor()
        {
            return IsSynevan() ? BrandingConstants.FontColorsSynevan.Yellow : BrandingConstants.FontColorsDORDEDEX.Yellow;
        }

        public static string GetGreenColor()
        {
            return IsSynevan() ? BrandingConstants.FontColorsSynevan.Green : BrandingConstants.FontColorsDORDEDEX.Green;
        }

        public static string GetOrangeColor()
        {
            return IsSynevan() ? BrandingConstants.FontColorsSynevan.Orange : BrandingConstants.FontColorsDORDEDEX.Orange;
        }
    }
}
