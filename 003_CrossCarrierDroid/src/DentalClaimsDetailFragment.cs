/*
 * Shows the details of one claim that arrives as JSON in the host activity's intent, and lets the
 * user flag it, add a note and mark it paid through a ManagedClaim object. OnStart drives the
 * flow: it deserializes the claim, refreshes it from the reimbursement service when it is a dental
 * claim, fills the views, and subscribes the managed-claim handler. That handler is the only code
 * that reveals the action icons and restyles the flag, note and paid buttons from
 * managedClaimResponse. A shared loading dialog brackets service calls through uiNonAccessible and
 * uiAccessible. An explanation-of-benefits PDF can be downloaded, written to a temp file, opened
 * in an external viewer through a FileProvider, and deleted in OnDestroy.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

using XamSvg;

using Android.Graphics;

using System;
using System.Linq;
using Java.IO;

using Newtonsoft.Json;

using Com.Adobe.Mobile;

using CrossCarrier.Services;
using CrossCarrier.Model;
using System.Threading;
using CrossCarrier.Localizations;
using System.Threading.Tasks;
using Android.Support.V4.Content;
using CrossCarrier.Utilities;
using Format = CrossCarrier.Utilities.Format;

namespace CrossCarrier.Droid
{
	/// <summary>
	/// Hosted by an activity whose intent carries the extras memberName and clickedClaim; views are
	/// bound in OnCreateView before OnStart reads them.
	/// </summary>
	public class DentalClaimsDetailFragment : Fragment
	{

        /// <summary>
        /// True until the first OnPause, so only the first OnStart deserializes and refetches the
        /// claim. Later starts, such as returning from the note screen or the PDF viewer, only
        /// re-run ShowEOBLink.
        /// </summary>
        bool reloadData = true;

        /// <summary>
        /// Handler for ManagedClaim.NewManagedClaimReceived, rebuilt by checkManagedClaim around
        /// the claim it was given; kept in a field so the same instance can be removed and
        /// re-added.
        /// </summary>
        ManagedClaimEvent myDelegate;

        /// <summary>
        /// Created in checkManagedClaim, and only when the claim carries manageClaim entries; it
        /// stays null otherwise.
        /// </summary>
        ManagedClaim managedClaim { get; set; }
        /// <summary>
        /// Used only to download the EOB document; the reimbursement service below fetches the
        /// dental claim details.
        /// </summary>
        IClaimService claimService = new GtwyClaimService();
        IClaimsReimbursementService claimsReimbursementService = new GtwyClaimsReimbursementService();

		/// <summary>
		/// The claim on screen: first deserialized from the intent, then replaced by the service
		/// result for dental claims when that result is non-null.
		/// </summary>
		public Claim claimDetails;
		/// <summary>
		/// Request code passed to StartActivityForResult for the note screen and matched in
		/// OnActivityResult.
		/// </summary>
		const int create_note_request = 0;
		const int payment_complete_reload = 1;

		/// <summary>
		/// On-screen format for service and processing dates: two-digit month, day and year
		/// separated by slashes. checkManagedClaim stores the service dates on the response as
		/// yyyy-MM-dd instead.
		/// </summary>
		const string DATE_FORMAT = "MM/dd/yy";

		TextView patientNameLabel;
		TextView patientNameValue;
		TextView claimTypeLabel;
		TextView claimTypeValue;
		TextView statusLabel;
		TextView statusValue;
		TextView providerNameLabel;
		TextView providerNameValue;
		TextView claimNumberLabel;
		TextView claimNumberValue;
		TextView dateOfServiceLabel;
		TextView dateOfServiceValue;
		TextView amountBilledLabel;
		TextView amountBilledValue;
		TextView allowedAmountLabel;
		TextView allowedAmountValue;
		TextView planPaidLabel;
		TextView planPaidValue;
		TextView appliedToDeductibileLabel;
		TextView appliedToDeductibleValue;
		TextView youMayOweLabel;
		TextView youMayOweValue;
		TextView respLabel;
		TextView respValue;
        TextView claimNoteValueTextView;

        TextView flagTextview;
        TextView noteTextview;
        TextView markPaidTextview;
        TextView claimNoteTitleTextView;

        TableRow youMayOweRow;
		TableRow yourRespRow;
		TableRow processDateRow;

        Button buttonFlag;
        Button buttonNote;
        Button buttonMarkPaid;
        Button buttonPaymentHelp;
        Button buttonMakePayment;
        LinearLayout threeIcons;

        LinearLayout claimNoteLayout;

        /// <summary>
        /// Shared loading dialog. uiNonAccessible replaces it, and uiAccessible, DismissAlert,
        /// DismissAlertOnly and OnDestroy dismiss whichever dialog it currently holds.
        /// </summary>
        AlertDialog loadingIndicatorDialog;
        /// <summary>
        /// Last alert created by ShowAlert, which the DismissAlert variants close.
        /// </summary>
        AlertDialog dialog;

        /// <summary>
        /// Loaded once in InitializeViews and reused as the icon inside each new state-list
        /// background whenever a button's selected state changes.
        /// </summary>
        SvgBitmapDrawable flagSvg;
        SvgBitmapDrawable noteSvg;
        SvgBitmapDrawable markPaidSvg;

        /// <summary>
        /// Local copies of the managed-claim state, assigned only in the handler from
        /// managedClaimResponse; the click handlers send the negation of these values.
        /// </summary>
        bool isNoteClicked;
        bool isFlagClicked;
        bool isMarkPaidClicked;

        /// <summary>
        /// Set before every update request so that a failed response is reported as a failed update
        /// rather than a failure to load the managed claim.
        /// </summary>
        bool updatingManagedClaim = false;

        TableRow claimEOBLinkRow;
		public TextView claimEOBlinklabel;

		/// <summary>
		/// Temp PDF written by showEOB; OnDestroy deletes it if set.
		/// </summary>
		Java.IO.File eobFilePath;

		/// <summary>
		/// Cancellation source for the current service call. ShowEOBDocument replaces the one
		/// created in OnStart, and OnDestroy cancels only the one held at that moment.
		/// </summary>
		CancellationTokenSource CTS;

		/// <summary>
		/// Patient name shown in the details, read from the intent's memberName extra.
		/// </summary>
		public string memberName { get; set; }

        /// <summary>
        /// Inflates the layout without attaching it, sets the toolbar title when the host is a
        /// BaseActivityActionBarActivity, and binds all views before OnStart uses them.
        /// </summary>
        public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var v = inflater.Inflate(Resource.Layout.fragment_dental_claims_detail, container, false);

            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_Name"));
            }

            InitializeViews(v);
            return v;
        }

		public override void OnResume()
		{
			base.OnResume();

			// Reports a page view on every resume, including returns from the note screen or the
			// PDF viewer.
			Analytics.TrackState("dordedex:health4me:claims:claim details dental", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:claims:claim details dental"));
		}

		/// <summary>
		/// Declared async void, so control returns to the framework at the first await and the
		/// views are filled only after the detail request completes. The loader shown first is
		/// closed by the response callbacks or by UpdateClaimDetailstoViews, which begins with
		/// uiAccessible.
		/// </summary>
		public override async void OnStart()
		{
            base.OnStart();

            var intent = Activity.Intent;
            if (reloadData)
            {
                uiNonAccessible(Localization.SharedLocalization.GetString("Claims_LoadingDetails"));
                memberName = intent.GetStringExtra("memberName");
                string extraString = intent.GetStringExtra("clickedClaim");
                // A non-dental claim is shown exactly as it arrived in the intent.
                claimDetails = JsonConvert.DeserializeObject<Claim>(extraString);

                // The comparison is case-insensitive, so DENTAL or Dental also triggers the
                // refresh.
                if (claimDetails.ClaimType.ToLower() == "dental")
                {
                    CTS = new CancellationTokenSource();
                    // The coverage type is fixed to dental; the token lets OnDestroy cancel the
                    // request.
                    var response = await claimsReimbursementService.GetClaimDetailsWithClaimKeyAndCoverageType(CTS.Token, claimDetails?.ClaimKey, "dental");
                    response
                        .OnSuccess(data =>
                        {
                            if (data != null)
                            {
                                claimDetails = data;
                            }
                            else
                            {
                                // A null result closes the screen, because the alert's OK runs
                                // DismissAlert, which finishes the activity. The views are still
                                // filled from the intent copy behind the alert.
                                ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsTitle"), Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsMessage"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, "", null);
                            }
                            uiAccessible();
                        })
                        .OnInvalidSession(() =>
                        {
                            // The loader is not dismissed here, but UpdateClaimDetailstoViews runs
                            // next and dismisses it.
                            MainApp.Me.HandleSessionExpired(Activity);
                        })
                        .OnError((ex) =>
                        {
                            uiAccessible();
                            // Same outcome as a null result: pressing OK finishes the activity.
                            ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsTitle"), Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsMessage"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, "", null);
                        });
                }
                // Runs after the callbacks, so when the request succeeded with data it shows the
                // refreshed claim.
                UpdateClaimDetailstoViews();
            }

            // Runs on every start, even when reloadData is false, so the EOB row follows the
            // current claim.
            ShowEOBLink();
        }

        public override void OnPause()
        {
            base.OnPause();
            // Stops the next OnStart from refetching and rebinding the claim.
            reloadData = false;

        }

        /// <summary>
        /// Fills the value views from claimDetails, then hands over to checkManagedClaim. It is
        /// declared async but contains no await, so it runs synchronously.
        /// </summary>
        public async void UpdateClaimDetailstoViews()
        {
            uiAccessible();
            claimTypeValue.Text = claimDetails.GetClaimTypeForDisplay();

            // A null provider falls back to a fixed English text.
            providerNameValue.Text = claimDetails.Provider != null ? claimDetails.Provider : "Not Available";

            patientNameValue.Text = memberName;
            claimNumberValue.Text = claimDetails.ID;
            dateOfServiceValue.Text = claimDetails.DateOfService.ToString(DATE_FORMAT);
            appliedToDeductibleValue.Text = Format.AsCurrency(claimDetails.amountAppliedToDeductible);
            amountBilledValue.Text = Format.AsCurrency(claimDetails.AmountBilled);
            planPaidValue.Text = Format.AsCurrency(claimDetails.AmountPaidByPlan);
            allowedAmountValue.Text = Format.AsCurrency(claimDetails.AllowedAmount);

            // The owed amount is hidden while the claim is pending. Once it is not pending, the
            // view shows the localized prefix plus the currency amount, or Not Available when
            // YouMayOwe has no value.
            if (claimDetails.StatusNotPending())
            {
                var response = claimDetails.YouMayOwe != null ? Format.AsCurrency(claimDetails.YouMayOwe.Value) : "Not Available";
                youMayOweValue.Text = Localization.SharedLocalization.GetString("Claims_YOUMAYOWE:") + response;
            }
            else
            {
                youMayOweValue.Visibility = ViewStates.Gone;
            }
            // The status string is lowercased and compared with four values. For example, PAYABLE
            // or P both count as processed and produce Processed followed by the processing date
            // in DATE_FORMAT; any other status shows In Process.
            if (claimDetails.GetClaimStatusAsString().ToLower() == "Paid".ToLower()
            || claimDetails.GetClaimStatusAsString().ToLower() == "Payable".ToLower()
            || claimDetails.GetClaimStatusAsString().ToLower() == "P".ToLower()
            || claimDetails.GetClaimStatusAsString().ToLower() == "Processed".ToLower())
            {
                statusValue.Text = "Processed " + claimDetails.ProcessedDate.ToString(DATE_FORMAT);
            }
            else
            {
                statusValue.Text = "In Process";
            }
            // Runs after the values are filled; it reads claimDetails and wires the action
            // buttons.
            checkManagedClaim(claimDetails);
        }

        /// <summary>
        /// Alternative fill routine that uses the localized Not Available for the owed amount.
        /// Processed claims return right after the status text, so the medical branch below applies
        /// only to claims still in process.
        /// </summary>
        private void UpdateClaimUiFields()
		{
			claimTypeValue.Text = claimDetails.GetClaimTypeForDisplay();
            providerNameValue.Text = claimDetails.Provider != null ? claimDetails.Provider : "Not Available";
            
            patientNameValue.Text = memberName;
			claimNumberValue.Text = claimDetails.ID;
			dateOfServiceValue.Text = claimDetails.DateOfService.ToString(DATE_FORMAT);
			appliedToDeductibleValue.Text = Format.AsCurrency(claimDetails.amountAppliedToDeductible);
			amountBilledValue.Text = Format.AsCurrency(claimDetails.AmountBilled);
			planPaidValue.Text = Format.AsCurrency(claimDetails.AmountPaidByPlan);
			allowedAmountValue.Text = Format.AsCurrency(claimDetails.AllowedAmount);

			if (claimDetails.StatusNotPending())
			{
				var response = claimDetails.YouMayOwe != null ? Format.AsCurrency(claimDetails.YouMayOwe.Value) : Localization.SharedLocalization.GetString("Common_NotAvailable");
                youMayOweValue.Text = Localization.SharedLocalization.GetString("Claims_YOUMAYOWE:") + response;
			}
			else
			{
				youMayOweValue.Visibility = ViewStates.Gone;
			}

            if (claimDetails.GetClaimStatusAsString().ToLower() == "Paid".ToLower()
            || claimDetails.GetClaimStatusAsString().ToLower() == "Payable".ToLower()
            || claimDetails.GetClaimStatusAsString().ToLower() == "P".ToLower()
            || claimDetails.GetClaimStatusAsString().ToLower() == "Processed".ToLower())
            {
                statusValue.Text = "Processed " + claimDetails.ProcessedDate.ToString(DATE_FORMAT);
                return;
            }
            else
            {
                statusValue.Text = "In Process";
            }

            // In-process medical claims show In Process, replace the deductible, plan-paid and
            // allowed amounts with Not Available, and force the owed value visible. Other
            // in-process claims hide the owed value and the processed-date row.
            if (claimDetails.IsMedicalClaim())
            {
                youMayOweValue.Visibility = ViewStates.Visible;
                statusValue.Text = "In Process";
				appliedToDeductibleValue.Text = "Not Available";
                planPaidValue.Text = "Not Available";
                allowedAmountValue.Text = "Not Available";
                youMayOweValue.Text = Localization.SharedLocalization.GetString("Claims_YOUMAYOWE:") + " Not Available";
			}
			else
			{
                youMayOweValue.Visibility = ViewStates.Gone;
                processDateRow.Visibility = ViewStates.Gone;
			}
		}

        /// <summary>
        /// Builds the NewManagedClaimReceived handler for this claim, subscribes it when the claim
        /// is managed, and wires the three action buttons. Button state on screen comes only from
        /// what the handler reads out of managedClaimResponse.
        /// </summary>
        void checkManagedClaim(Claim claim)
        {
            // The handler closes over claim. It first dismisses the loader, then stamps the draft
            // number onto the response before checking for success.
            myDelegate = delegate 
            {
                uiAccessible();
                // The draft number comes from the first payment's check when one exists. With no
                // payments or no draft number, it is the localized In Process text.
                if (claim?.medicalClaimDetail?.claimPayments?.Count > 0)
                {
                    if (claim?.medicalClaimDetail?.claimPayments[0].checkPayment?.draftNumber != null)
                    {
                        managedClaim.managedClaimResponse.DraftNumber = claim.medicalClaimDetail.claimPayments[0].checkPayment.draftNumber;
                    }
                    else
                    {
                        managedClaim.managedClaimResponse.DraftNumber = Localization.SharedLocalization.GetString("Claims_InProcess");
                    }
                }
                else
                {
                    managedClaim.managedClaimResponse.DraftNumber = Localization.SharedLocalization.GetString("Claims_InProcess");
                }
                // UI work is posted with RunOnUiThread, so the handler does not depend on which
                // thread raises the event.
                if (managedClaim != null && managedClaim.ManagedClaimServiceResponseStatus == ServiceResponseStatus.Success)
                {
                    Activity.RunOnUiThread(()=> 
                    {
                        threeIcons.Visibility = ViewStates.Visible;
                        managedClaim.managedClaimResponse.ClaimNumber = claim.ID;
                        // Service dates are stored as yyyy-MM-dd, unlike the DATE_FORMAT used on
                        // screen.
                        managedClaim.managedClaimResponse.FstSrvcDt = claim.DateOfService.ToString("yyyy-MM-dd");
                        managedClaim.managedClaimResponse.LstSrvcDt = claim.LastDateOfService.ToString("yyyy-MM-dd");
                        managedClaim.managedClaimResponse.ProvNm = claim.Provider;
                        isMarkPaidClicked = managedClaim.managedClaimResponse.MarkPaid;
                        setupMarkPaidButton(isMarkPaidClicked);
                        // A note counts as present only when it is non-null and non-empty.
                        isNoteClicked = !String.IsNullOrEmpty(managedClaim.managedClaimResponse.ClaimNote) && managedClaim.managedClaimResponse.ClaimNote.Length > 0;
                        setNoteLayout(isNoteClicked, managedClaim);
                        isFlagClicked = managedClaim.managedClaimResponse.FollowUp;
                        setupFlagButton(isFlagClicked);
                    }
                       );
                }
                else
                {
                    Activity.RunOnUiThread(()=> 
                    {
                        // updatingManagedClaim tells a failed flag, paid or note update apart from
                        // a failed initial load, and so chooses the message.
                        if (updatingManagedClaim)
                        {
                            ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_ServiceNotAvailable"), Localization.SharedLocalization.GetString("Claims_ServiceUnableUpdated"));
                        }

                        else
                        {
                            ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_ServiceNotAvailable"), Localization.SharedLocalization.GetString("Claims_ServiceUnableManaged"));
                        }
                    }
                       ); 
                }
            };
            // Only claims whose medicalClaimDetail lists manageClaim entries get a ManagedClaim. A
            // null medicalClaimDetail makes the comparison false. The loader shown here stays up
            // until the handler runs.
            if (claim.medicalClaimDetail?.manageClaim.Count > 0) //check for this claim is manged or not
            {
                uiNonAccessible(Localization.SharedLocalization.GetString("Claims_FetchingManagedClaim"));

                try
                {
                    // The ManagedClaim is created once per fragment instance and reused
                    // afterwards. Its constructor gets the claim ID and the same draft-number
                    // fallback the handler uses.
                    if (managedClaim == null)
                    {
                        if (claim.medicalClaimDetail.claimPayments?.Count > 0 && claim.medicalClaimDetail.claimPayments[0].checkPayment?.draftNumber != null)
                        {
                            managedClaim = new ManagedClaim(claim.ID, claim.medicalClaimDetail.claimPayments[0].checkPayment.draftNumber);
                        }
                        else
                        {
                            managedClaim = new ManagedClaim(claim.ID, Localization.SharedLocalization.GetString("Claims_InProcess"));

                        } 
                    }
                    // Removing before adding keeps this delegate instance from being subscribed
                    // twice.
                    managedClaim.NewManagedClaimReceived -= myDelegate;
                    managedClaim.NewManagedClaimReceived += myDelegate;
                }
                catch (Exception)
                {

                }
            }
            // Taps start the async handlers without awaiting them.
            buttonFlag.Click += (sender, e) => 
            {
                flag_Click();
            };

            buttonNote.Click += (sender, e) => 
            {
                note_Click();
            };

            buttonMarkPaid.Click += (sender, e) => 
            {
                markPaid_Click();
            };
        }

        /// <summary>
        /// Sends the negation of the current flag state. isFlagClicked and the button's look change
        /// only in the managed-claim handler, not here.
        /// </summary>
        async Task flag_Click()
        {
            Analytics.TrackAction("dordedex:health4me:claims:claim details", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:claim action", "dordedex:health4me:claims:claim details dental", "flag"));
            uiNonAccessible(Localization.SharedLocalization.GetString("Claims_UpdatingClaim"));
            updatingManagedClaim = true;
            await managedClaim.setFlagged(!isFlagClicked);
            uiAccessible();
        }
        /// <summary>
        /// Same pattern as flag_Click, applied to the paid state.
        /// </summary>
        async Task markPaid_Click()
        {

            Analytics.TrackAction("dordedex:health4me:claims:claim details", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:claim action", "dordedex:health4me:claims:claim details dental", "mark paid"));
            uiNonAccessible(Localization.SharedLocalization.GetString("Claims_UpdatingClaim"));
            updatingManagedClaim = true;
            await managedClaim.setPaid(!isMarkPaidClicked);
            uiAccessible();
        }

        /// <summary>
        /// Opens the note editor prefilled with the current note. The request is started on the
        /// host activity, so the result is delivered through that activity; OnActivityResult here
        /// checks create_note_request.
        /// </summary>
        void note_Click()
        {
            Analytics.TrackAction("dordedex:health4me:claims:claim details", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:claim action", "dordedex:health4me:claims:claim details dental", "note"));
            var intent = new Intent(Activity, typeof(ClaimDetailsCreateNoteActivity));
            intent.PutExtra("managedClaimNote", managedClaim.managedClaimResponse.ClaimNote);
            Activity.StartActivityForResult(intent, create_note_request);
        }

        /// <summary>
        /// Saves the edited note only for the note request with an OK result. -1 is the value of
        /// Result.Ok, so cancelled edits are ignored. The new note reaches the screen through the
        /// managed-claim handler and setNoteLayout.
        /// </summary>
        public override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            
            if (requestCode == create_note_request && (int)resultCode == -1)
            {
                uiNonAccessible(Localization.SharedLocalization.GetString("Claims_UpdatingClaim"));
                updatingManagedClaim = true;
                var noteString = data.GetStringExtra("note");
                await managedClaim.setNote(noteString);
                uiAccessible();
            }
        }
		/// <summary>
		/// Shows the EOB row when the claim lists at least one document and hides it for an empty
		/// list. A null list or an exception leaves the row as it was, which is hidden after
		/// InitializeViews.
		/// </summary>
		private void ShowEOBLink()
		{
            try
            {
                var documentsList = claimDetails.GetEOBDocumentInfo();
                if (documentsList != null)
                {
                    if (documentsList.Count() > 0)
                    {
                        claimEOBLinkRow.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        claimEOBLinkRow.Visibility = ViewStates.Gone;
                    }
                }
            }
            catch (Exception)
            {
            }
		}
		/// <summary>
		/// Sets Selected and a fresh background built from the cached flag icon with either the
		/// selected or the normal colour.
		/// </summary>
		void setupFlagButton(bool isFlagged)
        {
            buttonFlag.Selected = isFlagged;
            buttonFlag.Background = isFlagged ? new SelectedEffectStateListDrawable(flagSvg, ContextCompat.GetColor(Activity, Resource.Color.selectedBackgroundColor)) : new SelectedEffectStateListDrawable(flagSvg, ContextCompat.GetColor(Activity, Resource.Color.normalBackGroundColor)); 
        }
        /// <summary>
        /// The note button's selection and colour follow hasNote. The note panel shows the text
        /// from the given claim's response, or collapses when there is no note.
        /// </summary>
        void setNoteLayout(bool hasNote, ManagedClaim noteManagedClaim)
        {
            buttonNote.Selected = hasNote;

            buttonNote.Background = hasNote ? new SelectedEffectStateListDrawable(noteSvg, ContextCompat.GetColor(Activity, Resource.Color.selectedNoteBackGroundColor) ): new SelectedEffectStateListDrawable(noteSvg, ContextCompat.GetColor(Activity, Resource.Color.normalBackGroundColor)); 

            if (hasNote)
            {
                claimNoteLayout.Visibility = ViewStates.Visible;
                claimNoteValueTextView.Text = noteManagedClaim.managedClaimResponse.ClaimNote;
            }
            else
            {
                claimNoteLayout.Visibility = ViewStates.Gone;
            }
        }
        void setupMarkPaidButton(bool isMarkPaid)
        {
            buttonMarkPaid.Selected = isMarkPaid;
            buttonMarkPaid.Background = isMarkPaid ? new SelectedEffectStateListDrawable(markPaidSvg, ContextCompat.GetColor(Activity, Resource.Color.selectedMarkPaidBackGroundColor)) : new SelectedEffectStateListDrawable(markPaidSvg, ContextCompat.GetColor(Activity, Resource.Color.normalBackGroundColor)); ;
        }

        /// <summary>
        /// Binds views from the inflated layout and sets the static texts. threeIcons and the EOB
        /// row start hidden; a successful managed-claim response reveals the first, and ShowEOBLink
        /// reveals the second.
        /// </summary>
        public void InitializeViews(View view)
        {
            claimTypeLabel = view.FindViewById<TextView>(Resource.Id.claimTypeLabel);
            claimTypeValue = view.FindViewById<TextView>(Resource.Id.claimTypeValue);
            providerNameLabel = view.FindViewById<TextView>(Resource.Id.providerNameLabel);
            providerNameValue = view.FindViewById<TextView>(Resource.Id.providerNameValue);
            patientNameLabel = view.FindViewById<TextView>(Resource.Id.patientNameLabel);
            patientNameValue = view.FindViewById<TextView>(Resource.Id.patientNameValue);
            claimNumberLabel = view.FindViewById<TextView>(Resource.Id.claimNumberLabel);
            claimNumberValue = view.FindViewById<TextView>(Resource.Id.claimNumberValue);
            dateOfServiceLabel = view.FindViewById<TextView>(Resource.Id.dateOfServiceLabel);
            dateOfServiceValue = view.FindViewById<TextView>(Resource.Id.dateOfServiceValue);
            appliedToDeductibileLabel = view.FindViewById<TextView>(Resource.Id.appliedToDeductibileLabel);
            appliedToDeductibleValue = view.FindViewById<TextView>(Resource.Id.appliedToDeductibleValue);
            amountBilledLabel = view.FindViewById<TextView>(Resource.Id.amountBilledLabel);
            amountBilledValue = view.FindViewById<TextView>(Resource.Id.amountBilledValue);
            planPaidLabel = view.FindViewById<TextView>(Resource.Id.planPaidLabel);
            planPaidValue = view.FindViewById<TextView>(Resource.Id.planPaidValue);
            allowedAmountLabel = view.FindViewById<TextView>(Resource.Id.allowedAmountLabel);
            allowedAmountValue = view.FindViewById<TextView>(Resource.Id.allowedAmountValue);
            youMayOweValue = view.FindViewById<TextView>(Resource.Id.youMayOweValue);
            statusLabel = view.FindViewById<TextView>(Resource.Id.statusLabel);
            statusValue = view.FindViewById<TextView>(Resource.Id.statusValue);
            processDateRow = view.FindViewById<TableRow>(Resource.Id.processDateRow);

            flagTextview = view.FindViewById<TextView>(Resource.Id.flagTextview);
            noteTextview = view.FindViewById<TextView>(Resource.Id.noteTextview);
            markPaidTextview = view.FindViewById<TextView>(Resource.Id.markPaidTextview);
            claimNoteTitleTextView = view.FindViewById<TextView>(Resource.Id.claimNoteTitle);

            threeIcons = view.FindViewById<LinearLayout>(Resource.Id.threeIcons);
            threeIcons.Visibility = ViewStates.Gone;

            claimNoteValueTextView = view.FindViewById<TextView>(Resource.Id.claimNoteValueTextView);
            claimNoteLayout = view.FindViewById<LinearLayout>(Resource.Id.claimNoteLayout);

            view.FindViewById<View>(Resource.Id.claimsDetailHeader).FindViewById<TextView>(Resource.Id.titletext).Text = Localization.SharedLocalization.GetString("Claims_ClaimDetail");

            buttonFlag = view.FindViewById<Button>(Resource.Id.buttonFlag);
            buttonNote = view.FindViewById<Button>(Resource.Id.buttonNote);
            buttonMarkPaid = view.FindViewById<Button>(Resource.Id.buttonMarkPaid);

            // The plain SVGs are the initial backgrounds; the setup methods later wrap them in
            // SelectedEffectStateListDrawable.
            flagSvg = SvgFactory.GetDrawable(Activity.Resources, Resource.Drawable.flag);
            buttonFlag.Background = flagSvg;

            noteSvg = SvgFactory.GetDrawable(Activity.Resources, Resource.Drawable.note);

            buttonNote.Background = noteSvg;

            markPaidSvg = SvgFactory.GetDrawable(Activity.Resources, Resource.Drawable.mark_paid);
            buttonMarkPaid.Background = markPaidSvg;

            // allowedAmountLabel is assigned again below; the later text, Claims_AllowedAmount, is
            // what the label shows.
            allowedAmountLabel.Text = Localization.SharedLocalization.GetString("Claims_PlanDiscount");
            claimTypeLabel.Text = Localization.SharedLocalization.GetString("Claims_ClaimType");
            providerNameLabel.Text = Localization.SharedLocalization.GetString("Claims_Provider");
            claimNumberLabel.Text = Localization.SharedLocalization.GetString("Claims_ClaimNumber");
            patientNameLabel.Text = Localization.SharedLocalization.GetString("Claims_Patient");
            dateOfServiceLabel.Text = Localization.SharedLocalization.GetString("Claims_DateOfServiceText");
            statusLabel.Text = Localization.SharedLocalization.GetString("Claims_Status");
            amountBilledLabel.Text = Localization.SharedLocalization.GetString("Claims_AmountBilled");
            planPaidLabel.Text = Localization.SharedLocalization.GetString("Claims_YourPlanPaid");
            allowedAmountLabel.Text = Localization.SharedLocalization.GetString("Claims_AllowedAmount");
            appliedToDeductibileLabel.Text = Localization.SharedLocalization.GetString("Claims_AppliedToDeductible");
            flagTextview.Text = Localization.SharedLocalization.GetString("Claims_Flag");
            noteTextview.Text = Localization.SharedLocalization.GetString("Claims_Note");
            markPaidTextview.Text = Localization.SharedLocalization.GetString("Claims_MarkPaid"); ;
            claimNoteTitleTextView.Text = Localization.SharedLocalization.GetString("Claims_ClaimNotes");

            claimEOBLinkRow = view.FindViewById<TableRow>(Resource.Id.claimEOBLinkRow);
            claimEOBlinklabel = view.FindViewById<TextView>(Resource.Id.claimEOBlinklabel);
            claimEOBlinklabel.Text = Localization.SharedLocalization.GetString("Claims_ExplanationOfBenefits");
			
			claimEOBlinklabel.SetTextColor(BrandManager.GetPrimaryColor());
			// OR-ing in UnderlineText keeps the existing paint flags while underlining the link
			// text.
			claimEOBlinklabel.PaintFlags = claimEOBlinklabel.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;

			claimEOBlinklabel.Click += ShowEOBDocument;

            // eobFilePath starts null, so OnDestroy deletes nothing unless showEOB wrote a file.
            claimEOBLinkRow.Visibility = ViewStates.Gone;
			eobFilePath = null;
        }
        /// <summary>
        /// Error popup that can only be closed with its button, not with back or an outside touch.
        /// The button callback does nothing beyond closing it.
        /// </summary>
        private void ClaimServiceCallFailPopup(string title, string message)
        {
            var builder = new AlertDialog.Builder(Activity);
            builder.SetCancelable(false);
            builder.SetTitle(title);
            builder.SetMessage(message);
            builder.SetPositiveButton(Localization.SharedLocalization.GetString("Common_Okay"), (senderAlert, args) =>
            {
                doNothing();
            });

            Dialog dialog = builder.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }
        private void doNothing()
        {
        }

        /// <summary>
        /// Dismisses the current loading dialog if it exists and is showing; calling it again does
        /// nothing.
        /// </summary>
        void uiAccessible()
        {
            if (loadingIndicatorDialog != null)
            {
                if (loadingIndicatorDialog.IsShowing)
                {
                    loadingIndicatorDialog.Dismiss();
                }
            }
        }
        /// <summary>
        /// Creates and shows a new loading dialog on each call. A second call before uiAccessible
        /// replaces the reference, and only the newer dialog is dismissed afterwards.
        /// </summary>
        void uiNonAccessible(string message)
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, message, BrandManager.GetPrimaryColor());
            loadingIndicatorDialog.Show();
        }
        /// <summary>
        /// Closes the loader, cancels the current request token, and deletes the temp EOB PDF,
        /// ignoring any failure to delete.
        /// </summary>
        public override void OnDestroy()
        {
            if (loadingIndicatorDialog != null)
            {
                if (loadingIndicatorDialog.IsShowing)
                {
                    loadingIndicatorDialog.Dismiss();
                }
            }
            loadingIndicatorDialog = null;

            if (CTS != null)
            {
                CTS.Cancel();
            }

			if (eobFilePath != null)
			{
				try
				{
					eobFilePath.Delete();

				}
				catch (Exception)
				{
					//Just to do nothing
				}

			}
            base.OnDestroy();
        }
        /// <summary>
        /// Keeps the created alert in dialog so DismissAlert or DismissAlertOnly can close it
        /// later.
        /// </summary>
        public void ShowAlert(Android.App.Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);

            dialog = builder.Create();
            dialog.Show();
        }
        /// <summary>
        /// Closes the alert and the loader but keeps the screen open; used for EOB errors. Does
        /// nothing if the alert is not showing.
        /// </summary>
        void DismissAlertOnly()
        {
            if (dialog != null)
            {
                if (dialog.IsShowing)
                {
                    dialog.Dismiss();
                    loadingIndicatorDialog.Dismiss();
                }
            }
        }

        /// <summary>
        /// Like DismissAlertOnly, but also finishes the host activity; used when claim details
        /// cannot be loaded.
        /// </summary>
        void DismissAlert()
        {
            if (dialog != null)
            {
                if (dialog.IsShowing)
                {
                    dialog.Dismiss();
                    loadingIndicatorDialog.Dismiss();
                    Activity.Finish();
                }
            }
        }
        /// <summary>
        /// Click handler for the EOB link. It downloads a listed document using the claim type and
        /// closes the loader whatever the outcome. It then opens the document through showEOB or
        /// shows an error that keeps the screen open.
        /// </summary>
        private async void ShowEOBDocument(object sender, EventArgs e)
        {
            var documentsList = claimDetails.GetEOBDocumentInfo();
            if (documentsList.Count() > 0)
            {
                uiNonAccessible(Localization.SharedLocalization.GetString("Common_Loading..."));

                // Only the first document is fetched, even when several are listed.
                ClaimDocumentInfo claimDocumentInfo = documentsList[0];

                // Replaces CTS, so OnDestroy cancels this download rather than the earlier detail
                // request.
                CTS = new CancellationTokenSource();
                var result = await claimService.GetClaimDocument(CTS.Token, claimDocumentInfo, claimDetails.ClaimType);

                uiAccessible();

                result
                    .OnSuccess(data =>
                    {
                        showEOB(data);
                    })
                    .OnInvalidSession(() =>
                    {
                        MainApp.Me.HandleSessionExpired(Activity);
                    })
                    .OnError((ex) =>
                    {
						ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Claims_EOB_Error"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlertOnly, "", null);
					});
			};
        }
		/// <summary>
		/// Shows the EOB document
		/// </summary>
		/// <param name="claimEob"></param>
		private void showEOB(ClaimEOBImage claimEob)
		{

			// An empty byte array is reported as an error instead of being written as an empty
			// PDF.
			if (claimEob.documentImage.Length != 0)
			{
				// One file per claim in the temp directory. For claim ID 12345 the name is
				// ExplanationOfBenefit_12345.pdf, and reopening truncates and rewrites that same
				// file.
				eobFilePath = new Java.IO.File(FileUtils.GetDefaultDirectoryForTempFiles(Activity), "ExplanationOfBenefit_" + claimDetails.ID + ".pdf");
				eobFilePath.SetWritable(true);

				try
				{

					if (eobFilePath != null)
					{
						FileOutputStream outputStream = new FileOutputStream(eobFilePath);
						outputStream.Write(claimEob.documentImage);
						outputStream.Flush();
						outputStream.Close();
					}

				}
				catch(Exception)
				{
					//Just to catch this exception
				}
				

				// The authority is the package name plus .fileprovider and has to match the app's
				// declared FileProvider. The content URI lets an external viewer read the file
				// without a direct path.
				Android.Net.Uri contentUri = FileProvider.GetUriForFile(Activity, Application.Context.PackageName + ".fileprovider", eobFilePath);
				Intent launchIntent = new Intent(Intent.ActionView);
				launchIntent.SetDataAndType(contentUri, "application/pdf");
				Activity.GrantUriPermission(Application.Context.PackageName + ".fileprovider", contentUri, ActivityFlags.GrantReadUriPermission);
				// NewTask plus read permission lets the PDF app open the URI; SetFlags replaces
				// any flags already on the intent.
				launchIntent.SetFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
			   
				// Context is null once the fragment is detached, so the viewer starts only if the
				// fragment is still attached when the download finishes.
				if (Context != null)
				{
					try
					{
						Analytics.TrackState("dordedex:health4me:claims:claim details dental:eob", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:claims:claim details dental:eob"));
						// StartActivity throws when no installed app handles PDFs; the catch then
						// shows the EOB error alert.
						Activity.StartActivity(launchIntent);
					}
					catch (Exception)
					{
						ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Claims_EOB_Error"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlertOnly, "", null);
					}
				}
			}
			else
			{
				ShowAlert(Activity, Localization.SharedLocalization.GetString("Common_Error"), Localization.SharedLocalization.GetString("Claims_EOB_Error"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlertOnly, "", null);
			}
		}
	}
}
