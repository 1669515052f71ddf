/*
 * Fills the detail screen for one care gap and, when the conditions hold, a card for the primary
 * care provider. OnCreateView binds the title and long description of the gap set by the hosting
 * activity. It then either shows the provider block or hides that block along with the call
 * button. The provider block holds a title-cased name, a formatted phone number, an address that
 * opens a map app, and a link for changing provider. The call button opens the dialer. Brand
 * colors are applied after visibility is decided, and an analytics state is recorded on every
 * resume.
 */
using System;
using System.Globalization;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model.Configuration;
using static CrossCarrier.Utilities.Format;

namespace CrossCarrier.Droid
{
	public class GapsInCareNotificationDetailFragment : global::Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// Stays null unless the shared configuration had a provider when the view was created.
		/// </summary>
		ConfigurationPrimaryCareProvider pcp;
		TextView title_textView { get; set; }
		TextView description_textView { get; set; }
		LinearLayout pcpLayout { get; set; }
		TextView pcp_title_textView { get; set; }
		TextView pcp_name_textView { get; set; }
		TextView pcp_address_1_textView { get; set; }
		TextView pcp_phonenumber_textView { get; set; }
		TextView pcp_changepcp_textView { get; set; }
		Button physicianButton { get; set; }

		public Model.GapsInCare Gap { get; set; }

		/// <summary>
		/// A fixed en-US TextInfo keeps title casing the same whatever the device culture.
		/// </summary>
		TextInfo textInfo = new System.Globalization.CultureInfo("en-US", false).TextInfo;

		public override global::Android.Views.View OnCreateView(global::Android.Views.LayoutInflater inflater, global::Android.Views.ViewGroup container, global::Android.OS.Bundle savedInstanceState)
		{

			// The toolbar title is set only when the host activity is a
			// BaseActivityActionBarActivity.
			if(Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("CandS_GapsInCare"));
			}

			if(Model.Configuration.Configuration.SharedConfiguration.PrimaryCareProvider != null)
			{
				pcp = Model.Configuration.Configuration.SharedConfiguration.PrimaryCareProvider;
			}

			View root = inflater.Inflate(Resource.Layout.fragment_gaps_in_care_detail, container, false);

			title_textView = (TextView)root.FindViewById(Resource.Id.fragment_gaps_in_care_detail_title);
			description_textView = (TextView)root.FindViewById(Resource.Id.fragment_gaps_in_care_detail_description);
			physicianButton = (Button)root.FindViewById(Resource.Id.demographic_edit_practiceaddress_button);
			physicianButton.SetTextColor(Android.Graphics.Color.White);
			pcpLayout = (LinearLayout)root.FindViewById(Resource.Id.gaps_in_care_detail_fragment_bottom_pcp_layout);
			pcp_title_textView = (TextView)root.FindViewById(Resource.Id.gaps_in_care_detail_fragment_pcp_status_title);
			pcp_name_textView = (TextView)root.FindViewById(Resource.Id.gaps_in_care_detail_fragment_pcp_name);
			pcp_address_1_textView = (TextView)root.FindViewById(Resource.Id.gaps_in_care_detail_fragment_pcp_address_1);
			pcp_phonenumber_textView = (TextView)root.FindViewById(Resource.Id.gaps_in_care_detail_fragment_pcp_phone);
			pcp_changepcp_textView = (TextView)root.FindViewById(Resource.Id.gaps_in_care_detail_fragment_pcp_changepcp);

			// Gap is used without a null check, so it has to be assigned before the view is
			// created.
			title_textView.Text = Gap.HedisTitle;
			description_textView.Text = Gap.HedisLongDesc;
			// The provider block is shown only when all three hold: the gap reports adherent, a
			// provider was found, and the configuration says a provider applies.
			if(Gap.IsAdherent() && pcp is object && Model.Configuration.Configuration.SharedConfiguration.HasCandSPrimaryCareProvider())
			{
				DisplayPCPInformation();
			}
			else {
				HidePCPInformation();
			}

			BrandManager.SetStandardPositiveButtonDrawable(physicianButton, Activity);
			physicianButton.Click += CallPhysicianButton_Clicked;

			SetFontColor();

			return root;
		}

		public override void OnResume()
		{
			base.OnResume();

			Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:messages:recommended care detail", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:messages:recommended care detail"));
		}

		private void SetFontColor()
		{
			Android.Graphics.Color primaryFontColor = BrandManager.GetFontColor();
			Android.Graphics.Color secondaryFontColor = BrandManager.GetSecondaryFontColor();

			title_textView.SetTextColor(primaryFontColor);
			description_textView.SetTextColor(secondaryFontColor);
			pcp_title_textView.SetTextColor(primaryFontColor);
			pcp_title_textView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);
			pcp_name_textView.SetTextColor(primaryFontColor);
			pcp_address_1_textView.SetTextColor(secondaryFontColor);
			pcp_changepcp_textView.SetTextColor(BrandManager.GetPrimaryColor());
		}

		void DisplayPCPInformation()
		{
			pcpLayout.Visibility = ViewStates.Visible;
			pcp_title_textView.Text = Localization.SharedLocalization.GetString("CandS_Pcp_Title");

			var name = pcp.DisplayFirstNameFirst();
			// The name is lowercased and then title cased, so "MAIN STREET CLINIC" becomes "Main
			// Street Clinic".
			string title = textInfo.ToTitleCase(name.ToLower());
			var address_1 = GetAddressForAutolink(pcp.Address);

			pcp_name_textView.Text = title;

			var phoneNumber = pcp.Phone;
			pcp_phonenumber_textView.Text = !string.IsNullOrEmpty(phoneNumber) ? FormatUSPhoneNumber(phoneNumber) : string.Empty;
			// The call button stays visible only for a non-empty number that passes the validity
			// check. Otherwise it is removed from the layout.
			physicianButton.Visibility = !string.IsNullOrEmpty(phoneNumber) && Utilities.Format.PhoneNumber.IsValid(phoneNumber, false) ? Android.Views.ViewStates.Visible : Android.Views.ViewStates.Gone;

			var address1String = new Android.Text.SpannableString(address_1);

			var link = pcp.Address.GetGoogleMapAddress();
			var mapIntent = new Android.Content.Intent(Android.Content.Intent.ActionView);
			var googleMapLink = Android.Net.Uri.Parse(link);
			mapIntent.SetData(googleMapLink);
			// The address is made tappable only when some installed app can handle the map view
			// intent.
			if (mapIntent.ResolveActivity(Activity.PackageManager)!=null) 
			{
				// Any exception thrown while building or attaching the span is ignored, and the
				// address then shows as plain text.
				try {
					var clickListener = new StringClickableSpan();
					clickListener.Click += (obj) =>
					{
						Activity.StartActivity(mapIntent);
					};

					int start = 0;
					int end = address_1.Length;
					// The span covers the whole address. With ExclusiveExclusive, text inserted at
					// either edge falls outside the span.
					address1String.SetSpan(clickListener, start, end, Android.Text.SpanTypes.ExclusiveExclusive);
				} catch(Exception) {

				}
			}

			pcp_address_1_textView.TextFormatted = address1String;

			SetUpChangePCP();
		}

		/// <summary>
		/// Formats by character count. "5551234567" becomes "(555) 123-4567" and "15551234567"
		/// becomes "1-(555) 123-4567". Strings of any other length, including numbers that contain
		/// separators, come back unchanged.
		/// </summary>
		private string FormatUSPhoneNumber(string phoneNumber)
		{
			var formattedNumber = phoneNumber;

			if(formattedNumber.Length == 10)
			{
				formattedNumber = string.Format("({0}) {1}-{2}", phoneNumber.Substring(0, 3), phoneNumber.Substring(3, 3), phoneNumber.Substring(6));
			}
			else if(formattedNumber.Length == 11)
			{
				formattedNumber = string.Format("{0}-({1}) {2}-{3}", phoneNumber.Substring(0, 1), phoneNumber.Substring(1, 3), phoneNumber.Substring(4, 3), phoneNumber.Substring(7));
			}

			return formattedNumber;
		}

		/// <summary>
		/// Builds a multi-line address. Address1 and Address2 each end with a newline, followed by
		/// City, then ", State" and " Zipcode". For example, "12 OAK ST", empty, "SPRINGFIELD",
		/// "IL", "62701" gives "12 Oak St" and then "Springfield, IL 62701" on the next line. State
		/// and zip are not title cased, and an empty city leaves a leading ", ".
		/// </summary>
		private string GetAddressForAutolink(Model.Address address)
		{
			string addressString = "";

			addressString += !string.IsNullOrEmpty(address.Address1) ? textInfo.ToTitleCase(address.Address1.ToLower()) + System.Environment.NewLine : string.Empty;
			addressString += !string.IsNullOrEmpty(address.Address2) ? textInfo.ToTitleCase(address.Address2.ToLower()) + System.Environment.NewLine : string.Empty;
			addressString += !string.IsNullOrEmpty(address.City) ? textInfo.ToTitleCase(address.City.ToLower()) : string.Empty;
			addressString += !string.IsNullOrEmpty(address.State) ? ", " + address.State : string.Empty;
			addressString += !string.IsNullOrEmpty(address.Zipcode) ? " " + address.Zipcode : string.Empty;

			return addressString;
		}

		void HidePCPInformation()
		{
			pcpLayout.Visibility = ViewStates.Gone;
			physicianButton.Visibility = ViewStates.Gone;
		}

		/// <summary>
		/// ActionDial opens the dialer with the raw provider number filled in but does not place
		/// the call. The button is visible only on the display path, where pcp is non-null.
		/// </summary>
		private void CallPhysicianButton_Clicked(object sender, EventArgs e)
		{
			var uri = Android.Net.Uri.Parse("tel:" + pcp.Phone);
			var intent = new Android.Content.Intent(Android.Content.Intent.ActionDial, uri);
			Activity.StartActivity(intent);
		}

		private void SetUpChangePCP()
		{
			// The label is a fixed English string, unlike the localized title, and is underlined
			// across its full length.
			var text = "Change My PCP";
			var str = new Android.Text.SpannableString(text);
			str.SetSpan(new Android.Text.Style.UnderlineSpan(), 0, text.Length, 0);
			pcp_changepcp_textView.TextFormatted = str;
			pcp_changepcp_textView.Clickable = true;
			pcp_changepcp_textView.Click += (a, b) =>
			{
				// The tap records an analytics action before opening ChangePCPActivity.
				Com.Adobe.Mobile.Analytics.TrackAction("change pcp click", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:my care:change pcp", "dordedex:health4me:change my pcp", "gaps in care"));

				var intent = new Android.Content.Intent(Activity, typeof(ChangePCPActivity));
				StartActivity(intent);
			};
		}
	}
}
