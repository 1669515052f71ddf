/*
 * Central source of brand colors and button backgrounds for the Android screens. Each color getter
 * reads the brand from the shared configuration on every call and compares it with the Sydarex
 * enum name. Any other value, including none, yields the dordedex color, so a brand change takes
 * effect the next time a getter runs. The drawable helpers pass these colors to DrawableUtils to
 * build state-list backgrounds, and the extension methods assign such a selector directly to a
 * Button.
 */
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content;
using Android.Widget;
using CrossCarrier.Droid;
using Android.Graphics.Drawables.Shapes;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Enums;

namespace CrossCarrier.Droid
{
    public static class BrandManager
    {
        //valid brands: dordedex or sydarex

		public static Color GetPrimaryColor() { //vs  #4d4d4d primary text , Medium to stronger colors  are also feasible
			// This is plain string equality, so it is case-sensitive: a stored brand that differs
			// from the enum name only in letter case falls through to the dordedex branch.
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString()){
				return Color.ParseColor("#AF5612");
			} else { // dordedex is default
				return Color.ParseColor("#005dac");
			}
        }

		public static Color GetPrimaryAccentColor() { // "icon" buttons
            if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
            {
                return Color.ParseColor("#196dcf");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#C1450B");
			}
		}


		/// <summary>
		/// The values are crossed between brands: each brand's accent-disabled color is the other
		/// brand's value from GetPrimaryDisabledColor.
		/// </summary>
		public static Color GetPrimaryAccentDisabledColor() { //used in disabled buttons
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString()){
				return Color.ParseColor("#669dcd");
			}else { // dordedex is default
				return Color.ParseColor("#f5c8a6");
			}
		}

		public static Color GetSecondaryAccentColor() { //hidden text
            if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
            {
                return Color.ParseColor("#003DA1");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#005dac");
			}

		}

		public static Color GetActionBarColor() { // CC Header
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString()){
				return Color.ParseColor("#63666A");
			}else { // dordedex is default
				return Color.ParseColor("#173b87");
			}
		}

		public static Color GetActionBarDarkColor() { // Hidden Text On CC Header
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
			{
				return Color.ParseColor("#4d4d4d");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#10295e");
			}
		}

		/// <summary>
		/// Both branches return the same value, so the scene background does not vary by brand. The
		/// same holds for the gray break lines, GetFontColor and GetSecondaryFontColor.
		/// </summary>
		public static Color GetSceneBackgroundColor() {
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
			{
				return Color.ParseColor("#f2f2f2");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#f2f2f2");
			}
		}

		public static Color GetColoredBreakLinesColor() {
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
			{
				return Color.ParseColor("#e87722");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#005dac");
			}
		}

        public static Color GetGrayBreakLinesColor() {
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
			{
				return Color.ParseColor("#808080");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#808080");
			}

        }

		/// <summary>
		/// This color feeds the disabled and pressed states of the positive button helpers below,
		/// and the disabled state of the negative ones.
		/// </summary>
		public static Color GetPrimaryDisabledColor() {
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
			{
				return Color.ParseColor("#f5c8a6");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#669dcd");
			}
		}

		public static Color GetFontColor() { //Dark Gray
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
			{
				return Color.ParseColor("#333333");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#333333");
			}

		}


		public static Color GetSecondaryFontColor() { //MiddleGray
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
			{
				return Color.ParseColor("#4d4d4d");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#4d4d4d");
			}

		}


		public static Color GetLinkColor() { // Medium to stronger colors are also feasible
			if (Configuration.SharedConfiguration.GetBrand() == BrandType.Sydarex.ToString())
			{
				return Color.ParseColor("#196dcf");
			}
			else
			{ // dordedex is default
				return Color.ParseColor("#005dac");
			}

		}

        /// <summary>
        /// Uses fixed colors that never depend on the brand. The same three values are passed
        /// twice, in the same order, followed by 0.
        /// </summary>
        public static Android.Graphics.Drawables.StateListDrawable GetStandardBackgroundForWhiteView(Context context){
            return DrawableUtils.GenerateSelectorDrawableFromColors(
                (int)Color.White, (int)Color.LightGray, (int)Color.ParseColor("#d7d7d7"),
                (int)Color.White, (int)Color.LightGray, (int)Color.ParseColor("#d7d7d7"), 0);
        }

        /// <summary>
        /// Builds a two-state selector from rectangles of identical size. The active rectangle uses
        /// the primary color for both color arguments, and the disabled one uses the
        /// primary-disabled color. Unlike SetStandardPositiveButtonDrawable, no pressed drawable is
        /// supplied.
        /// </summary>
        public static Android.Graphics.Drawables.StateListDrawable GetStandardPositiveBackgroundDrawable(Context context){
			var buttonActive = DrawableUtils.GenerateSolidRectangleBackground((int)GetPrimaryColor(),(int)GetPrimaryColor(),
																			 DisplayUtils.DpToPixels(3,context),DisplayUtils.DpToPixels(2,context));
			var buttonDisabled = DrawableUtils.GenerateSolidRectangleBackground((int)GetPrimaryDisabledColor(),(int)GetPrimaryDisabledColor(),
																			 DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            return DrawableUtils.GenerateSelectorFromDrawables(buttonActive, buttonDisabled);

        }

        /// <summary>
        /// Same sizes as the positive version. The active rectangle pairs a white first color with
        /// the brand primary, and the disabled one pairs light gray with the primary-disabled
        /// color.
        /// </summary>
        public static Android.Graphics.Drawables.StateListDrawable GetStandardNegativeBackgroundDrawable(Context context){
			var buttonActive = DrawableUtils.GenerateSolidRectangleBackground((int)Color.White, (int)GetPrimaryColor(),
																			 DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
			var buttonDisabled = DrawableUtils.GenerateSolidRectangleBackground((int)Color.LightGray, (int)GetPrimaryDisabledColor(),
																			 DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            return DrawableUtils.GenerateSelectorFromDrawables(buttonActive, buttonDisabled);
        }

        /// <summary>
        /// Extension method used by the fragments. It builds three rectangles and passes them in
        /// active, disabled, pressed order. The pressed and disabled rectangles share the
        /// primary-disabled color, so a pressed button looks the same as a disabled one.
        /// </summary>
        public static void SetStandardPositiveButtonDrawable(this Button button, Context context)
        {
            //(filled, brand colored, rounded corners)
            var buttonActive = DrawableUtils.GenerateSolidRectangleBackground((int)GetPrimaryColor(), (int)GetPrimaryColor(),
                                                                             DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            var buttonDisabled = DrawableUtils.GenerateSolidRectangleBackground((int)GetPrimaryDisabledColor(), (int)GetPrimaryDisabledColor(),
                                                                             DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            var buttonPressed = DrawableUtils.GenerateSolidRectangleBackground((int)GetPrimaryDisabledColor(), (int)GetPrimaryDisabledColor(),
                                                                             DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            var selector = DrawableUtils.GenerateSelectorFromDrawables(buttonActive, buttonDisabled, buttonPressed);
            button.Background = selector;
        }

        // New Version Button
        public static void SetStandardDORDEDEXButtonDrawable(this Button button, Context context)
        {
            // Ignores the configured brand. The two hard-coded values equal the dordedex primary
            // and primary-disabled colors, so the button keeps that look even when the brand is
            // Sydarex.
            var color3 = Color.ParseColor("#005dac"); //primary
            var color4 = Color.ParseColor("#669dcd"); // secondary (Text in Front is White #FFFFFF)
            var buttonActive = DrawableUtils.GenerateSolidRectangleBackground((int)color3, (int)color3,
                                                                             DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            var buttonDisabled = DrawableUtils.GenerateSolidRectangleBackground((int)color4, (int)color4,
                                                                             DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            var buttonPressed = DrawableUtils.GenerateSolidRectangleBackground((int)color4, (int)color4,
                                                     DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            var selector = DrawableUtils.GenerateSelectorFromDrawables(buttonActive, buttonDisabled, buttonPressed);
            button.Background = selector;
        }

        /// <summary>
        /// Same three-state layout as the positive variant, with white or light-gray first colors.
        /// Unlike the positive variant, it also changes the button's text color to the brand
        /// primary.
        /// </summary>
        public static void SetStandardNegativeButtonDrawable(this Button button, Context context)
        {
            //(filled, white colored, rounded corners)
			var buttonActive = DrawableUtils.GenerateSolidRectangleBackground((int)Color.White, (int)GetPrimaryColor(),
																			 DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
			var buttonDisabled = DrawableUtils.GenerateSolidRectangleBackground((int)Color.LightGray, (int)GetPrimaryDisabledColor(),
																			 DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
			var buttonPressed = DrawableUtils.GenerateSolidRectangleBackground((int)Color.LightGray, (int)GetPrimaryDisabledColor(),
			                                                                 DisplayUtils.DpToPixels(3, context), DisplayUtils.DpToPixels(2, context));
            var selector = DrawableUtils.GenerateSelectorFromDrawables(buttonActive, buttonDisabled,buttonPressed);
            ((TextView)button).SetTextColor(GetPrimaryColor());
            button.Background = selector;
        }
    }
}
