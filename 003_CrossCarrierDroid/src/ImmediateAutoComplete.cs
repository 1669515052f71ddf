/*
 * Auto-complete text box that filters and opens its suggestion list as soon as it gains focus or
 * is touched, even with empty text, and applies a custom typeface and size taken from layout
 * attributes. The constructors that take attributes read the font attributes into fontTypeInt and
 * fontSize through ExtractStyledAttributes, and SetUpFontTextView then applies them. The
 * one-argument constructor does neither, so the view keeps its default font. A value of -1 in
 * either field means no value was given.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Graphics;

namespace CrossCarrier.Droid
{
    public class ImmediateAutoComplete : AutoCompleteTextView
    {
        public ImmediateAutoComplete(Context context) : base(context) { this.context = context; }

        public ImmediateAutoComplete(Context context, IAttributeSet attr) : base(context, attr)
        {
            this.context = context;
            ExtractStyledAttributes(attr);
            SetUpFontTextView(context);
        }

        public ImmediateAutoComplete(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle)
        {
            this.context = context;
            ExtractStyledAttributes(attr);
            SetUpFontTextView(context);
        }

        private void ExtractStyledAttributes(IAttributeSet attr)
        {
            // The styled array is released by Recycle at the end, which has to come after every
            // read from it.
            var theStyledAttributes = context.ObtainStyledAttributes(attr, Resource.Styleable.CustomFontTextView);

            string customFontStyle = theStyledAttributes.GetString(Resource.Styleable.CustomFontTextView_customFontStyle);
            string fontType = theStyledAttributes.GetString(Resource.Styleable.CustomFontTextView_fontType);
            string fontWeight = theStyledAttributes.GetString(Resource.Styleable.CustomFontTextView_fontWeight);

            // Without a custom style, the font type comes from the fontType and fontWeight pair
            // and fontSize stays -1.
            if (String.IsNullOrEmpty(customFontStyle))
            {
                fontTypeInt = FontUtils.GetFontTypeIntFromFontTypeString(fontType, fontWeight);
            }
            else
            {
                string customFontType = FontUtils.GetFontTypeStringFromcustomFontStyleString(customFontStyle);
                fontTypeInt = FontUtils.GetFontTypeIntFromFontTypeString(customFontType);
                // The size comes from the style; 0 is treated as no size and turned into -1, so no
                // size gets applied.
                fontSize = FontUtils.GetFontSizeFromcustomFontStyleString(customFontStyle);
                if (fontSize == 0)
                {
                    fontSize = -1;
                }
            }
            theStyledAttributes.Recycle();
        }

        private void SetUpFontTextView(Context inContext)
        {
            // Both brand branches apply the same rules: a fontTypeInt of -1 uses typeface index 0,
            // and a size is set in sp only when it is not -1, so 16 becomes 16sp.
            if (Model.Configuration.Configuration.SharedConfiguration.GetBrand() == Enums.BrandType.AAH.ToString())
            {
                if (fontTypeInt == -1)
                {
                    this.SetTypeface(FontUtils.GetCustomTypeface(context, 0), TypefaceStyle.Normal);
                    if ((int)fontSize != -1)
                        this.SetTextSize(ComplexUnitType.Sp, fontSize);
                }
                else
                {
                    this.SetTypeface(FontUtils.GetCustomTypeface(context, fontTypeInt), TypefaceStyle.Normal);
                    if ((int)fontSize != -1)
                        this.SetTextSize(ComplexUnitType.Sp, fontSize);
                }
            }
            else
            {
                if (fontTypeInt == -1)
                {
                    this.SetTypeface(FontUtils.GetCustomTypeface(context, 0), TypefaceStyle.Normal);
                    if ((int)fontSize != -1)
                        this.SetTextSize(ComplexUnitType.Sp, fontSize);
                }
                else
                {
                    this.SetTypeface(FontUtils.GetCustomTypeface(context, fontTypeInt), TypefaceStyle.Normal);
                    if ((int)fontSize != -1)
                        this.SetTextSize(ComplexUnitType.Sp, fontSize);
                }
            }
        }

        /// <summary>
        /// Always true, so filtering runs with zero typed characters and an empty field can show
        /// the full list.
        /// </summary>
        public override bool EnoughToFilter()
        {
            return true;
        }

        protected override void OnFocusChanged(bool gainFocus, FocusSearchDirection direction, Rect previouslyFocusedRect)
        {
            base.OnFocusChanged(gainFocus, direction, previouslyFocusedRect);
            // When focus is gained and an adapter is set, filters on the current text and shows
            // the dropdown; without an adapter there is nothing to show.
            if (gainFocus)
            {
                if (Adapter != null)
                {
                    PerformFiltering(Text, 0);
                    ShowDropDown();
                }
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // Every touch event, including moves and lifts, filters again and shows the dropdown
            // before normal touch handling runs.
            if (Adapter != null)
            {
                PerformFiltering(Text, 0);
                ShowDropDown();
            }
            return base.OnTouchEvent(e);
        }

        /// <summary>
        /// Field initializers run before the constructor bodies, so the -1 defaults are in place
        /// when the attributes are read.
        /// </summary>
        private Context context;
        private int fontTypeInt = -1;
        private float fontSize = -1;
    }
}
