/*
 * A search box made of three parts: a gray search icon, an auto-complete text field and a gray
 * clear button. The layout is inflated into this LinearLayout itself, and every constructor runs
 * the same setup. The text field is public so callers can attach an adapter and set its text. The
 * clear button is shown only while there is text; tapping it empties the field, and the resulting
 * text change hides the button again.
 */
using System;
using System.Linq;
using Android.Content;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using XamSvg;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid {
    public class ClearableAutoCompleteTextView : LinearLayout {

        Context context;
        public AutoCompleteTextView searchView;
        ImageView clearButton;

        ImageView searchImageView;

        public ClearableAutoCompleteTextView(Context context) : base(context) {
            this.InitializeViews(context);
        }

        public ClearableAutoCompleteTextView(Context context, IAttributeSet attr) : base(context, attr) {
            this.InitializeViews(context);
        }

        public ClearableAutoCompleteTextView(Context context, IAttributeSet attr, int defStyle) : base(context, attr, defStyle) {
            this.InitializeViews(context);
        }

        private void InitializeViews(Context inContext) {
            context = inContext;

            // Passing this as the root attaches the inflated children directly to this layout, so
            // the returned view is the layout itself.
            var view = (context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater).Inflate(Resource.Layout.clearable_auto_complete_text_view_content, this);

            searchImageView = (ImageView)view.FindViewById(Resource.Id.search_image_view);
            searchView = (AutoCompleteTextView)view.FindViewById(Resource.Id.content_search_edit_text);
            clearButton = (ImageView)view.FindViewById(Resource.Id.search_clear_btn);

            SetUpImages();

            searchView.TextChanged += TextChanged;
            clearButton.Click += ClearButtonClicked;
        }

        void ClearButtonClicked(object sender, EventArgs e) {
            searchView.Text = string.Empty;
        }

        /// <summary>
        /// e.Text is a character sequence counted through LINQ. Invisible, rather than Gone, keeps
        /// the button's space so the field does not shift when it appears.
        /// </summary>
        void TextChanged(object sender, TextChangedEventArgs e) {
            if (e.Text.Count() > 0)
                clearButton.Visibility = ViewStates.Visible;
            else
                clearButton.Visibility = ViewStates.Invisible;
        }

        protected override void OnFinishInflate() {
            base.OnFinishInflate();
        }

        public void SetUpImages() {
            // Both SVG icons are tinted gray with SrcAtop, which recolours the drawn pixels and
            // keeps their transparency.
            var gray = SvgFactory.GetDrawable(this.Resources, Resource.Raw.patient_search, 0, 0, null, true, SvgFillMode.USE_BITMAP_SIZE);
            gray.SetColorFilter(Android.Graphics.Color.Gray, Android.Graphics.PorterDuff.Mode.SrcAtop);
            searchImageView.SetImageDrawable(gray);

            var xButton = SvgFactory.GetDrawable(this.Resources, Resource.Raw.close, 0, 0, null, true, SvgFillMode.USE_BITMAP_SIZE);
            xButton.SetColorFilter(Android.Graphics.Color.Gray, Android.Graphics.PorterDuff.Mode.SrcAtop);
            clearButton.SetImageDrawable(xButton);
        }
    }
}
