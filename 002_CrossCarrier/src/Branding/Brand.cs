/*
 * Holds one visual theme: color hex strings, a font name and sizes, and button and overlay values,
 * each read back through its own getter method. All values sit in private auto-properties that
 * only the 36-argument constructor assigns, so a Brand's values are fixed once it is built and
 * nothing in the class changes them afterward. Colors stay as the strings passed in, with no
 * parsing or validation. Checking their format and turning them into platform colors is up to
 * whoever calls the getters.
 */
namespace CrossCarrier.Branding
{
    public class Brand
    {
        /// <summary>
        /// Assigns nothing, so on an instance built this way every string getter returns null and
        /// every float getter returns 0.
        /// </summary>
        public Brand()
        {
        }

        /// <summary>
        /// All 36 arguments are positional and most are strings, so the compiler cannot catch two
        /// colors passed in swapped order. Each call site must follow this order exactly. Each
        /// argument is copied into the property of matching name with no null, empty or format
        /// check.
        /// </summary>
        public Brand(
            string name,
            string primaryColorHex,
            string secondaryColorHex,
            string blackColorHex,
            string grayColorHex,
            string grayDarkColorHex,
            string greenColorHex,
            string redColorHex,
            string fontName,
            float fontHeaderSize,
            float fontRegularSize,
            float fontSmallSize,
            float fontFooterSize,
            string fontDarkColorHex,
            string fontRegularColorHex,
            string fontLightColorHex,
            float buttonBorderWidth,
            float cornerRadius,
            float alphaOverlay,
            string buttonUnderlineColorHex,
            string memberAccentColorhex,
            string h1ColorHex,
            string h2ColorHex,
            string h3ColorHex,
            string h4ColorHex,
            string h5ColorHex,
            string linkColorHex,
            string headerColorHex,
            string orangeColorHex,
            string blueColorHex,
            string primaryFontColorHex,
            string secondaryFontColorHex,
            string backgroundColorHex,
            string yellowColorHex,
            string whiteColorHex,
            string statusBarBackgroundColorHex
            )
        {
            this.name = name;
            this.primaryColorHex = primaryColorHex;
            this.secondaryColorHex = secondaryColorHex;
            this.blackColorHex = blackColorHex;
            this.grayColorHex = grayColorHex;
            // The grayDarkColorHex argument is stored in grayDarkColorkHex, and
            // GetGrayDarkColorHex returns it from there.
            this.grayDarkColorkHex = grayDarkColorHex;
            this.greenColorHex = greenColorHex;
            this.redColorHex = redColorHex;

            // Font values go to the underscore-prefixed properties, which the GetFont getters
            // read. These are separate from the h1 to h5, primary font and secondary font colors
            // assigned further down.
            _fontName = fontName;
            _fontHeaderSize = fontHeaderSize;
            _fontRegularSize = fontRegularSize;
            _fontSmallSize = fontSmallSize;
            _fontFooterSize = fontFooterSize;
            _fontDarkColorHex = fontDarkColorHex;
            _fontRegularColorHex = fontRegularColorHex;
            _fontLightColorHex = fontLightColorHex;
            this.buttonBorderWidth = buttonBorderWidth;
            this.cornerRadius = cornerRadius;
            this.alphaOverlay = alphaOverlay;
            this.buttonUnderlineColorHex = buttonUnderlineColorHex;
            // The memberAccentColorhex argument is stored as memberAccentColorHex and returned by
            // GetMemberAccentColor.
            this.memberAccentColorHex = memberAccentColorhex;
            this.h1ColorHex = h1ColorHex;
            this.h2ColorHex = h2ColorHex;
            this.h3ColorHex = h3ColorHex;
            this.h4ColorHex = h4ColorHex;
            this.h5ColorHex = h5ColorHex;
            this.linkColorHex = linkColorHex;
            this.headerColorHex = headerColorHex;
            this.orangeColorHex = orangeColorHex;
            this.blueColorHex = blueColorHex;
            this.primaryFontColorHex = primaryFontColorHex;
            this.secondaryFontColorHex = secondaryFontColorHex;
            this.backgroundColorHex = backgroundColorHex;
            this.yellowColorHex = yellowColorHex;
            this.whiteColorHex = whiteColorHex;
            // The statusBarBackgroundColorHex argument is stored in statusBarbackgroundColorHex,
            // which GetStatusBarBackgroundColorHex returns.
            this.statusBarbackgroundColorHex = statusBarBackgroundColorHex;

        }

        /// <summary>
        /// These private auto-properties are the backing store. Their get and set are reachable
        /// only inside the class, so the public Get methods below are the only way other code reads
        /// a value.
        /// </summary>
        private string h1ColorHex { get; set; }

        private string h2ColorHex { get; set; }

        private string h3ColorHex { get; set; }

        private string h4ColorHex { get; set; }

        private string h5ColorHex { get; set; }

        private string linkColorHex { get; set; }

        private string memberNameColorHex { get; set; }

        private string stepCountColorHex { get; set; }

        private string stepsTodayColorHex { get; set; }

        private string headerColorHex { get; set; }

        private string orangeColorHex { get; set; }

        private string blueColorHex { get; set; }

        private string primaryFontColorHex { get; set; }

        private string secondaryFontColorHex { get; set; }

        private string backgroundColorHex { get; set; }

        private string yellowColorHex { get; set; }

        private string whiteColorHex { get; set; }

        private string statusBarbackgroundColorHex { get; set; }

        private string name { get; set; }

        private string primaryColorHex { get; set; }

        private string secondaryColorHex { get; set; }

        private string blackColorHex { get; set; }

        private string grayColorHex { get; set; }

        private string grayDarkColorkHex { get; set; }

        private string greenColorHex { get; set; }

        private string redColorHex { get; set; }

        private string _fontName { get; set; }

        /// <summary>
        /// Font sizes are plain floats with no unit or range applied here, and each getter returns
        /// exactly what the constructor received.
        /// </summary>
        private float _fontHeaderSize { get; set; }

        private float _fontRegularSize { get; set; }

        private float _fontSmallSize { get; set; }

        private float _fontFooterSize { get; set; }

        private string _fontDarkColorHex { get; set; }

        private string _fontRegularColorHex { get; set; }

        private string _fontLightColorHex { get; set; }

        /// <summary>
        /// The border width and corner radius are stored with no unit or bounds and returned
        /// unchanged by GetButtonBorderWidth and GetCornerRadius.
        /// </summary>
        private float buttonBorderWidth { get; set; }

        private float cornerRadius { get; set; }

        /// <summary>
        /// The overlay value is kept as given, with no clamping to any range.
        /// </summary>
        private float alphaOverlay { get; set; }

        private string buttonUnderlineColorHex { get; set; }

        private string memberAccentColorHex { get; set; }

        /// <summary>
        /// Each getter returns its stored value directly, with no default or fallback, so a null
        /// passed to the constructor comes back as null.
        /// </summary>
        public string GetName()
        {
            return name;
        }

        public string GetPrimaryColorHex()
        {
            return primaryColorHex;
        }

        public string GetSecondaryColorHex()
        {
            return secondaryColorHex;
        }

        public string GetBlackColorHex()
        {
            return blackColorHex;
        }

        public string GetGrayColorHex()
        {
            return grayColorHex;
        }

        public string GetGrayDarkColorHex()
        {
            return grayDarkColorkHex;
        }

        public string GetGreenColorHex()
        {
            return greenColorHex;
        }

        public string GetRedColorHex()
        {
            return redColorHex;
        }

        public string GetFontName()
        {
            return _fontName;
        }

        public float GetFontHeaderSize()
        {
            return _fontHeaderSize;
        }

        public float GetFontRegularSize()
        {
            return _fontRegularSize;
        }

        public float GetFontSmallSize()
        {
            return _fontSmallSize;
        }

        public float GetFontFooterSize()
        {
            return _fontFooterSize;
        }

        public string GetFontDarkColorHex()
        {
            return _fontDarkColorHex;
        }

        public string GetFontRegularColorHex()
        {
            return _fontRegularColorHex;
        }

        public string GetFontLightColorHex()
        {
            return _fontLightColorHex;
        }

        public float GetButtonBorderWidth()
        {
            return buttonBorderWidth;
        }

        public float GetCornerRadius()
        {
            return cornerRadius;
        }

        public float GetAlphaOverlay()
        {
            return alphaOverlay;
        }

        public string GetButtonUnderlineColorHex()
        {
            return buttonUnderlineColorHex;
        }

        /// <summary>
        /// Unlike its neighbours, this name leaves out the Hex suffix. It still returns the stored
        /// hex string memberAccentColorHex.
        /// </summary>
        public string GetMemberAccentColor()
        {
            return memberAccentColorHex;
        }

        public string GetH1ColorHex()
        {
            return h1ColorHex;
        }

        public string GetH2ColorHex()
        {
            return h2ColorHex;
        }

        public string GetH3ColorHex()
        {
            return h3ColorHex;
        }

        public string GetH4ColorHex()
        {
            return h4ColorHex;
        }

        public string GetH5ColorHex()
        {
            return h5ColorHex;
        }

        public string GetLinkColorHex()
        {
            return linkColorHex;
        }

        public string GetMemberNameColorHex()
        {
            return memberNameColorHex;
        }

        public string GetStepCountColorHex()
        {
            return stepCountColorHex;
        }

        public string GetStepsTodayColorHex()
        {
            return stepsTodayColorHex;
        }

        public string GetHeaderColorHex()
        {
            return headerColorHex;
        }

        public string GetOrangeColorHex()
        {
            return orangeColorHex;
        }

        public string GetBlueColorHex()
        {
            return blueColorHex;
        }

        public string GetPrimaryFontColorHex()
        {
            return primaryFontColorHex;
        }

        /// <summary>
        /// Returns secondaryFontColorHex. Callers must use this exact name, with Color written
        /// twice, to read the secondary font color.
        /// </summary>
        public string GetSecondaryFontColorColorHex()
        {
            return secondaryFontColorHex;
        }

        public string GetBackgroundColorHex()
        {
            return backgroundColorHex;
        }

        public string GetYellowColorHex()
        {
            return yellowColorHex;
        }

        public string GetWhiteColorHex()
        {
            return whiteColorHex;
        }

        public string GetStatusBarBackgroundColorHex()
        {
            return statusBarbackgroundColorHex;
        }
    }
}
