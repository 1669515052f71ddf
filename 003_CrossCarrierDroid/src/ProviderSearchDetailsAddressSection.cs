/*
 * Shows a provider's address and, for some users, their servicing counties inside a
 * horizontal-by-default linear layout built from an inflated layout resource. The constructor
 * inflates and attaches the layout, and SetAddressSection must be called afterwards to find the
 * child views and fill them from a search result. Tapping the address logs an analytics action and
 * opens a map search for the displayed text through the context kept from construction.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
	public class ProviderSearchDetailsAddressSection : LinearLayout
	{
		View parentView;
		Context context;

		TextView addressValueTextView;
		TextView countiesValueTextView;
		TextView addressTitleTextView;
        TextView countiesTitleTextView;

        public ProviderSearchDetailsAddressSection(Context context) : base(context)
		{
			var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			this.context = context;

			// Inflating with a null root means the layout's own root layout parameters are not
			// applied; AddView then gives it this layout's defaults.
			parentView = inflater.Inflate(Resource.Layout.ProviderSearchDetailsAddress, null);

			AddView(parentView);
		}

		public void SetAddressSection(Model.SearchDetails provider)
		{


			addressTitleTextView = parentView.FindViewById<TextView>(Resource.Id.address_Title);
            addressTitleTextView.Text = Localizations.Localization.SharedLocalization.GetString("ProviderSearch_Address");
            addressTitleTextView.SetTextColor(BrandManager.GetPrimaryColor());
            addressTitleTextView.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);


			addressValueTextView = parentView.FindViewById<TextView>(Resource.Id.addressValue);
			// With no address object the value view keeps its layout text and gets no click
			// handler, so it cannot open the map.
			if (provider.Address != null)
			{
				string fullAddress = !string.IsNullOrEmpty(provider.Address.GetCompleteAddressWithLineBreak()) ? provider.Address.GetCompleteAddressWithLineBreak() : "No Data";
				// HTML rendering collapses plain newlines, so each one becomes a tag; for example
				// "1 Main St\nTown" renders as two underlined lines.
				fullAddress = fullAddress.Replace(System.Environment.NewLine, "<br>");
                addressValueTextView.TextFormatted = Android.Text.Html.FromHtml("<u>" + fullAddress + "</u>");
                addressValueTextView.SetTextColor(BrandManager.GetPrimaryColor());
				addressValueTextView.Click += AddressValueTV_Click;
			}

			countiesTitleTextView = parentView.FindViewById<TextView>(Resource.Id.country_Title);
			countiesValueTextView = parentView.FindViewById<TextView>(Resource.Id.countryValue);

            // Both conditions are required; otherwise the county views are set to Gone so they
            // take no space.
            if (Model.Configuration.Configuration.SharedConfiguration.IsCandSUser() && !string.IsNullOrEmpty(provider.ServicingCounties))
			{
                countiesTitleTextView.SetTypeface(Android.Graphics.Typeface.DefaultBold, Android.Graphics.TypefaceStyle.Bold);
				countiesTitleTextView.Visibility = ViewStates.Visible;
				countiesValueTextView.Visibility = ViewStates.Visible;
                countiesValueTextView.Text = provider.ServicingCounties;
			}
			else
			{
				countiesTitleTextView.Visibility = ViewStates.Gone;
				countiesValueTextView.Visibility = ViewStates.Gone;
			}
		}

		void AddressValueTV_Click(object sender, EventArgs e)
		{
			Com.Adobe.Mobile.Analytics.TrackAction("provider address actions", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:provider", "examplecarrier:health4me:provider details", "address"));

			// The sender's Text is the plain rendered string, without the underline markup, and it
			// is URL-encoded into the query.
			var uri = Android.Net.Uri.Parse("http://maps.google.co.in/maps?q=" + Android.Net.Uri.Encode(((TextView)sender).Text));
			var intent = new Intent(Intent.ActionView, uri);
			context.StartActivity(intent);
		}
	}
}
