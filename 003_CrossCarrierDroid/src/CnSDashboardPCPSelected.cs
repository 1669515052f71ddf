/*
 * Dashboard card for a chosen primary care provider. The constructor starts the card in a loading
 * state. SetPCPSelected then fills the name, specialty, phone and a map-linked address from the
 * shared configuration's PrimaryCareProvider, and calls SetUpChangePCP to make the content
 * visible. SetUpChangePCP reuses the hours text cached in DataHolder when present. Otherwise it
 * fetches the contact-us configuration and caches both the list and the hours before showing the
 * card, and a failed or empty fetch leaves the card in its error state. DisplayPCPInformation
 * reveals the content and wires the change link to ChangePCPActivity.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Text;
using Android.Text.Method;
using System.Globalization;
using CrossCarrier.Services;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Utilities;
using CrossCarrier.Localizations;
using CrossCarrier.DataHolder;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
	public class CnSDashboardPCPSelected : RelativeLayout
	{
		Context context;

		View parentView;
		FontTextView nameTextView;
		FontTextView titleTextView;
		FontTextView phoneTextView;
		FontTextView addressTextView;
		FontTextView pcpAddressLabelTV;
		FontTextView pcpPhoneLabelTV;
		FontTextView changePCP;
		FontTextView pcpTitleTextView;
		Android.Views.View divider;
		ConfigurationPrimaryCareProvider pcp;

		LinearLayout progress_indicator_container;
		LinearLayout pcpContainer;
		TextView pcp_indicator_error;

		IContactUsService _contactUsService;
		/// <summary>
		/// A fixed en-US culture keeps the title casing of names and addresses independent of the
		/// device language.
		/// </summary>
		TextInfo textInfo = new CultureInfo ("en-US", false).TextInfo;

		public CnSDashboardPCPSelected(Context context) : base(context)
		{
			this.context = context;
			var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			parentView = inflater.Inflate(Resource.Layout.CnSDashboardPCPSelected, null);
			// Resolved before SetPCPSelected runs, because SetUpChangePCP, reached from there
			// during construction, may need the service straight away.
			_contactUsService = App.Resolve<IContactUsService>();

			nameTextView = parentView.FindViewById<FontTextView>(Resource.Id.TextViewPCPName);
			titleTextView = parentView.FindViewById<FontTextView>(Resource.Id.TextViewPCPTitle);
			pcpTitleTextView = parentView.FindViewById<FontTextView>(Resource.Id.TextViewPCPLabel);
			pcpTitleTextView.Text = Localization.SharedLocalization.GetString("Dashboard_PCP");
			phoneTextView = parentView.FindViewById<FontTextView>(Resource.Id.TextViewPCPPhone);
			addressTextView = parentView.FindViewById<FontTextView>(Resource.Id.TextViewPCPAddress);
			divider = parentView.FindViewById<Android.Views.View>(Resource.Id.PcpDivider);
			pcpAddressLabelTV = parentView.FindViewById<FontTextView> (Resource.Id.pcpAddressLabel);
			pcpAddressLabelTV.Text = Localization.SharedLocalization.GetString("CandS_Pcp_Address");
			pcpPhoneLabelTV = parentView.FindViewById<FontTextView> (Resource.Id.pcpPhoneLabel);
			pcpPhoneLabelTV.Text = Localization.SharedLocalization.GetString ("CandS_Pcp_Phone");
			changePCP = parentView.FindViewById<FontTextView>(Resource.Id.pcpChangeText);
			changePCP.Text = Localization.SharedLocalization.GetString ("CandS_Pcp_Change");


			progress_indicator_container = (LinearLayout)parentView.FindViewById(Resource.Id.progress_indicator_container);
            pcpContainer = (LinearLayout)parentView.FindViewById(Resource.Id.pcpContainer);
			pcp_indicator_error = (TextView)parentView.FindViewById(Resource.Id.pcp_indicator_error);
			pcp_indicator_error.Text = Localization.SharedLocalization.GetString("Common_GeneralError");

			ShowLoading();
			SetPCPSelected();
			SetFontColors();

			AddView(parentView);
		}

		void ShowLoading()
		{
			pcpContainer.Visibility = ViewStates.Gone;
			progress_indicator_container.Visibility = ViewStates.Visible;
			pcp_indicator_error.Visibility = ViewStates.Gone;
		}

		public void SetPCPSelected()
		{
			// Fields of this object are read directly, so the configuration must already hold a
			// provider with a first name and an address.
			pcp = Model.Configuration.Configuration.SharedConfiguration.PrimaryCareProvider;

			// The comparison ignores case, so NOT ASSIGNED also shows the localized no-name text.
			if (pcp.Firstname.ToLower ().Equals ("not assigned")) {
				nameTextView.Text = Localization.SharedLocalization.GetString("CandS_Pcp_NoName");
			} else {
				// Lowercasing first matters because ToTitleCase leaves words that are entirely
				// upper case unchanged, so a name stored in capitals would otherwise stay in
				// capitals.
				nameTextView.Text = !String.IsNullOrEmpty(textInfo.ToTitleCase (pcp.DisplayFirstNameFirst().ToLower())) ? textInfo.ToTitleCase (pcp.DisplayFirstNameFirst().ToLower()) : String.Empty;
			}
			titleTextView.Text = !String.IsNullOrEmpty(Model.Configuration.Configuration.SharedConfiguration.PrimaryCareProvider.Specialty) ? pcp.Specialty : String.Empty;
			// The stored phone string is shown after US formatting; an empty one leaves the field
			// blank.
			phoneTextView.Text = !String.IsNullOrEmpty(Model.Configuration.Configuration.SharedConfiguration.PrimaryCareProvider.Phone) ? Utilities.Format.PhoneNumber.FormatUSPhoneNumber(pcp.Phone) : String.Empty;
            SetUpAddressField(GetAddressForAutolink(pcp.Address));
			SetUpChangePCP();
		}

		void SetFontColors ()
		{
			nameTextView.SetTextColor (BrandManager.GetFontColor ());
			titleTextView.SetTextColor (BrandManager.GetPrimaryColor ());
			divider.SetBackgroundColor (BrandManager.GetGrayBreakLinesColor ());
			pcpAddressLabelTV.SetTextColor (BrandManager.GetSecondaryFontColor ());
			pcpPhoneLabelTV.SetTextColor (BrandManager.GetSecondaryFontColor());
			changePCP.SetTextColor (BrandManager.GetPrimaryColor ());
		}

		/// <summary>
		/// The span is attached only when some installed app can handle the map view intent, and
		/// otherwise the address stays plain text; in both cases the text and the movement method
		/// are set.
		/// </summary>
		private void SetUpAddressField(string address)
		{
			SpannableString ss = new SpannableString(address);
			var locationUri = pcp.Address.GetGoogleMapAddress();
			var intent = new Intent(Intent.ActionView);
			var uri = Android.Net.Uri.Parse(locationUri);
			intent.SetData(uri);
			if (intent.ResolveActivity(context.PackageManager) != null)
			{
				try
				{
					StringClickableSpan sPanelClickableSpan = new StringClickableSpan();
					sPanelClickableSpan.Click += (View obj) => {
						context.StartActivity(intent);
					};

					int clickableStart = 0;
					// The span covers the whole address string, from 0 to its length.
					int clickableLength = address.Length;
					ss.SetSpan(sPanelClickableSpan, clickableStart, clickableStart + clickableLength, SpanTypes.ExclusiveExclusive);

				}
				catch(Exception e)
				{
					
				}
			}

			addressTextView.TextFormatted = ss;
			addressTextView.MovementMethod = LinkMovementMethod.Instance;
		}

		/// <summary>
		/// Being async void and started from the constructor, this leaves the card showing the
		/// spinner until it either reveals the content or shows the error.
		/// </summary>
		private async void SetUpChangePCP()
		{
			// A non-empty cached hours text, such as one saved by CnSDashboardPCPNotSelected,
			// skips the request entirely.
			if (String.IsNullOrEmpty (DataHolder.DataHolder.Instance.ChangeMyPcpHoursText)) {
				var serviceResponse = await _contactUsService.GetContactUsConfiguration(Model.Configuration.Configuration.SharedConfiguration.GetConfigurationMode(), System.Threading.CancellationToken.None);

				try
				{
					if (serviceResponse != null && serviceResponse.Status == ServiceResponseStatus.Ok)
					{
						var objs = new ContactUsConfigurationBase();
						objs.ContactUsObjects = serviceResponse.Data;
						DataHolder.DataHolder.Instance.ContactUsConfigurationList = objs.ContactUsObjects;
						// Unlike the not-selected card, an empty list here is treated as an error.
						if (serviceResponse.Data != null && serviceResponse.Data.Count != 0) {
							string timeString = Utilities.ContactUsUtilities.GetAvailableHoursString(objs.GetContactUsConfigurationFromList("EasyConnect"));
							DataHolder.DataHolder.Instance.ChangeMyPcpHoursText = timeString;
							DisplayPCPInformation (timeString);
						} else {
							//some times through out the day,ShowError() throws ObjectReferenceNotSetException since ShowError() falls out of the UI Threads Context
							ShowError();
						}
					}
					else
					{
						//some times through out the day,ShowError() throws ObjectReferenceNotSetException since ShowError() falls out of the UI Threads Context
						ShowError();
					}
				}
				catch (Exception e)
				{
					//some times through out the day,ShowError() throws ObjectReferenceNotSetException since ShowError() falls out of the UI Threads Context
					ShowError();
				}
			} else {
				DisplayPCPInformation (DataHolder.DataHolder.Instance.ChangeMyPcpHoursText);
			}
		}

		/// <summary>
		/// The analytics state is tracked every time the content is revealed, whether the hours
		/// came from the cache or from a fresh request.
		/// </summary>
		private void DisplayPCPInformation(string timeString)
		{
			Analytics.TrackState("dordedex:health4me:mypcp:call member services", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:mypcp:call member services"));
			string changeLinkString = Localization.SharedLocalization.GetString("CandS_Pcp_Change");
			SpannableString ss = new SpannableString(changeLinkString);
			// Underlines the whole label, from 0 to its length; the final 0 passes no span flags.
			ss.SetSpan(new Android.Text.Style.UnderlineSpan(), 0, changeLinkString.Length, 0);
			changePCP.TextFormatted = ss;
			changePCP.Clickable = true;
			changePCP.Click += (a, b) => {

				// Adobe Analytics: Change PCP
				Analytics.TrackAction("change pcp click", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:my care:change pcp", "dordedex:health4me:change my pcp", "dashboard"));

				var intent = new Intent(context, typeof(ChangePCPActivity));
				context.StartActivity(intent);
			};

			// Revealing the content last means the change link is already wired before it can be
			// tapped.
			pcpContainer.Visibility = ViewStates.Visible;
			progress_indicator_container.Visibility = ViewStates.Gone;
			pcp_indicator_error.Visibility = ViewStates.Gone;

		}

		private void ShowError()
		{
			pcpContainer.Visibility = ViewStates.Gone;
			progress_indicator_container.Visibility = ViewStates.Gone;
			pcp_indicator_error.Visibility = ViewStates.Visible;
		}

		/// <summary>
		/// Example: Address1 123 MAIN ST, an empty Address2, City SPRINGFIELD, State IL and Zipcode
		/// 62701 give 123 Main St, a newline, then Springfield, IL 62701; State and Zipcode are
		/// kept as stored, and an empty part drops its separator.
		/// </summary>
		private string GetAddressForAutolink(Address address)
		{
            var builder = "";

			builder = builder 
				+ (!String.IsNullOrEmpty(address.Address1) ? textInfo.ToTitleCase(address.Address1.ToLower()) + System.Environment.NewLine : String.Empty)
                + (!String.IsNullOrEmpty(address.Address2) ? textInfo.ToTitleCase(address.Address2.ToLower()) + System.Environment.NewLine : String.Empty)
                + (!String.IsNullOrEmpty(address.City) ? textInfo.ToTitleCase(address.City.ToLower()) : String.Empty)
                + (!String.IsNullOrEmpty(address.State) ? ", " + address.State : String.Empty)
                + (!String.IsNullOrEmpty(address.Zipcode) ? " " + address.Zipcode : String.Empty);

			return builder;
		}

		public string GetTitle()
		{
			return Localization.SharedLocalization.GetString("Dashboard_PCP");
		}



	}

}
