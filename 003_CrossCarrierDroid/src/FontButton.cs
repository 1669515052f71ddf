/*
 * A Button that picks its typeface, and optionally its text size, from the app's brand and from
 * custom layout attributes. Constructors that get an attribute set first read those attributes
 * into fontTypeInt and fontSize, then SetUpFontButtonView applies them, so that order matters:
 * setup only sees what extraction stored. FontUtils turns the attribute strings into a numeric
 * font type and a size, and GetCustomTypeface turns the number into a cached Typeface.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace CrossCarrier.Droid
{
	public class FontButton : Button
	{
		Context context;
        /// <summary>
        /// -1 means no font type was chosen; it stays -1 only when no attributes were read, because
        /// extraction always stores a parsed value, 0 when parsing fails.
        /// </summary>
        int fontTypeInt = -1;
        /// <summary>
        /// -1 means keep the button's own text size; any other value is applied in sp.
        /// </summary>
        float fontSize = -1;

		public FontButton(Context context) : base(context)
		{
            this.context = context;
            SetUpFontButtonView(context);
		}

		public FontButton(Context context, IAttributeSet attr) : base(context, attr)
		{
            this.context = context;
            ExtractStyledAttributes(attr);
            SetUpFontButtonView(context);
		}

		public FontButton(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle)
		{
            this.context = context;
            ExtractStyledAttributes(attr);
            SetUpFontButtonView(context);
		}

        void ExtractStyledAttributes(IAttributeSet attr)
        {
            if(this.context != null)
            {
                // Reads the first three entries of the CustomFontTextView styleable: a style key
                // such as H1, then two font names passed on as the Synevan and Dordedex choices.
                var styledAttributes = context.ObtainStyledAttributes(attr, Resource.Styleable.CustomFontTextView);
                string fontTypeString = styledAttributes.GetString(0);
                string fontTypeStringSynevan = styledAttributes.GetString(1);
                string fontTypeStringDordedex = styledAttributes.GetString(2);

                // Without a style key only the font type is set, from the two names, and the size
                // stays -1; with a key, both font name and size are looked up from it.
                if (string.IsNullOrEmpty(fontTypeString))
                {
                    fontTypeInt = FontUtils.GetFontTypeIntFromFontTypeString(fontTypeStringSynevan, fontTypeStringDordedex);
                }
                else
                {
                    string localFontStyleName = FontUtils.GetFontTypeStringFromcustomFontStyleString(fontTypeString);
                    fontTypeInt = FontUtils.GetFontTypeIntFromFontTypeString(localFontStyleName);
                    fontSize = FontUtils.GetFontSizeFromcustomFontStyleString(fontTypeString);
                    // A key missing from the brand's size table comes back as 0, for example H5
                    // under SYNEVAN, so it becomes -1 and the default size is kept.
                    if (fontSize == 0)
                    {
                        fontSize = -1;
                    }
                }
                // Returns the TypedArray to Android for reuse; it must come after all the reads
                // above.
                styledAttributes.Recycle();
            }
        }

        void SetUpFontButtonView(Context inContext)
		{
			if (this.context != null)
			{
                // The brand string decides the fallback font when no type was chosen: Frutiger
                // Default Light for SYNEVAN, Dordedex Regular for any other brand.
                if(Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.SYNEVAN.ToString())
                {
                    if (fontTypeInt == -1)
                    {
                        this.SetTypeface(FontUtils.GetCustomTypeface(this.context, (int)SynevanFontType.FrutigerTypeDefaultLight), Android.Graphics.TypefaceStyle.Normal);
                        if (fontSize != -1)
                        {
                            this.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                        }
                    }
                    else
                    {
                        // A chosen type number goes to GetCustomTypeface, which maps it to a font
                        // file according to the brand.
                        this.SetTypeface(FontUtils.GetCustomTypeface(this.context, fontTypeInt), Android.Graphics.TypefaceStyle.Normal);
                        if (fontSize != -1)
                        {
                            this.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                        }
                    }
                }
                else
                {
                    if (fontTypeInt == -1)
                    {
                        this.SetTypeface(FontUtils.GetCustomTypeface(this.context, (int)DordedexFontType.Regular), Android.Graphics.TypefaceStyle.Normal);
                        if (fontSize != -1)
                        {
                            this.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                        }
                    }
                    else
                    {
                        this.SetTypeface(FontUtils.GetCustomTypeface(this.context, fontTypeInt), Android.Graphics.TypefaceStyle.Normal);
                        if (fontSize != -1)
                        {
                            this.SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                        }
                    }
                }
				
			}
		}
	}
}
