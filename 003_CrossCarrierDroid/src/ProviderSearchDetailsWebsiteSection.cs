/*
 * Shows a provider's websites under a bold title in the brand color. All entries are joined into
 * one string, wrapped in a single underline tag and rendered as HTML. When WebsiteList is null or
 * empty, the title and value views are hidden and the section stays attached. The constructor
 * inflates and attaches the layout, and SetWebsiteSection does the binding.
 */
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;


namespace CrossCarrier.Droid
{
    public class ProviderSearchDetailsWebsiteSection: LinearLayout
    {

        View parentView;

        Context context;

        SearchDetails provider;

        #region providerWebsite

        TextView websiteTitleTextView;

        TextView websiteValueTextView;

        #endregion

        public ProviderSearchDetailsWebsiteSection(Context context) : base(context)
        {

            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);

            this.context = context;

            parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetails_Website, null);

            this.AddView(parentView);


        }

        public void SetWebsiteSection(SearchDetails provider)
        {

            this.provider = provider;


            websiteTitleTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_website_title);
            websiteTitleTextView.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            websiteTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            websiteValueTextView = parentView.FindViewById<TextView>(Resource.Id.providerSearchDetails_website_value);

            var websites = provider.WebsiteList;
            // Null and empty lists are treated the same way and take the hiding branch.
            if (websites != null && websites.Count > 0)
            {
                var websiteListString = "";
                // Each site is followed by "\n" before the text is handed to the HTML parser.
                foreach (var eachWebsite in websites)
                {
                    websiteListString += eachWebsite + "\n";
                }

                // One <u> tag wraps the whole joined string, so every site is underlined as a
                // single span rather than each one separately.
                websiteValueTextView.TextFormatted = Android.Text.Html.FromHtml("<u>" + websiteListString + "</u>");
                // This color applies only to text carrying link spans; an underline from <u> alone
                // does not create a link span or make the text clickable.
                websiteValueTextView.SetLinkTextColor(Android.Graphics.Color.Blue);
            }
            else
            {
                websiteTitleTextView.Visibility = ViewStates.Gone;
                websiteValueTextView.Visibility = ViewStates.Gone;
            }

        }

    }
}
