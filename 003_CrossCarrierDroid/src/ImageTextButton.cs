/*
 * A compound button: a LinearLayout that inflates image_text_button and fills in its icon, title,
 * optional disclosure arrow and rounded border. Every constructor runs InitializeViews, which
 * caches the child views and the context; a BuildButtonUi overload must then be called to give the
 * button its text, colours and image. Each overload takes a mutated copy of the
 * ImageTextButtonInputDrawable layer list, styles its borderButton layer and uses that layer as
 * the background, which SetButtonBackgroundColor later recolours.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Android.Support.V4.Content;
using XamSvg;
using Android.Support.V4.Graphics.Drawable;
using Android.Graphics.Drawables;
using Android.Graphics;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid
{
    public class ImageTextButton : LinearLayout
    {
        /// <summary>
        /// Set in InitializeViews and used by every later resource lookup.
        /// </summary>
        Context context;

        RelativeLayout buttonLayout;
        ImageView buttonImageView;
        ImageView disclosureImageView;
        TextView buttonTextView;

        /// <summary>
        /// Holds the icon drawable most recently set on buttonImageView.
        /// </summary>
        SvgBitmapDrawable imgSvg;

        public Color BackgroundColor { get; set; }
        public int RawResourceDrawable { get; set; }
        public string ButtonTitle { get; set; }

        /// <summary>
        /// Border layer of the current background; null until a BuildButtonUi overload runs.
        /// </summary>
        GradientDrawable buttonDrawable;

        public ImageTextButton(Context context) : base(context)
        {
            InitializeViews(context);
        }

        public ImageTextButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            InitializeViews(context);
        }

        public ImageTextButton(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle)
        {
            InitializeViews(context);
        }

        void InitializeViews(Context inContext)
        {
            context = inContext;


            var layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            // Inflating with this as the parent attaches the layout inside this view, so the
            // lookups below find its children.
            var layout = layoutInflater.Inflate(Resource.Layout.image_text_button, this);

            buttonLayout = (RelativeLayout)layout.FindViewById(Resource.Id.buttonLayout);
            buttonImageView = (ImageView)layout.FindViewById(Resource.Id.buttonImage);
            buttonTextView = (TextView)layout.FindViewById(Resource.Id.buttonText);
            disclosureImageView = (ImageView)layout.FindViewById(Resource.Id.disclosureImage);
        }

        /// <summary>
        /// Variant with an icon loaded from a raw SVG resource id.
        /// </summary>
        public void BuildButtonUi(string title, int rawDrawable, Color backgroundColor, Color borderColor, Color textColor)
        {
            buttonTextView.Text = title;
            // Mutate gives this button its own drawable state, so changing stroke and fill does
            // not alter other buttons that load the same resource.
            LayerDrawable layerDrawable = (LayerDrawable)ContextCompat.GetDrawable(context, Resource.Drawable.ImageTextButtonInputDrawable).Mutate();
            buttonDrawable = (GradientDrawable)layerDrawable.FindDrawableByLayerId(Resource.Id.borderButton);

            // The stroke width is 5 pixels, not dp, so the border's look varies with screen
            // density.
            buttonDrawable.SetStroke(5, borderColor);
            buttonDrawable.SetColor((int)backgroundColor);

            buttonTextView.SetTextColor(textColor);

            // The SVG is rendered through SvgFactory and stretched with FitXy to fill the image
            // view.
            imgSvg = SvgFactory.GetDrawable(context.Resources, rawDrawable);

            // Only the borderButton layer becomes the background, not the whole layer list.
            buttonLayout.Background = buttonDrawable; 
            buttonImageView.SetImageDrawable(imgSvg);
            buttonImageView.SetScaleType(ImageView.ScaleType.FitXy);
        }

        /// <summary>
        /// Text-only variant: the icon view is removed from the layout with Gone.
        /// </summary>
        public void BuildButtonUi(string title, Color backgroundColor, Color borderColor, Color textColor)
        {
            buttonTextView.Text = title;
            LayerDrawable layerDrawable = (LayerDrawable)ContextCompat.GetDrawable(context, Resource.Drawable.ImageTextButtonInputDrawable).Mutate();
            buttonDrawable = (GradientDrawable)layerDrawable.FindDrawableByLayerId(Resource.Id.borderButton);


            buttonDrawable.SetStroke(5, borderColor);
            buttonDrawable.SetColor((int)backgroundColor);

            buttonTextView.SetTextColor(textColor);

            buttonLayout.Background = buttonDrawable;
            buttonImageView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Variant taking an already built SVG drawable; the image view keeps the scale type from
        /// its layout.
        /// </summary>
        public void BuildButtonUi(string title, SvgBitmapDrawable drawable, Color backgroundColor, Color borderColor, Color textColor)
        {
            buttonTextView.Text = title;
            LayerDrawable layerDrawable = (LayerDrawable)ContextCompat.GetDrawable(context, Resource.Drawable.ImageTextButtonInputDrawable).Mutate();
            buttonDrawable = (GradientDrawable)layerDrawable.FindDrawableByLayerId(Resource.Id.borderButton);


            buttonDrawable.SetStroke(5, borderColor);
            buttonDrawable.SetColor((int)backgroundColor);

            buttonTextView.SetTextColor(textColor);


            imgSvg = drawable;


            buttonImageView.SetImageDrawable(imgSvg);
            buttonLayout.Background = buttonDrawable;
        }
        /// <summary>
        /// Same as the previous variant, plus a disclosure indicator tinted with disclosureColor.
        /// </summary>
        public void BuildButtonUi(string title, SvgBitmapDrawable drawable, Color backgroundColor, Color borderColor, Color textColor, bool disclosureOn, Color disclosureColor)
        {
            buttonTextView.Text = title;
            LayerDrawable layerDrawable = (LayerDrawable)ContextCompat.GetDrawable(context, Resource.Drawable.ImageTextButtonInputDrawable).Mutate();
            buttonDrawable = (GradientDrawable)layerDrawable.FindDrawableByLayerId(Resource.Id.borderButton);


            buttonDrawable.SetStroke(5, borderColor);
            buttonDrawable.SetColor((int)backgroundColor);

            buttonTextView.SetTextColor(textColor);


            imgSvg = drawable;


            buttonImageView.SetImageDrawable(imgSvg);
            buttonLayout.Background = buttonDrawable;

            // When disclosureOn is false the indicator's visibility is left as it was, so a button
            // built earlier with it on keeps showing it.
            if(disclosureOn)
            {
                disclosureImageView.Visibility = ViewStates.Visible;

                var disclosureImgSvg = SvgFactory.GetDrawable(context.Resources, Resource.Raw.disclosureIndicator);
                // SrcAtop tints only the indicator's drawn pixels, keeping its shape.
                disclosureImgSvg.SetColorFilter(disclosureColor, PorterDuff.Mode.SrcAtop);
                disclosureImageView.SetImageDrawable(disclosureImgSvg);
            }
        }
        /// <summary>
        /// Text-only variant with optional disclosure; unlike the other text-only variant it leaves
        /// the icon view's visibility unchanged.
        /// </summary>
        public void BuildButtonUi(string title, Color backgroundColor, Color borderColor, Color textColor, bool disclosureOn, Color disclosureColor)
        {
            buttonTextView.Text = title;
            LayerDrawable layerDrawable = (LayerDrawable)ContextCompat.GetDrawable(context, Resource.Drawable.ImageTextButtonInputDrawable).Mutate();
            buttonDrawable = (GradientDrawable)layerDrawable.FindDrawableByLayerId(Resource.Id.borderButton);

            buttonDrawable.SetStroke(5, borderColor);
            buttonDrawable.SetColor((int)backgroundColor);
            buttonTextView.SetTextColor(textColor); 
            buttonLayout.Background = buttonDrawable;

            if (disclosureOn)
            {
                disclosureImageView.Visibility = ViewStates.Visible;

                var disclosureImgSvg = SvgFactory.GetDrawable(context.Resources, Resource.Raw.disclosureIndicator);
                disclosureImgSvg.SetColorFilter(disclosureColor, PorterDuff.Mode.SrcAtop);
                disclosureImageView.SetImageDrawable(disclosureImgSvg);
            }
        }

        //This allows the views to have space inbetween them
        public void AddBottomMarginToButton()
        {
            // Replaces any existing layout params, so width becomes match parent and height wrap
            // content as well as gaining the margin.
            LinearLayout.LayoutParams parms = new LayoutParams(LayoutParams.MatchParent, LayoutParams.WrapContent);
            // GetDimension returns pixels as a float, cast down to an int for the margin.
            parms.BottomMargin = (int)context.Resources.GetDimension(Resource.Dimension.spacing_medium_small);
            this.LayoutParameters = parms;
        }

        /// <summary>
        /// Fill and stroke get the same colour, so the border blends into the background. Does
        /// nothing before a BuildButtonUi call, since buttonDrawable is null until then.
        /// </summary>
        public void SetButtonBackgroundColor(Color color)
        {
            if (buttonDrawable != null)
            {
                buttonDrawable.SetColor((int)color);
                buttonDrawable.SetStroke(5, color);
            }
        }
        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();
        }
    }
}
