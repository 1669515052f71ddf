/*
 * Shows a screen where the user enters a phone number and picks a call-back time, then asks the
 * change-my-PCP service to notify member services. The activity only hosts ChangePCPFragment,
 * records an analytics state on each resume, and closes on back or on the toolbar home button. The
 * fragment reads the hours text in OnCreate and builds its views in OnCreateView. It formats the
 * number as it is typed by comparing against the text captured before each edit, and it keeps the
 * latest spinner choice. On the button or an editor action, it validates the number and then calls
 * the service behind a blocking progress dialog.
 */
using Android.App;
using Android.Content.PM;
using Android.Support.V7.Widget;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Services;
using static CrossCarrier.Utilities.Format;
using Com.Adobe.Mobile;
using System.Collections.Generic;
using Android.Support.V4.View;
using Android.Support.V7.App;
using CrossCarrier.Localizations;
using System;
using System.Threading;
using Android.Support.V4.App;
using Android.Graphics;
using Android.Text.Style;
using Android.Text;
using Java.Lang;
using CrossCarrier.DataHolder;

namespace CrossCarrier.Droid
{
    [Activity(Label = "ChangePCPActivity", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ChangePCPActivity : BaseActivityActionBarActivity
    {
        /// <summary>
        /// The fragment goes into the fragmentTransaction container through the support fragment
        /// manager, which matches ChangePCPFragment being a support-library fragment.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ChangePCPFragment mChangePCPFragment = new ChangePCPFragment();
            SupportFragmentManager.BeginTransaction().Add(Resource.Id.fragmentTransaction, mChangePCPFragment).Commit();
        }

        /// <summary>
        /// Both branches call Finish, so pressing back leaves the screen whatever the back stack
        /// count is.
        /// </summary>
        public override void OnBackPressed()
        {
            if (FragmentManager.BackStackEntryCount == 1)
            {
                Finish();
            }
            else
            {
                Finish();
            }
        }
        protected override void OnResume()
        {
            base.OnResume();
            // This runs on every resume, so coming back to this screen from another activity or
            // app is recorded again as a view of the screen.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:change my pcp", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:change my pcp"));
        }
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            // The toolbar home (up) button is routed through OnBackPressed, so it closes the
            // activity the same way back does.
            if (item.ItemId == Android.Resource.Id.Home)
            {
                OnBackPressed();
                return base.OnOptionsItemSelected(item);
            }
            return base.OnOptionsItemSelected(item);
        }
    }

    public partial class ChangePCPFragment : Android.Support.V4.App.Fragment
    {
        TextView pcpHeader, pcpBodyText1, pcpBodyText2, pcpBodyText3;
        Button callBackBtn;
        EditText phoneNumberEditText;
        Android.Widget.Spinner pcpSpinner;
        View view;
        /// <summary>
        /// Holds the field's text as captured in BeforeTextChanged. AfterTextChanged compares its
        /// length with the new text to tell typing apart from deleting.
        /// </summary>
        string beforeText;
        /// <summary>
        /// Holds the hours text from DataHolder, or the localized default when that is null or
        /// empty; it is shown in bold inside the third body text.
        /// </summary>
        string TimeString { get; set; }
        string callTimeText;
        IChangeMyPCP changeMyPcpService;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The hours text comes from shared DataHolder state. A null or empty value falls back
            // to the localized default, so the format in setupUI has text to insert.
            TimeString = DataHolder.DataHolder.Instance.ChangeMyPcpHoursText;
            if (string.IsNullOrEmpty(TimeString))
            {
                TimeString = Localization.SharedLocalization.GetString("CandS_Pcp_DefaultHours");
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflate the layout for this fragment
            view = inflater.Inflate(Resource.Layout.ChangePCPFragment, container, false);
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("CandS_Pcp_Change"));
            }
            // setupUI runs after view is assigned because every lookup inside it goes through
            // view. The service is resolved before the view is returned, so it is in place before
            // any click can reach ValidateAndCallPhoneNumber.
            this.setupUI();
            changeMyPcpService = App.Resolve<IChangeMyPCP>();
            return view;
        }

        void setupUI()
        {
            pcpHeader = view.FindViewById<TextView>(Resource.Id.pcpHeader);
            pcpBodyText1 = view.FindViewById<TextView>(Resource.Id.pcpBodyText1);
            pcpBodyText2 = view.FindViewById<TextView>(Resource.Id.pcpBodyText2);
            pcpBodyText3 = view.FindViewById<TextView>(Resource.Id.pcpBodyText3);
            callBackBtn = view.FindViewById<Button>(Resource.Id.callBackBtn);
            phoneNumberEditText = view.FindViewById<EditText>(Resource.Id.phoneNumberEditText);
            pcpHeader.Text = Localization.SharedLocalization.GetString("CandS_Pcp_Header");
            pcpHeader.SetTypeface(null, TypefaceStyle.Bold);
            pcpBodyText1.Text = Localization.SharedLocalization.GetString("CandS_Pcp_Body1");
            pcpBodyText2.Text = Localization.SharedLocalization.GetString("CandS_Pcp_Body2");
            // The hours text is inserted into the localized Body3 template and then located again,
            // so that only that part of the sentence is bolded.
            var hoursString = string.Format(Localization.SharedLocalization.GetString("CandS_Pcp_Body3"), TimeString);
            SpannableStringBuilder modifiedHoursSting = new SpannableStringBuilder(hoursString);
            try
            {
                // If the hours text cannot be found, IndexOf returns -1 and SetSpan throws. The
                // catch lets the sentence show without bold instead of failing view creation.
                var spanStartindex = hoursString.IndexOf(TimeString, StringComparison.Ordinal);
                var spanEndIndex = spanStartindex + TimeString.Length;
                modifiedHoursSting.SetSpan(new StyleSpan(TypefaceStyle.Bold), spanStartindex, spanEndIndex, SpanTypes.InclusiveInclusive);
            }
            catch (System.Exception)
            {
            }
            pcpBodyText3.TextFormatted = modifiedHoursSting;
            BrandManager.SetStandardPositiveButtonDrawable(callBackBtn, Activity);
            // Tints the field's background drawable with a fixed color using SrcIn, which keeps
            // the drawable's shape and replaces its color.
            phoneNumberEditText.Background.SetColorFilter(Color.ParseColor("#AF5612"), PorterDuff.Mode.SrcIn);
            this.phoneNumberEditText.BeforeTextChanged += PhoneNumberEditText_BeforeTextChanged;
            this.phoneNumberEditText.AfterTextChanged += this.PhoneNumberEditText_AfterTextChanged;
            this.phoneNumberEditText.EditorAction += this.PhoneNumberEditText_EditorAction;
            callBackBtn.Click += CallBackBtn_Click;
            this.setupSpinner();
        }

        /// <summary>
        /// Fills the spinner from the time_array resource, and both the closed item and the
        /// dropdown rows use SpinnerItemLayout. The ItemSelected handler keeps callTimeText
        /// current.
        /// </summary>
        private void setupSpinner()
        {
            // Assign local from resource
            pcpSpinner = view.FindViewById<Android.Widget.Spinner>(Resource.Id.spinner);
            // Set event for Click to perform for items selection
            pcpSpinner.ItemSelected += this.spinner_ItemSelected;
            // Create an adapter for the Spinner using string array
            var adapter = ArrayAdapter.CreateFromResource(Activity, Resource.Array.time_array, Resource.Layout.SpinnerItemLayout);
            // Set layout to use when the list of choices appear
            adapter.SetDropDownViewResource(Resource.Layout.SpinnerItemLayout);
            // set the adapter
            pcpSpinner.Adapter = adapter;
        }

        /// <summary>
        /// Any editor action, such as the keyboard's done key, triggers the same validation and
        /// service call as the button.
        /// </summary>
        private void PhoneNumberEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            this.ValidateAndCallPhoneNumber();
        }

        private void PhoneNumberEditText_AfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            // When typing, the separator " - " is appended once the text reaches 3 or 9
            // characters: "555" becomes "555 - " (6 characters) and "555 - 123" becomes "555 - 123
            // - " (12 characters). Lengths 4 and 10 insert the separator into text that lacks it,
            // so "5551" becomes "555 - 1". Setting Text raises the text events again, but the new
            // lengths (6, 7, 12, 13) match no case, so the nested call changes nothing.
            if (beforeText.Length < phoneNumberEditText.Text.Length)
            {
                //backspace, i.e. delete is not handled in this condition
                if (phoneNumberEditText.Text.Length == 3 || phoneNumberEditText.Text.Length == 9)
                {
                    //add dash after 3rd and 6th digits
                    phoneNumberEditText.Text = phoneNumberEditText.Text + " - ";
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 4)
                {
                    string text = phoneNumberEditText.Text.Insert(3, " - ");
                    phoneNumberEditText.Text = text;
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
                else if (phoneNumberEditText.Text.Length == 10)
                {
                    string text = phoneNumberEditText.Text.Insert(9, " - ");
                    phoneNumberEditText.Text = text;
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
            }
            else if (beforeText.Length > phoneNumberEditText.Text.Length)
            {
                // Deleting down to 5 or 11 characters removes the last three characters: "555 -"
                // becomes "55" and "555 - 123 -" becomes "555 - 12".
                if (phoneNumberEditText.Text.Length == 5 || phoneNumberEditText.Text.Length == 11)
                {
                    phoneNumberEditText.Text = phoneNumberEditText.Text.Remove(phoneNumberEditText.Text.Length - 3);
                    phoneNumberEditText.SetSelection(phoneNumberEditText.Text.Length);
                }
            }
        }

        private void PhoneNumberEditText_BeforeTextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            beforeText = ((EditText)sender).Text;
        }

        private void CallBackBtn_Click(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("schedule a callback click", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:change my pcp:schedule a callback", "dordedex:health4me:change my pcp", null));
			this.ValidateAndCallPhoneNumber();
		}

		private void spinner_ItemSelected(object sender, Android.Widget.AdapterView.ItemSelectedEventArgs e)
		{
			var spinner = (Android.Widget.Spinner)sender;
			// Keeps the last chosen time as text for the service call; a null item is stored as an
			// empty string.
			callTimeText = spinner.GetItemAtPosition(e.Position)?.ToString() ?? "";
		}

		private void ValidateAndCallPhoneNumber()
		{
			// An invalid number only sets the field's error indicator and makes no request.
			if (!PhoneNumber.IsValid(phoneNumberEditText.Text, false))
			{
                phoneNumberEditText.Error = "Invalid Phone Number";
            }
			else
			{
                IntiateCallService();
			}
		}

		async void IntiateCallService()
		{
			CancellationTokenSource cts = new CancellationTokenSource();
			// The progress dialog is indeterminate and cannot be cancelled, so the user waits
			// until the service call returns.
			ProgressDialog connectProgressDialog = ProgressDialog.Show(Activity, null, "Please Wait..", true, false);
			// Sends the field's formatted text, separators included, as the phone number, together
			// with the chosen time text.
			ServiceResponse<ChangeMyPcp> apiServiceResponse = await changeMyPcpService.NotifyMemberServices(cts.Token, phoneNumberEditText.Text, this.callTimeText);
			connectProgressDialog.Dismiss();
			// Only a non-null response with Ok status leads to AlertDialog. A null response or any
			// other status shows a failure toast instead.
			if (apiServiceResponse != null && apiServiceResponse.Status == ServiceResponseStatus.Ok)
			{
				this.AlertDialog();
			}
			else
			{
				Toast.MakeText(Activity, "Service Failure, Please Try Again", ToastLength.Long).Show();
			}
		}
    }
}
