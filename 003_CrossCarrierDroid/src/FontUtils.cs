/*
 * Turns brand and style choices into fonts. The active brand comes from the shared configuration
 * and is compared as a string with BrandType names. Style keys from layouts go through
 * GetFontTypeStringFromcustomFontStyleString and GetFontSizeFromcustomFontStyleString to a file
 * name and a size, GetFontTypeIntFromFontTypeString turns a name into an enum number, and
 * GetCustomTypeface maps that number to an asset loaded through FontCache. The two enums number
 * each brand's fonts from 0.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public static class FontUtils
    {
        /// <summary>
        /// Wraps the whole text in one FontTypefaceSpan, from 0 to its length, so it can be shown
        /// as a styled title; the brand chooses which of two asset files the span uses.
        /// </summary>
        public static SpannableString GetTitleStringWithFont(Context context, string inString)
        {
            SpannableString spannableString = new SpannableString(inString);
            if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.SYNEVAN.ToString())
            {
                spannableString.SetSpan(new FontTypefaceSpan(FontCache.GetTypeface(FontNameConstants.DORDEDEXSansRegular, context)), 0, spannableString.Length(), SpanTypes.ExclusiveExclusive);
            }
            else
            {
                spannableString.SetSpan(new FontTypefaceSpan(FontCache.GetTypeface(FontNameConstants.FrutigerLTStdLight, context)), 0, spannableString.Length(), SpanTypes.ExclusiveExclusive);
            }

            return spannableString;
        }

        /// <summary>
        /// Maps a font number to a cached Typeface. The same number means different files under
        /// each branch, and numbers outside the listed cases fall to the switch's default; for
        /// example 3 under a non-SYNEVAN brand matches FrutigerTypeBold and loads
        /// FrutigerLTStd-Bold.otf. Returns null if FontCache cannot load the asset.
        /// </summary>
        public static Typeface GetCustomTypeface(Context context, int fontTypeSelected)
        {
            Typeface font_globa_Gedometric;
            if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.SYNEVAN.ToString())
            {
                switch (fontTypeSelected)
                {
                    case (int)DordedexFontType.Semibold:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.DORDEDEXSansSemibold, context);
                        break;
                    case (int)DordedexFontType.Bold:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.DORDEDEXSansBold, context);
                        break;
                    case (int)DordedexFontType.Medium:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.DORDEDEXSansMedium, context);
                        break;
                    case (int)DordedexFontType.Italic:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.DORDEDEXSansItalic, context);
                        break;
                    case (int)DordedexFontType.Regular:
                    default:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.DORDEDEXSansRegular, context);
                        break;
                }
            }
            else
            {
                switch (fontTypeSelected)
                {
                    case (int)SynevanFontType.FrutigerTypeDefaultRoman:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.FrutigerLTStdRoman, context);
                        break;

                    case (int)SynevanFontType.FrutigerTypeDefaultRoman55:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.FrutigerLTStdRoman55, context);
                        break;

                    case (int)SynevanFontType.FrutigerTypeBold:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.FrutigerLTStdBold, context);
                        break;

                    case (int)SynevanFontType.FrutigerTypeItalic:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.FrutigerLTStdItalic, context);
                        break;

                    default:
                        font_globa_Gedometric = FontCache.GetTypeface(FontNameConstants.FrutigerLTStdLight, context);
                        break;
                }
            }
            return font_globa_Gedometric;
        }

        /// <summary>
        /// Parses a font type name for the current brand. Enum.TryParse leaves the default, 0, when
        /// parsing fails, so a null or unknown name gives 0.
        /// </summary>
        public static int GetFontTypeIntFromFontTypeString(string fontTypeString)
        {
            int fontTypeInt;
            if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.SYNEVAN.ToString())
            {
                SynevanFontType synevanFontTypeString;
                Enum.TryParse(fontTypeString, out synevanFontTypeString);
                fontTypeInt = (int)synevanFontTypeString;
            }
            else
            {
                DordedexFontType dordedexFontTypeString;
                Enum.TryParse(fontTypeString, out dordedexFontTypeString);
                fontTypeInt = (int)dordedexFontTypeString;
            }
            return fontTypeInt;
        }

        /// <summary>
        /// Under DORDEDEX the first name is parsed as SynevanFontType, under any other brand the
        /// second as DordedexFontType; as in the one-name overload, a failed parse gives 0.
        /// </summary>
        public static int GetFontTypeIntFromFontTypeString(string fontTypeStringSynevan, string fontTypeStringDordedex)
        {
            int fontTypeInt;
            if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.DORDEDEX.ToString())
            {
                SynevanFontType synevanFontTypeString;
                Enum.TryParse(fontTypeStringSynevan, out synevanFontTypeString);
                fontTypeInt = (int)synevanFontTypeString;
            }
            else
            {
                DordedexFontType dordedexFontTypeString;
                Enum.TryParse(fontTypeStringDordedex, out dordedexFontTypeString);
                fontTypeInt = (int)dordedexFontTypeString;
            }
            return fontTypeInt;
        }

        /// <summary>
        /// Looks up a style key's font file name; a missing key such as H5 returns null, and a null
        /// key would make TryGetValue throw.
        /// </summary>
        public static string GetFontTypeStringFromcustomFontStyleString(string customFontStyleString)
        {
            string fontName;

            if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.SYNEVAN.ToString())
            {
                FontNameConstants.SYNEVAN_FONT_NAME.TryGetValue(customFontStyleString, out fontName);
            }
            else
            {
                FontNameConstants.DORDEDEX_FONT_NAME.TryGetValue(customFontStyleString, out fontName);
            }

            return fontName;
        }

        /// <summary>
        /// Looks up a style key's size in sp; a missing key returns 0, which the font views treat
        /// as no size. For example H4 gives 14 under SYNEVAN and 12 otherwise.
        /// </summary>
        public static float GetFontSizeFromcustomFontStyleString(string customFontStyleString)
        {
            float fontSize;
            if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.SYNEVAN.ToString())
            {
                FontNameConstants.SYNEVAN_FONT_SIZE.TryGetValue(customFontStyleString, out fontSize);
            }
            else
            {
                FontNameConstants.DORDEDEX_FONT_SIZE.TryGetValue(customFontStyleString, out fontSize);
            }
            return fontSize;
        }

    }

    /// <summary>
    /// Numbers stored as fontTypeInt, 0 to 4; they must match the cases in GetCustomTypeface.
    /// </summary>
    public enum SynevanFontType
    {
        FrutigerTypeDefaultLight = 0,
        FrutigerTypeDefaultRoman = 1,
        FrutigerTypeDefaultRoman55 = 2,
        FrutigerTypeBold = 3,
        FrutigerTypeItalic = 4
    }
    /// <summary>
    /// Uses the same numbers 0 to 4 as SynevanFontType, so a stored number has meaning only
    /// together with the brand.
    /// </summary>
    public enum DordedexFontType
    {
        Regular = 0,
        Medium = 1,
        Semibold = 2,
        Bold = 3,
        Italic = 4
    }
}
