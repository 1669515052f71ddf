/*
 * Holds styling values as compile-time constants: hex color strings for two palettes plus shared
 * colors, key names, button metrics, and per-category font names and sizes. The nested classes are
 * parallel tables. ColorKeys, FontColorsSynevan and FontColorsDORDEDEX share the same 19 member
 * names, and FontCategories, FrutigerFontName and DORDEDEXSansFontName share the same 20. Code
 * holding a key or category string can therefore find the same-named entry for whichever palette
 * or family is in use. Every member is const, so its value is copied into calling assemblies at
 * build time, and edits only take effect once those assemblies are rebuilt.
 */
namespace CrossCarrier.Constants
{
	public static class BrandingConstants
	{
		#region Breakdown of Colors

		/// <summary>
		/// Colors are #RRGGBB hex strings whose letter case varies across the file, and values
		/// repeat under other names: SynevanHeaderColorDark equals SynevanSecondarFontColor. Code
		/// that compares colors as strings should ignore case and should not assume one name per
		/// value.
		/// </summary>
		public const string SynevanHeaderColorDark = "#4d4d4d";
		public const string SynevanHeaderColor = "#63666A";
		public const string SynevanAccentYellow = "#003DA1";
		public const string SynevanMainOrange = "#AF5612";
		public const string SynevanAccentBlue = "#196dcf";
		public const string SynevanFontColor = "#333333";
		public const string SynevanSecondarFontColor = "#4d4d4d";
		public const string SynevanBackgroundColor = "#f2f2f2";
		public const string SynevanBreakLinesOrange = "#e87722";
		public const string SynevanBreakLinesGray = "#808080";
		public const string SynevanOrangeButtonDisabled = "#f5c8a6";
		public const string SynevanLinkColor = "#196dcf";


		/// <summary>
		/// These are the Dordedex counterparts of the Synevan set. DordedexMainBlue,
		/// DordedexBreakLinesBlue and DordedexLinkColor hold the same value, but they are separate
		/// constants, so editing one leaves the others unchanged.
		/// </summary>
		public const string DordedexHeaderColorDark = "#10295e";
		public const string DordedexHeaderColor = "#173b87";
		public const string DordedexAccentOrange = "#C1450B";
		public const string DordedexMainBlue = "#005dac";
		public const string DordedexFontColor = "#333333";
		public const string DordedexSecondarFontColor = "#4d4d4d";
		public const string DordedexBackgroundColor = "#f2f2f2";
		public const string DordedexBreakLinesBlue = "#005dac";
		public const string DordedexBreakLinesGray = "#808080";
		public const string DordedexBlueButtonDisabled = "#669dcd";
		public const string DordedexLinkColor = "#005dac";

		/// <summary>
		/// These two have no palette prefix, so code using them gets the same value whichever
		/// palette is active.
		/// </summary>
		public const string RedColor = "#D91215";
		public const string WhiteDisabled = "#d7d7d7";

		#endregion

		#region Keys
		/// <summary>
		/// Each key's value equals its own member name, so ColorKey holds "ColorKey". The member
		/// can be renamed, but the string is what any lookup matches on.
		/// </summary>
		public const string ColorKey = "ColorKey";
		public const string TextColorKey = "TextColorKey";
		public const string BackgroundColorKey = "BackgroundColorKey";
		public const string NoCornerRadiusKey = "NoCornerRadiusKey";
		#endregion

		#region Button Border Stuff
		/// <summary>
		/// These are plain floats with no unit attached here; the code that reads them decides how
		/// 1f and 5f are applied.
		/// </summary>
		public const float ButtonBorderWidth = 1f;
		public const float CornerRadius = 5f;

		/// <summary>
		/// Opacity is stored as the fraction .75f, not as a 0–255 byte.
		/// </summary>
		public const float AlphaOverlay = .75f;
		#endregion

		#region Label Colors
		/// <summary>
		/// These order-label colors sit outside both palettes. RedColorLabel differs from RedColor
		/// and from both palettes' Red entries.
		/// </summary>
		public const string DefaultOrderColorLabel = "#CDCDCD";
		public const string BlueColorLabel = "#336DC0";
		public const string RedColorLabel = "#E32315";
		#endregion


		/// <summary>
		/// Each string value equals its member name, and FrutigerFontName and DORDEDEXSansFontName
		/// have a member with every one of these names, so a category can be matched to its face in
		/// either family.
		/// </summary>
		public static class FontCategories
		{
			public const string H1 = "H1";
			public const string H2 = "H2";
			public const string H3 = "H3";
			public const string H4 = "H4";
			public const string H5 = "H5";
			public const string Link = "Link";
			public const string MemberName = "MemberName";
			public const string StepCount = "StepCount";
			public const string StepsToday = "StepsToday";
			public const string NavigationTitleBar = "NavigationTitleBar";
			public const string UISegment = "UISegment";
			public const string TabBarItem = "TabBarItem";
			public const string AlertTitle = "AlertTitle";
			public const string AlertMessage = "AlertMessage";
			public const string Search = "Search";
			public const string PillIdentifierName = "PillIdentifierName";
			public const string MotionDetailsDayData = "MotionDetailsDayData";
			public const string MotionDetailsDayDataBold = "MotionDetailsDayDataBold";
			public const string MotionDetailTableCell = "MotionDetailTableCell";
			public const string MotionDetailTableCellBold = "MotionDetailTableCellBold";
		}

		/// <summary>
		/// This palette uses the member names listed in ColorKeys, and some entries alias each
		/// other: Orange and Primary are both #AF5612, and PrimaryFont and Black are both #333333.
		/// </summary>
		public static class FontColorsSynevan
		{
			public const string Header = "#4D4D4D";
			public const string Orange = "#AF5612";
			public const string Blue = "#196DCF";
			public const string PrimaryFont = "#333333";
			public const string SecondaryFont = "#4D4D4D";
			public const string Background = "#F2F2F2";
			public const string Yellow = "#EAAA00";
			public const string White = "#FFFFFF";
			public const string MemberNameAccent = "#eaa900";
			public const string Primary = "#AF5612";
			public const string Secondary = "#63666a";
			public const string Black = "#333333";
			public const string Gray = "#f1f1f1";
			public const string GrayDark = "#b2b2b2";
			public const string Green = "#739600";
			public const string Red = "#a22b38";
			public const string ButtonUnderline = "#196ccf";
			public const string Link = "#196ccf";
			public const string StatusBarBackground = "#595c5f";
		}

		/// <summary>
		/// This palette has the same 19 names as FontColorsSynevan. PrimaryFont, SecondaryFont,
		/// Background, White, Black, Green, ButtonUnderline, Link and StatusBarBackground are
		/// identical in both, so switching palettes changes only the other ten entries.
		/// </summary>
		public static class FontColorsDORDEDEX
		{
			public const string Header = "#173B87";
			public const string Orange = "#C1450B";
			public const string Blue = "#005DAC";
			public const string PrimaryFont = "#333333";
			public const string SecondaryFont = "#4D4D4D";
			public const string Background = "#F2F2F2";
			public const string Yellow = "#FFd00d";
			public const string White = "#FFFFFF";
			public const string MemberNameAccent = "#005DAC";
			public const string Primary = "#005DAC";
			public const string Secondary = "#173B87";
			public const string Black = "#333333";
			public const string Gray = "#4D4D4D";
			public const string GrayDark = "#4D4D4D";
			public const string Green = "#739600";
			public const string Red = "#E91B18";
			public const string ButtonUnderline = "#196ccf";
			public const string Link = "#196ccf";
			public const string StatusBarBackground = "#595c5f";
		}

		/// <summary>
		/// Each value equals its member name, so ColorKeys.Primary ("Primary") names both
		/// FontColorsSynevan.Primary and FontColorsDORDEDEX.Primary. A key can only name an entry
		/// if both palettes have a member with that name.
		/// </summary>
		public static class ColorKeys
		{
			public const string Header = "Header";
			public const string Orange = "Orange";
			public const string Blue = "Blue";
			public const string PrimaryFont = "PrimaryFont";
			public const string SecondaryFont = "SecondaryFont";
			public const string Background = "Background";
			public const string Yellow = "Yellow";
			public const string White = "White";
			public const string MemberNameAccent = "MemberNameAccent";
			public const string Primary = "Primary";
			public const string Secondary = "Secondary";
			public const string Black = "Black";
			public const string Gray = "Gray";
			public const string GrayDark = "GrayDark";
			public const string Green = "Green";
			public const string Red = "Red";
			public const string ButtonUnderline = "ButtonUnderline";
			public const string Link = "Link";
			public const string StatusBarBackground = "StatusBarBackground";
		}

		#region font style fonts and sizes under this new naming convention
		/// <summary>
		/// Each value equals its member name.
		/// </summary>
		public static class FontFamily
		{
			public const string Frutiger = "Frutiger";
			public const string DORDEDEXSans = "DORDEDEXSans";
		}

		/// <summary>
		/// Sizes are floats named after the categories they cover. H2, H3 and Link all use 14, and
		/// H1 and MemberName both use 22.
		/// </summary>
		public static class FontSizes
		{
			public const float H1 = 22;
			public const float H2 = 14;
			public const float H3 = 14;
			public const float H4 = 12;
			public const float H5 = 16;
			public const float Link = 14;
			public const float MemberName = 22;
			public const float StepCount = 44;
			public const float StepsToday = 18;
			public const float NavigationTitleBar = 17;
			public const float UISegment = 13;
			public const float TabBarItem = 11;
			public const float AlertTitle = 13;
			public const float AlertMessage = 20;
			public const float Search = 15;
			public const float PillIdentifierName = 16;
			public const float MotionDetailsDayData = 20;
			public const float MotionDetailsTableCell = 18;
		}

		/// <summary>
		/// Only two faces are used across all 20 categories, -Light and -Roman.
		/// </summary>
		public static class FrutigerFontName
		{
			public const string H1 = "FrutigerLTStd-Light"; //Frutiger Light
			public const string H2 = "FrutigerLTStd-Roman"; //Frutiger
			public const string H3 = "FrutigerLTStd-Light"; //Frutiger Light
			public const string H4 = "FrutigerLTStd-Light"; //Frutiger Light
			public const string H5 = "FrutigerLTStd-Light"; //Frutiger Light
			public const string Link = "FrutigerLTStd-Light"; //Frutiger Light
			public const string MemberName = "FrutigerLTStd-Roman"; //Frutiger
			public const string StepCount = "FrutigerLTStd-Light"; //Frutiger Light
			public const string StepsToday = "FrutigerLTStd-Light"; //Frutiger Light
			public const string NavigationTitleBar = "FrutigerLTStd-Light"; //Frutiger Light
			public const string UISegment = "FrutigerLTStd-Light"; //Frutiger Light
			public const string TabBarItem = "FrutigerLTStd-Light"; //Frutiger Light
			public const string AlertTitle = "FrutigerLTStd-Light"; //Frutiger Light
			public const string AlertMessage = "FrutigerLTStd-Light"; //Frutiger Light
			public const string Search = "FrutigerLTStd-Light";
			public const string PillIdentifierName = "FrutigerLTStd-Roman";
			public const string MotionDetailsDayData = "FrutigerLTStd-Light";
			public const string MotionDetailsDayDataBold = "FrutigerLTStd-Roman";
			public const string MotionDetailTableCell = "FrutigerLTStd-Light";
			public const string MotionDetailTableCellBold = "FrutigerLTStd-Roman";
		}

		/// <summary>
		/// This table uses -Regular, -SemiBold and -Light, and it does not follow the Frutiger
		/// choices one for one. For example, H1 is Regular here but Light there, and
		/// NavigationTitleBar is SemiBold here but Light there.
		/// </summary>
		public static class DORDEDEXSansFontName
		{
			public const string H1 = "DORDEDEXSans-Regular"; 
			public const string H2 = "DORDEDEXSans-SemiBold";
			public const string H3 = "DORDEDEXSans-Regular"; 
			public const string H4 = "DORDEDEXSans-Regular";
			public const string H5 = "DORDEDEXSans-Regular";
			public const string Link = "DORDEDEXSans-Regular";
			public const string MemberName = "DORDEDEXSans-SemiBold";
			public const string StepCount = "DORDEDEXSans-Light"; 
			public const string StepsToday = "DORDEDEXSans-Light";
			public const string NavigationTitleBar = "DORDEDEXSans-SemiBold";
			public const string UISegment = "DORDEDEXSans-Light";
			public const string TabBarItem = "DORDEDEXSans-SemiBold"; 
			public const string AlertTitle = "DORDEDEXSans-Light";
			public const string AlertMessage = "DORDEDEXSans-Light"; 
			public const string Search = "DORDEDEXSans-Light";
			public const string PillIdentifierName = "DORDEDEXSans-SemiBold";
			public const string MotionDetailsDayData = "DORDEDEXSans-Light";
			public const string MotionDetailsDayDataBold = "DORDEDEXSans-SemiBold";
			public const string MotionDetailTableCell = "DORDEDEXSans-Light";
			public const string MotionDetailTableCellBold = "DORDEDEXSans-SemiBold";
		}
		#endregion
	}
}
