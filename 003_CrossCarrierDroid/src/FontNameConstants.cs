/*
 * Names the font asset files and maps the style keys H1 to H5 to a text size and a font file for
 * each brand, for FontUtils to look up.
 */
using System.Collections.Generic;

namespace CrossCarrier.Droid
{
    public static class FontNameConstants
    {
        public const string FrutigerLTStdLight = "FrutigerLTStd-Light.otf";
        public const string FrutigerLTStdRoman = "FrutigerLTStd-Roman.otf";
        public const string FrutigerLTStdRoman55 = "FrutigerLTStd-Roman55.otf";
        public const string FrutigerLTStdBold = "FrutigerLTStd-Bold.otf";
        public const string FrutigerLTStdItalic = "FrutigerLTStd-Italic.otf";

        public const string DORDEDEXSansRegular = "DORDEDEXSans-Regular.otf";
        public const string DORDEDEXSansMedium = "DORDEDEXSans-Medium.otf";
        public const string DORDEDEXSansSemibold = "DORDEDEXSans-Semibold.otf";
        public const string DORDEDEXSansBold = "DORDEDEXSans-Bold.otf";
        public const string DORDEDEXSansItalic = "DORDEDEXSans-Italic.otf";

        public const string H1 = "H1";
        public const string H2 = "H2";
        public const string H3 = "H3";
        public const string H4 = "H4";
        public const string H5 = "H5";

        /// <summary>
        /// Sizes are in sp. H5 has no entry here, so under SYNEVAN it resolves to 0 and the font
        /// views keep their own size.
        /// </summary>
        public static Dictionary<string, float> SYNEVAN_FONT_SIZE = new Dictionary<string, float>() 
        { {H1, 22}, {H2, 14}, {H3, 14}, {H4, 14} };

        /// <summary>
        /// Only this size table has H5; a view styled H5 under a non-SYNEVAN brand gets 16 sp.
        /// </summary>
        public static Dictionary<string, float> DORDEDEX_FONT_SIZE = new Dictionary<string, float>() 
        { {H1, 22}, {H2, 14}, {H3, 14}, {H4, 12}, {H5, 16} };

        public static Dictionary<string, string> SYNEVAN_FONT_NAME = new Dictionary<string, string>() 
        { {H1, FrutigerLTStdLight }, { H2, FrutigerLTStdRoman55 }, { H3, FrutigerLTStdLight }, { H4, FrutigerLTStdLight } };

        /// <summary>
        /// Neither name table has H5, so its name resolves to null and the parsed font type falls
        /// back to 0.
        /// </summary>
        public static Dictionary<string, string> DORDEDEX_FONT_NAME = new Dictionary<string, string>() 
        { {H1, DORDEDEXSansRegular }, { H2, DORDEDEXSansSemibold }, { H3, DORDEDEXSansRegular }, { H4, DORDEDEXSansRegular } };


    }
}
