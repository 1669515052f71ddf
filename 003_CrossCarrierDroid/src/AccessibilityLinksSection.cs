/*
 * Builds a row of three tappable links from an inflated layout and shows that layout as the only
 * child of this FrameLayout. The constructor finds each link's container and label, fills the
 * label from the shared localization table, gives the container a selector background built from
 * transparent and light gray, and wires its Click event. Each click handler opens
 * BasicWebViewActivity through the stored context, passing a page title and address as string
 * extras.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class AccessibilityLinksSection : FrameLayout
    {
        /// <summary>
        /// Root of the inflated layout; every button and label below is looked up inside it, and it
        /// is the view later added to this frame.
        /// </summary>
        Android.Views.View parentView;
        /// <summary>
        /// Kept so the click handlers, which run long after construction, can build intents and
        /// start activities from it.
        /// </summary>
        Context context;

        RelativeLayout viewAccessibilityButton;
        TextView accessibilityTextView;

        RelativeLayout viewLanguageAsistanceButton;
        TextView languageAsistanceButtonTextView;

        RelativeLayout viewAsistenciaDeIdomasButton;
        TextView asistenciaDeIdomasButtonTextView;

        public AccessibilityLinksSection(Context context) : base(context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;
            // Inflated with a null root, so the layout is not attached anywhere yet; the AddView
            // call at the end of the constructor is what places it inside this frame.
            parentView = inflater.Inflate(Resource.Layout.accessibility_support_links, null);

            viewAccessibilityButton = (RelativeLayout)parentView.FindViewById(Resource.Id.viewAccessibilityButton);
            accessibilityTextView = (TextView)parentView.FindViewById(Resource.Id.accessibilityTextView);
            accessibilityTextView.Text = Localization.SharedLocalization.GetString("Dashboard_Accessibility");
              // All three buttons get the same color arguments, so they share one look and should
              // be changed together.
              viewAccessibilityButton.Background = (Android.Graphics.Drawables.Drawable)DrawableUtils.GenerateSelectorDrawableFromColors((int)Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray, (int)Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray, 0);
            viewAccessibilityButton.Enabled = true;

            viewLanguageAsistanceButton = (RelativeLayout)parentView.FindViewById(Resource.Id.viewLanguageAsistanceButton);
            languageAsistanceButtonTextView = (TextView)parentView.FindViewById(Resource.Id.languageAsistanceButtonTextView);
            languageAsistanceButtonTextView.Text = Localization.SharedLocalization.GetString("Dashboard_Language_Assistance");
              viewLanguageAsistanceButton.Background = (Android.Graphics.Drawables.Drawable)DrawableUtils.GenerateSelectorDrawableFromColors((int)Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray, (int)Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray, 0);
            viewLanguageAsistanceButton.Enabled = true;

            viewAsistenciaDeIdomasButton = (RelativeLayout)parentView.FindViewById(Resource.Id.viewAsistenciaDeIdomasButton);
            asistenciaDeIdomasButtonTextView = (TextView)parentView.FindViewById(Resource.Id.asistenciaDeIdomasButtonTextView);
            asistenciaDeIdomasButtonTextView.Text = Localization.SharedLocalization.GetString("Dashboard_Asistencia_de_idiomas");
              viewAsistenciaDeIdomasButton.Background = (Android.Graphics.Drawables.Drawable)DrawableUtils.GenerateSelectorDrawableFromColors((int)Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray, (int)Android.Graphics.Color.Transparent, Android.Graphics.Color.LightGray, 0);
            viewAsistenciaDeIdomasButton.Enabled = true;

            // Handlers are attached only after all three rows are found and styled.
            viewAccessibilityButton.Click += AccessibilityButton_Click;
            viewLanguageAsistanceButton.Click += LanguageAssistanceButton_Click;
            viewAsistenciaDeIdomasButton.Click += AsistenciaDeIdomasButton_Click;
            // Until this call the inflated layout is not part of the view tree, so none of the
            // links would be drawn or clickable.
            this.AddView(parentView);
        }

        private void AccessibilityButton_Click(object sender, EventArgs e)
        {
            // The extras go under the keys "title" and "url", so whatever reads this intent must
            // use the same keys.
            var intent = new Intent(context, typeof(BasicWebViewActivity));
            intent.PutExtra("title", "Accessibility");
            intent.PutExtra("url", "https://www.healthplan.example/legal/accessibility");
            context.StartActivity(intent);
        }

        private void LanguageAssistanceButton_Click(object sender, EventArgs e)
        {
            var intent = new Intent(context, typeof(BasicWebViewActivity));
            intent.PutExtra("title", "Accessibility");
            intent.PutExtra("url", "https://www.healthplan.example/legal/nondiscrimination-and-language-assistance-notices");
            context.StartActivity(intent);
        }

        /// <summary>
        /// Opens the same page with the same extras as LanguageAssistanceButton_Click; only the
        /// button that triggers it differs.
        /// </summary>
        private void AsistenciaDeIdomasButton_Click(object sender, EventArgs e)
        {
            var intent = new Intent(context, typeof(BasicWebViewActivity));
            intent.PutExtra("title", "Accessibility");
            intent.PutExtra("url", "https://www.healthplan.example/legal/nondiscrimination-and-language-assistance-notices");
            context.StartActivity(intent);
        }
    }

}
