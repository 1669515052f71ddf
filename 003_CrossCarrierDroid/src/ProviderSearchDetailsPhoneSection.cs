/*
 * Shows a provider's phone number as an underlined, brand-colored link that opens the dialer.
 * SetPhoneSection stores the details, sets the localized title, formats the number and wires the
 * click. The click handler logs an analytics action and dials whatever text the value label shows.
 * A nested PhoneStateListener tracks whether a call has gone off hook.
 */
using System;
using Android.Runtime;
using Android.Content;
using Android.Widget;
using Android.Views;
using Android.Util;
using Android.Graphics;
using Android.Text;
using Android.Net;
using Android.Content.PM;
using System.Linq;
using CrossCarrier.Localizations;
using Android.Telephony;
using System.Text;

namespace CrossCarrier.Droid
{
	public class ProviderSearchDetailsPhoneSection : LinearLayout
	{
		private View parentView;
		private Context context;
		private Model.SearchDetails provider;
		private TextView phoneValueTextView, phoneTitleTextView;

		public ProviderSearchDetailsPhoneSection (Context context) : base(context)
		{
			LayoutInflater vi = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			this.context = context;
			this.parentView = vi.Inflate(Resource.Layout.ProviderSearchDetailsPhoneSectionLayout, null);

			this.AddView (parentView);
		}

		public void SetPhoneSection(Model.SearchDetails provider)
		{
			this.provider = provider;

			phoneTitleTextView = parentView.FindViewById<TextView> (Resource.Id.phoneTitleLabel);
			phoneTitleTextView.Text = Localization.SharedLocalization.GetString("ProviderSearch_Phone");
			phoneTitleTextView.SetTextColor (BrandManager.GetPrimaryColor ());
			phoneTitleTextView.SetTypeface (Typeface.DefaultBold, TypefaceStyle.Bold);

			phoneValueTextView = parentView.FindViewById<TextView> (Resource.Id.phoneValueLabel);
			String phoneNumber = "";
			try {
				// Parses the number as a double and formats it in three groups. Example:
				// "1234567890" becomes "123-456-7890". An empty number shows "No Data" without
				// parsing.
				phoneNumber = !string.IsNullOrEmpty (provider.PhoneNumber) ? string.Format ("{0:###-###-####}", double.Parse (provider.PhoneNumber)) : "No Data";
			} catch (Exception) {
				// Reached when parsing fails, for instance on text with parentheses or spaces; the
				// raw number is then shown as it came.
				phoneNumber = !string.IsNullOrEmpty (provider.PhoneNumber) ? provider.PhoneNumber : Localization.SharedLocalization.GetString("GE_NoData");
			}

			// Wrapped in an underline tag so Html.FromHtml renders it underlined.
			phoneValueTextView.TextFormatted = Html.FromHtml ("<u>" + phoneNumber + "</u>");
			phoneValueTextView.SetTextColor (BrandManager.GetPrimaryColor ());
			phoneValueTextView.Click += PhoneValueTextView_Click;
		}
			
		void PhoneValueTextView_Click (object sender, EventArgs e)
		{
			Com.Adobe.Mobile.Analytics.TrackAction ("provider address actions",
				AdobeAnalyticsHelper.CreateActionAnalytics (true,
					"memberapp:provider",
					"carrier:memberapp:provider details",
					"phone"));

			// Dials the label's displayed text, so the dashes added in SetPhoneSection go into the
			// tel URI.
			Android.Net.Uri uri = Android.Net.Uri.Parse("tel:" + phoneValueTextView.Text);
			Intent intent = new Intent(Intent.ActionDial, uri);
			context.StartActivity(intent);
		}

		private class PhoneCallListener : PhoneStateListener
		{
			private bool isPhoneCalling = false;
			private Context context;

			string LOG_TAG = "LOGGING 123";

			public PhoneCallListener(Context context)
			{
				this.context = context;
			}

			public override void OnCallStateChanged(CallState state, string incomingNumber)
			{
				if (CallState.Ringing == state)
				{
					// phone ringing...
				}

				// Offhook sets the flag and a later Idle clears it, so it is true only between a
				// call going off hook and the phone returning to idle.
				if (CallState.Offhook == state)
				{
					// active
					isPhoneCalling = true;
				}

				if (CallState.Idle == state)
				{
					// run when class initial and phone call ended, 
					// need detect flag from CALL_STATE_OFFHOOK
					if (isPhoneCalling)
					{
						isPhoneCalling = false;
					}
				}
			}
		}
	}
}
