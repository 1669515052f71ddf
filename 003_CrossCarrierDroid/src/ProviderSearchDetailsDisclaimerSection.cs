/*
 * Provider-details section that inflates a single text layout. When SetDisclaimer is called, it
 * shows the provider's Disclaimer string in that layout.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.Support.V7.App;
using CrossCarrier.Model;
using CrossCarrier.Localizations;

namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsDisclaimerSection : LinearLayout
    {
        View parentView;
        TextView disclaimerTextView;

        public ProviderSearchDetailsDisclaimerSection(Context context) : base(context)
        {
            LayoutInflater layoutInflater = (LayoutInflater) context.GetSystemService(Context.LayoutInflaterService);
            // Inflated without a parent and then added as this layout's only child.
            parentView = layoutInflater.Inflate(Resource.Layout.provider_search_details_disclaimer_section, null);
            this.AddView(parentView);
        }

        public void SetDisclaimer(SearchDetails provider)
        {
            disclaimerTextView = parentView.FindViewById<TextView>(Resource.Id.provider_search_details_disclaimer_section_textview);
            // The text view is looked up again on every call, and a null Disclaimer leaves the
            // view empty.
            disclaimerTextView.Text = provider.Disclaimer;
        }
    }
}
