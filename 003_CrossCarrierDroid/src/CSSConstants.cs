namespace CrossCarrier.Droid
{
    // Font style names of the app's style sheet, as FontUtils looks them up in FontNameConstants
    public static class CSSConstants
    {
        public const string Font_H2 = FontNameConstants.H2;
    }
}
