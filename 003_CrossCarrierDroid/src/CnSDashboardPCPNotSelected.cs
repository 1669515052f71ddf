/*
 * Dashboard card shown when no primary care provider is chosen. The constructor builds the card in
 * a loading state and wires the call button to dial phoneNumber. UpdatePCPNotSelected then fetches
 * the contact-us configuration and caches the list and the hours text in DataHolder. It switches
 * the card to one of three states: a call prompt with the formatted phone number, a prompt that
 * sends the user to the app's last tab, or an error. CnSDashboardPCPSelected reads that cached
 * hours text and skips its own request when it is set.
 */
using System;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Method;
using Android.Views.InputMethods;
using Android.Provider;
using Android.Support.V4.App;
using Android.Support.V7.App;
using CrossCarrier.DataHolder;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Model.Configuration;
using Com.Adobe.Mobile;

namespace CrossCarrier.Droid
{
	public class CnSDashboardPCPNotSelected : RelativeLayout
	{
		Context context;
		View parentView;
		FontButton callMemberServices;
		FontTextView pcpTV;
		/// <summary>
		/// Holds the raw EasyConnect number and then its formatted form; CallMemberServices_Click
		/// dials whatever it holds at click time.
		/// </summary>
		string phoneNumber;
		IContactUsService _contactUsService;

		LinearLayout progress_indicator_container;
		LinearLayout pcpContainer;
		TextView pcp_indicator_error;
		TextView pcp_title;
		TextView hoursOfOperationTextView;
		/// <summary>
		/// Expects a context that is a MainActivity, since ContactMemberServices_Click casts it.
		/// </summary>
		public CnSDashboardPCPNotSelected(Context context) : base(context)
        {
            this.context = context;

            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
			parentView = inflater.Inflate(Resource.Layout.CnSDashboardPCPNotSelected, null);

			pcp_title = (TextView)parentView.FindViewById(Resource.Id.TextViewPCPLabel);
            pcp_title.Text = Localization.SharedLocalization.GetString("Dashboard_PCP");
			pcp_title.ContentDescription = pcp_title.Text + " " + Localization.SharedLocalization.GetString("Common_Heading");

			pcpTV = parentView.FindViewById<FontTextView>(Resource.Id.TextViewPrimaryCareProvider);
			callMemberServices = parentView.FindViewById<FontButton>(Resource.Id.ButtonCallMemberServices);
			callMemberServices.Text = Localization.SharedLocalization.GetString("Dashboard_CallMemberServices");
            callMemberServices.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
            callMemberServices.SetTextColor(BrandManager.GetPrimaryColor());

			progress_indicator_container = (LinearLayout)parentView.FindViewById(Resource.Id.progress_indicator_container);
			pcpContainer = (LinearLayout)parentView.FindViewById(Resource.Id.pcpContainer);
			pcp_indicator_error = (TextView)parentView.FindViewById(Resource.Id.pcp_indicator_error);

			hoursOfOperationTextView = (TextView)parentView.FindViewById(Resource.Id.HoursOfOperation);

			// The card starts as a spinner with the button disabled until UpdatePCPNotSelected
			// reports a result.
			ShowLoading();
			SetPCPNotSelected();
			SetFontColors();

			pcp_indicator_error.Text = Localization.SharedLocalization.GetString("Common_GeneralError");
			AddView(parentView);
		}

		void SetFontColors ()
		{
			pcpTV.SetTextColor(BrandManager.GetFontColor());
			pcp_indicator_error.SetTextColor(BrandManager.GetFontColor());
			hoursOfOperationTextView.SetTextColor(BrandManager.GetFontColor());
		}

		private void ShowError()
		{
			pcpContainer.Visibility = ViewStates.Gone;
			progress_indicator_container.Visibility = ViewStates.Gone;
			pcp_indicator_error.Visibility = ViewStates.Visible;
			callMemberServices.Enabled = false;
		}

		private void ShowNoPCPInfo()
		{
			pcpContainer.Visibility = ViewStates.Visible;
			progress_indicator_container.Visibility = ViewStates.Gone;
			pcp_indicator_error.Visibility = ViewStates.Gone;
			callMemberServices.Enabled = true;
		}

		void ShowLoading()
		{
			pcpContainer.Visibility = ViewStates.Gone;
			progress_indicator_container.Visibility = ViewStates.Visible;
			pcp_indicator_error.Visibility = ViewStates.Gone;
			callMemberServices.Enabled = false;
		}

		/// <summary>
		/// Being async void, this cannot be awaited by callers, and the card stays in its loading
		/// state until the request finishes; the token is handed to the request so the caller can
		/// cancel it.
		/// </summary>
		public async void UpdatePCPNotSelected(System.Threading.CancellationToken cToken)
        {
			_contactUsService = App.Resolve<IContactUsService>();
			callMemberServices.Enabled = false;
			var serviceResponse = await _contactUsService.GetContactUsConfiguration(Model.Configuration.Configuration.SharedConfiguration.GetConfigurationMode(), cToken);
			try
            {
				// A null response or any non-Ok status goes to the error state at the end.
				if (serviceResponse != null && serviceResponse.Status == ServiceResponseStatus.Ok)
                {
                    var objs = new ContactUsConfigurationBase();
                    objs.ContactUsObjects = serviceResponse.Data;
                    // The list is cached in DataHolder before any branch runs, even when it is
                    // empty.
                    DataHolder.DataHolder.Instance.ContactUsConfigurationList = objs.ContactUsObjects;

                    // With no entries at all, the error text is shown with whatever hours string
                    // can be built, and the button is hidden.
                    if (serviceResponse.Data == null || serviceResponse.Data.Count == 0)
                    {
                        callMemberServices.Enabled = false;
						var hoursString = Utilities.ContactUsUtilities.GetAvailableHoursString(objs.GetContactUsConfigurationFromList("EasyConnect"));
						DataHolder.DataHolder.Instance.ChangeMyPcpHoursText = hoursString;
						pcpTV.Text = Localization.SharedLocalization.GetString("CandS_Pcp_Error");
						hoursOfOperationTextView.Text = hoursString;
						ShowNoPCPInfo();
						callMemberServices.Visibility = ViewStates.Gone; // visility needs to be set slightly later than showing the UI elements to show the progress spinner without flashing
                    }
                    else
                    {
						// The assignment stores the EasyConnect number in the field as part of the
						// test; a missing entry or number takes the else branch and leaves
						// phoneNumber null or empty.
						if (!string.IsNullOrEmpty(phoneNumber = objs.GetContactUsConfigurationFromList("EasyConnect")?.PhoneNumber))
						{
							phoneNumber = Utilities.Format.PhoneNumber.FormatUSPhoneNumber(phoneNumber);
							callMemberServices.Enabled = true;

                            string timeString = Utilities.ContactUsUtilities.GetAvailableHoursString(objs.GetContactUsConfigurationFromList("EasyConnect"));
                            DataHolder.DataHolder.Instance.ChangeMyPcpHoursText = timeString;
							// With a formatted number N, the text reads the localized
							// instructions, a space, N, then " / TTY:711".
							pcpTV.Text = Localization.SharedLocalization.GetString("CandS_Pcp_Instructions") + " " + phoneNumber + " / TTY:711";
							hoursOfOperationTextView.Text = timeString;
							ShowNoPCPInfo();
							callMemberServices.Visibility = ViewStates.Visible; // visility needs to be set slightly later than showing the UI elements to show the progress spinner without flashing
						}
						else
						{
							var hoursString = Utilities.ContactUsUtilities.GetAvailableHoursString(objs.GetContactUsConfigurationFromList("EasyConnect"));
										DataHolder.DataHolder.Instance.ChangeMyPcpHoursText = hoursString;
                            // Only the displayed text falls back to the default hours; DataHolder
                            // keeps the empty value assigned just above.
                            if (string.IsNullOrEmpty(hoursString))
							{
								hoursString = Localization.SharedLocalization.GetString("CandS_Pcp_DefaultHours");
							}
							pcpTV.Text = Localization.SharedLocalization.GetString("CandS_Pcp_Error");
							hoursOfOperationTextView.Text = hoursString;
							ShowNoPCPInfo();
							callMemberServices.Visibility = ViewStates.Visible; // visility needs to be set slightly later than showing the UI elements to show the progress spinner without flashing
							callMemberServices.Text = Localization.SharedLocalization.GetString("Dashboard_PCP_ContactMemberServices");
							// Removes the dial handler so a tap no longer opens the dialer with an
							// empty number, and adds a handler that switches to the last tab
							// instead.
							callMemberServices.Click -= CallMemberServices_Click;
							callMemberServices.Click += (sender, e) =>
							{
								ContactMemberServices_Click(callMemberServices);
							};

							try 
							{
								SpannableString spannableString = new SpannableString(pcpTV.Text);
								StringClickableSpan sPanelClickableSpan = new StringClickableSpan();
								sPanelClickableSpan.Click += (View v) => 
								{
									ContactMemberServices_Click(v);
								};

								// Finds the localized contact phrase inside the error text; if the
								// phrase is absent, IndexOf gives -1, SetSpan rejects the range,
								// and the catch leaves the text without a link.
								int clickableStart = spannableString.ToString().IndexOf(Localization.SharedLocalization.GetString("Dashboard_PCP_ContactMemberServices"), StringComparison.Ordinal);
								int clickableLength = Localization.SharedLocalization.GetString("Dashboard_PCP_ContactMemberServices").Length;
								spannableString.SetSpan(sPanelClickableSpan, clickableStart, clickableStart + clickableLength, SpanTypes.ExclusiveExclusive);
								pcpTV.TextFormatted = spannableString;
								// LinkMovementMethod lets taps reach the clickable span.
								pcpTV.MovementMethod = new LinkMovementMethod();
							}
							catch(Exception e)
							{
								
							}

						}
					}
				}
				else
				{
					callMemberServices.Enabled = false;
					ShowError();
				}
			}
			catch (Exception e)
			{
				//some times through out the day,ShowError() throws ObjectReferenceNotSetException since ShowError() falls out of the UI Threads Context
				ShowError();
			}
        }

		/// <summary>
		/// Opens the last tab of the host MainActivity; with five tabs, GetNumberOfTabs() - 1
		/// selects index 4.
		/// </summary>
		public void ContactMemberServices_Click(View view)
		{
			var mainActivity = (MainActivity)context;
			mainActivity.SetSelectedTab(mainActivity.GetNumberOfTabs() - 1);
		}

		/// <summary>
		/// Called from the constructor, so the dial handler is attached once per card; AutoLinkMask
		/// also makes phone numbers in pcpTV's text tappable.
		/// </summary>
		public void SetPCPNotSelected()
		{
			pcpTV.SetMinLines(2);
			pcpTV.AutoLinkMask = Android.Text.Util.MatchOptions.PhoneNumbers;
			callMemberServices.Click += CallMemberServices_Click;
		}

		void CallMemberServices_Click(object sender, EventArgs e) {
			// ActionDial opens the dialer with the number filled in but does not place the call.
			var intent = new Intent(Intent.ActionDial);
			intent.SetData(Android.Net.Uri.Parse("tel:" + phoneNumber));
			context.StartActivity(intent);
		}

		public string GetTitle()
		{
			return Localization.SharedLocalization.GetString("Dashboard_PCP");
		}
	}
}
