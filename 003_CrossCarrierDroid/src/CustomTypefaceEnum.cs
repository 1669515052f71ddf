namespace CrossCarrier.Droid
{
    // Font choices given to FontUtils.GetCustomTypeface as ints: the regular face of the brand's font.
    public static class CustomTypefaceEnum
    {
        public const int GEHICustomTypeface_OpenSansRegular = (int)DordedexFontType.Regular;
    }
}
