/*
 * A TextView counterpart of FontButton: it reads the same custom attributes, then sets the brand's
 * link colour and a typeface and optional size through FontUtils. Constructors with attributes
 * extract before setup, because setup only reads the stored fontTypeInt and fontSize. The
 * one-argument constructor reads no attributes, so it always gets the brand's fallback font and
 * the view's own text size.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Widget;

namespace CrossCarrier.Droid
{
	public class FontTextView : TextView
	{
		Context context;
        /// <summary>
        /// -1 until attributes are read; extraction then stores 0 or more.
        /// </summary>
        int fontTypeInt = -1;
        float fontSize = -1;

		public FontTextView(Context context) : base(context)
		{
            this.context = context;
            SetUpFontTextView(context); 
		}

		public FontTextView(Context context, IAttributeSet attr) : base(context, attr)
		{
            this.context = context;
            ExtractStyledAttributes(attr);
            SetUpFontTextView(context);
		}

		public FontTextView(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle)
		{
            this.context = context;
            ExtractStyledAttributes(attr);
            SetUpFontTextView(context);
		}

        void ExtractStyledAttributes(IAttributeSet attr)
        {
            // Entry 0 is a style key such as H2; entries 1 and 2 are font names handed on for the
            // two brands.
            var styledAttributes = context.ObtainStyledAttributes(attr, Resource.Styleable.CustomFontTextView);
            string fontTypeString = styledAttributes.GetString(0);
            string fontTypeStringSynevan = styledAttributes.GetString(1);
            string fontTypeStringDordedex = styledAttributes.GetString(2);

          	// With no style key only the font type is set; with one, font file and size both come
          	// from the brand's tables keyed by it.
          	if(string.IsNullOrEmpty(fontTypeString))
            {
                fontTypeInt = FontUtils.GetFontTypeIntFromFontTypeString(fontTypeStringSynevan,fontTypeStringDordedex);
            }
            else
            {
                string localFontStyleName = FontUtils.GetFontTypeStringFromcustomFontStyleString(fontTypeString);
                fontTypeInt = FontUtils.GetFontTypeIntFromFontTypeString(localFontStyleName);
                fontSize = FontUtils.GetFontSizeFromcustomFontStyleString(fontTypeString);
                // A key with no size entry yields 0, which is mapped to -1 so no size is applied.
                if (fontSize == 0)
                {
                    fontSize = -1;
                }
            }

            // Must follow the reads; the TypedArray goes back to Android for reuse.
            styledAttributes.Recycle();
        }
       
        void SetUpFontTextView(Context inContext)
		{
            // The link colour is set for every brand, before the font is chosen.
            this.SetLinkTextColor(BrandManager.GetLinkColor());
            if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.SYNEVAN.ToString())
            {
                // Still -1 only after the one-argument constructor; SYNEVAN then falls back to
                // Frutiger Default Light.
                if (fontTypeInt == -1)
                {
                    this.SetTypeface(FontUtils.GetCustomTypeface(context, (int)SynevanFontType.FrutigerTypeDefaultLight), TypefaceStyle.Normal);
                    if (fontSize != -1)
                    {
                        // Sizes from the tables are treated as sp, so they scale with the user's
                        // font setting.
                        this.SetTextSize(ComplexUnitType.Sp, fontSize);
                    }
                }
                else
                {
                    this.SetTypeface(FontUtils.GetCustomTypeface(context, fontTypeInt), TypefaceStyle.Normal);
                    if (fontSize != -1)
                    {
                        this.SetTextSize(ComplexUnitType.Sp, fontSize);
                    }
                }
            }
            else
            {
                if (fontTypeInt == -1)
                {
                    this.SetTypeface(FontUtils.GetCustomTypeface(context, (int)DordedexFontType.Regular), TypefaceStyle.Normal);
                    if (fontSize != -1)
                    {
                        this.SetTextSize(ComplexUnitType.Sp, fontSize);
                    }
                }
                else
                {
                    this.SetTypeface(FontUtils.GetCustomTypeface(context, fontTypeInt), TypefaceStyle.Normal);
                    if (fontSize != -1)
                    {
                        this.SetTextSize(ComplexUnitType.Sp, fontSize);
                    }
                }
            }
			
		}
	}
}
