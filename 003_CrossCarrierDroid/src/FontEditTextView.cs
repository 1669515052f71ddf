/*
 * An EditText that applies the app's custom typeface and an optional text size. The constructors
 * that get XML attributes first read the CustomFontTextView styleable into fontTypeInt and
 * fontSize. Then every constructor calls SetUpFontTextEditView, which uses OpenSans Regular when
 * no font type was resolved and sets a size only when one was given.
 */
using Android.Content;
using Android.Content.Res;
using Android.Util;
using Android.Widget;
using CrossCarrier.Enums;
using CrossCarrier.Model.Configuration;

namespace CrossCarrier.Droid
{
    public class FontEditTextView : EditText
    {
        Context context;
        /// <summary>
        /// -1 means no font type from attributes; the context-only constructor never reads
        /// attributes, so it always gets the default typeface.
        /// </summary>
        int fontTypeInt = -1;
        /// <summary>
        /// -1 means no size; a parsed size of 0 is also turned into -1, so a zero size never
        /// shrinks the text.
        /// </summary>
        float fontSize = -1;

        public FontEditTextView(Context context) : base(context)
        {
            this.context = context;
            SetUpFontTextEditView(context);
        }

        public FontEditTextView(Context context, IAttributeSet attr) : base(context, attr)
        {
            this.context = context;
            ExtractStyledAttributes(attr);
            SetUpFontTextEditView(context);
        }

        public FontEditTextView(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle)
        {
            this.context = context;
            ExtractStyledAttributes(attr);
            SetUpFontTextEditView(context);
        }

        private void ExtractStyledAttributes(IAttributeSet attr)
        {
            // Values are read by index, so 0, 1 and 2 must follow the styleable's attribute order:
            // custom style, font type, font size.
            TypedArray a = context.ObtainStyledAttributes(attr, Resource.Styleable.CustomFontTextView);

            string customFontStyle = a.GetString(0);
            string _fontTypeString = a.GetString(1);
            string _fontSizeString = a.GetString(2);

            // Without a combined custom style, the type and size strings together resolve a font
            // type and fontSize stays -1; with one, both type and size are parsed from that single
            // string.
            if (string.IsNullOrEmpty(customFontStyle))
            {
                fontTypeInt = FontUtils.GetFontTypeIntFromFontTypeString(_fontTypeString, _fontSizeString);
            }
            else
            {
                string fontString = FontUtils.GetFontTypeStringFromcustomFontStyleString(customFontStyle);
                fontTypeInt = FontUtils.GetFontTypeIntFromFontTypeString(fontString);
                fontSize = FontUtils.GetFontSizeFromcustomFontStyleString(customFontStyle);
                if (fontSize == 0)
                {
                    fontSize = -1;
                }
            }

            // Recycle returns the TypedArray to the framework, so it must come after the last
            // read.
            a.Recycle();
        }

        private void SetUpFontTextEditView(Context inContext)
        {
            if (CrossCarrier.Model.Configuration.Configuration.SharedConfiguration.GetBrand() == BrandType.EXPAT.ToString())
            {
                if (fontTypeInt == -1)
                {
                    SetTypeface(FontUtils.GetCustomTypeface(context, CustomTypefaceEnum.GEHICustomTypeface_OpenSansRegular), Android.Graphics.TypefaceStyle.Normal);
                    // Sizes are in sp, so they follow the user's font-scale setting; for example,
                    // fontSize 16 gives 16sp.
                    if ((int)fontSize != -1)
                    {
                        SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                    }

                }
                else
                {
                    // The typeface style passed is always Normal, so any bold or italic has to
                    // come from the chosen typeface itself.
                    SetTypeface(FontUtils.GetCustomTypeface(context, fontTypeInt), Android.Graphics.TypefaceStyle.Normal);
                    if ((int)fontSize != -1)
                    {
                        SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                    }
                }
            }
            else
            {
                if (fontTypeInt == -1)
                {
                    SetTypeface(FontUtils.GetCustomTypeface(context, CustomTypefaceEnum.GEHICustomTypeface_OpenSansRegular), Android.Graphics.TypefaceStyle.Normal);
                    if ((int)fontSize != -1)
                    {
                        SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                    }
                }
                else
                {
                    SetTypeface(FontUtils.GetCustomTypeface(context, fontTypeInt), Android.Graphics.TypefaceStyle.Normal);
                    if ((int)fontSize != -1)
                    {
                        SetTextSize(Android.Util.ComplexUnitType.Sp, fontSize);
                    }
                }
            }

        }
    }
}
