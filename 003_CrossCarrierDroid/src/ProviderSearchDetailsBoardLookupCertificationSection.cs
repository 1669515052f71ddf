/*
 * Provider-details section that shows an underlined, blue, localized link, and tapping it opens
 * BasicWebViewActivity on an outside certification page. The constructor inflates the layout, and
 * SetBoardLookupCertificationSection wires the text and the click, so the link does nothing until
 * that method is called.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using CrossCarrier.Model;
using Android.Graphics;
using Android.Text;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsBoardLookupCertificationSection : LinearLayout
    {
        View parentView;
        TextView lookupBoardCertificationTextView;
        Context context;

        public ProviderSearchDetailsBoardLookupCertificationSection(Context context) : base(context)
        {
            // The context is kept because the click handler starts the web activity from it.
            LayoutInflater layoutInflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;
            parentView = layoutInflater.Inflate(Resource.Layout.provider_search_details_board_lookup_cert_section, null);
            this.AddView(parentView);
        }

        public void SetBoardLookupCertificationSection(SearchDetails provider)
        {
            lookupBoardCertificationTextView = parentView.FindViewById<TextView>(Resource.Id.provider_search_details_board_lookup_cert_section_textview);
            
            // Each call adds another handler, so calling this more than once on the same instance
            // opens the page once per call.
            lookupBoardCertificationTextView.Click += LookupBoardCertificationTextView_Click;
            
            // The localized text is wrapped in u tags and parsed as HTML to draw the underline.
            lookupBoardCertificationTextView.TextFormatted = Html.FromHtml("<u>" + Localization.SharedLocalization.GetString("ProviderSearch_LookupBoardCertification") + "</u>");
            lookupBoardCertificationTextView.SetTextColor(Color.Blue);
        }

        void LookupBoardCertificationTextView_Click(object sender, System.EventArgs e)
        {
            Intent myIntent = new Intent(this.context, typeof(BasicWebViewActivity));
            // Only title and url are sent, so the web screen's header, post-data and isHRA flags
            // fall back to false.
            myIntent.PutExtra("title", "Community Plan");
            myIntent.PutExtra("url", "https://www.certificationmatters.org");
            context.StartActivity(myIntent);
        }

    }
}
