/*
 * Shows one claim's details in an Android fragment. OnStart reads the claim JSON and member name
 * from the host activity's intent, looks up the billing provider by tax ID, and refetches dental
 * claims; it then fills the labels, decides whether the payment buttons appear and shows the EOB
 * link when documents exist. A ManagedClaim object, wired in checkManagedClaim, drives the flag,
 * note and mark-paid icons through its NewManagedClaimReceived event, and the click handlers
 * change it and wait for that event to repaint them. Note edits and finished payments return
 * through OnActivityResult, and OnDestroy releases the loading dialog, the shared cancellation
 * source and the temporary EOB PDF.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Support.V4.Content;
using Android.Support.V4.Content.Res;
using Android.Support.V4.View;
using Android.Provider;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Localizations;
using CrossCarrier.Utilities;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Enums;
using Newtonsoft.Json;
using System.Diagnostics;
using Android.Support.V4.App;
using Com.Adobe.Mobile;
using Android.Runtime;
using XamSvg;
using XamSvg.Shared.Cross;

namespace CrossCarrier.Droid
{
    public class ClaimsDetailFragment : Android.App.Fragment
    {
        /// <summary>
        /// Handler for ManagedClaim.NewManagedClaimReceived, rebuilt on every checkManagedClaim
        /// call so it captures that call's claim; it is what repaints the three icons after any
        /// fetch or update.
        /// </summary>
        private ManagedClaimEvent myDelegate;
        public Claim claimDetails;
        /// <summary>
        /// Request code for the note editor; OnActivityResult tells it apart from the payment
        /// request by this value.
        /// </summary>
        private const int create_note_request = 0;
        /// <summary>
        /// Request code for the payment screen; an Ok result with a success state makes
        /// OnActivityResult reload the claim.
        /// </summary>
        private const int payment_complete_reload = 1;
        /// <summary>
        /// Format used for the date-of-service, processed-date and "Processed" status texts; the
        /// managed claim fields use a separate yyyy-MM-dd format.
        /// </summary>
        private const string DATE_FORMAT = "MM/dd/yy";
        public TextView providerNamelabel;
        public TextView providerName;
        public TextView patientNamelabel;
        public TextView patientName;
        public TextView providerIDLabel;
        public TextView providerID;
        public TextView dateOccurredLabel;
        public TextView dateOccurred;
        public TextView dateProcessedLabel;
        public TextView dateProcessed;
        public TextView appliedDeductableLabel;
        public TextView appliedDeductable;
        public TextView billedAmountLabel;
        public TextView billedAmount;
        public TextView paidByPlanLabel;
        public TextView paidByPlan;
        public TextView planDiscountLabel;
        public TextView planDiscount;
        public TextView youMayOweLabel;
        public TextView youMayOwe;
        public TextView claimTypeLable;
        public TextView claimTypeValue;
        public TextView statusLabel;
        public TextView statusValue;
        public TextView respLabel;
        public TextView respValue;
        public TextView paidPharmacyLabel;
        public TextView paidPharmacyValue;
        public TextView claimNoteValueTextView;
        public TextView paidByHRAValueTextView;
        public TextView paidByFSAValueTextView;
        public TextView totalPaidToProviderValueLabelView;
        public TextView totalPaidToProviderValueTextView;
        public TextView paidOnlineValueTextView;
        public TextView paidByHRATextview;
        public TextView paidByFSATextview;
        public TextView claimsPaidOnlineLabel;
        public TextView flagTextview;
        public TextView noteTextview;
        public TextView markPaidTextview;
        public TextView claimNoteTitleTextView;
        private TableRow youMayOweRow;
        private TableRow paidPharmacyRow;
        private TableRow yourRespRow;
        private TableRow processDateRow;
        private TableRow paidByHRARow;
        private TableRow paidByFSARow;
        private TableRow claimEOBLinkRow;
        public TextView claimEOBlinklabel;
        private Button buttonFlag;
        private Button buttonNote;
        private Button buttonMarkPaid;
        private Button buttonPaymentHelp;
        private Button buttonMakePayment;
        private LinearLayout threeIcons;
        private LinearLayout claimNoteLayout;
        /// <summary>
        /// The one loading dialog that uiNonAccessible shows and uiAccessible, the alert dismissers
        /// and OnDestroy close.
        /// </summary>
        private AlertDialog loadingIndicatorDialog;
        /// <summary>
        /// The last alert created by ShowAlert; DismissAlert and DismissAlertOnly act only when
        /// this dialog is showing. Popups from ClaimServiceCallFailPopup are not stored here.
        /// </summary>
        private AlertDialog dialog;
        /// <summary>
        /// Raw icon drawables loaded once in InitializeViews; the setup methods wrap them in new
        /// state-list drawables with a color for selected or unselected.
        /// </summary>
        private SvgBitmapDrawable flagSvg, noteSvg, markPaidSvg;
        /// <summary>
        /// Current on/off state of the three icons, copied from the managed claim response in the
        /// event handler; the click handlers send the negation of these values.
        /// </summary>
        private bool isNoteClicked, isFlagClicked, isMarkPaidClicked;
        /// <summary>
        /// Set to true by each user action on the managed claim so a later failure popup reports an
        /// update failure instead of a load failure; nothing here resets it.
        /// </summary>
        private bool updatingManagedClaim = false;
        /// <summary>
        /// True until the first OnPause. Because OnStart reloads only while it is true, returning
        /// from the note editor, payment screen or PDF viewer does not rebuild the screen or re-run
        /// the startup fetches.
        /// </summary>
        private bool reloadData = true;
        /// <summary>
        /// Created once per fragment in checkManagedClaim and then reused; the event handler and
        /// all three icon actions read and change its managedClaimResponse.
        /// </summary>
        private ManagedClaim managedClaim { get; set; }
        /// <summary>
        /// Service used for the post-payment claim reload and for EOB documents; the provider
        /// lookup resolves its own IClaimService instead.
        /// </summary>
        private IClaimService claimService = new GtwyClaimService();
        public string memberName { get; set; }
        /// <summary>
        /// Shared by every network call. Each new call replaces it, so OnDestroy cancels only the
        /// most recent request.
        /// </summary>
        private CancellationTokenSource CTS;
        IClaimsReimbursementService claimsReimbursementService = new GtwyClaimsReimbursementService();
        /// <summary>
        /// Host activity, cast once in OnCreate; the note request, the file paths and the intent
        /// extras go through it.
        /// </summary>
        private ClaimDetailsActivity activity;
        /// <summary>
        /// Billing provider found by tax ID in OnStart; null when the claim has no tax ID or the
        /// lookup fails, which keeps the payment buttons hidden.
        /// </summary>
        private ClaimProvider _claimProvider;
        /// <summary>
        /// Path of the last EOB PDF written to temp storage; OnDestroy deletes it, so only the
        /// newest file is removed.
        /// </summary>
        private Java.IO.File eobFilePath;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The cast throws if the fragment is hosted by any other activity type. The field must
            // be set here because InitializeViews, which runs later from OnCreateView, already
            // uses it to load resources.
            activity = (ClaimDetailsActivity)Activity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.claims_detail, container, false);
            // All view lookups and static labels happen before any data arrives; OnStart fills the
            // values later.
            InitializeViews(view);

            // Payment buttons start hidden and appear only if UpdateClaimDetailstoViews finds
            // every payment condition met.
            HidePaymentButtons();
            if (Activity is BaseActivityActionBarActivity)
            {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_Name"));
            }
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            //Adobe Tracking
            Analytics.TrackState("dordedex:health4me:claims:claim details", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:claims:claim details"));
        }
        
        /// <summary>
        /// Async void lifecycle override: after the first await the method resumes later, so the
        /// screen is filled once the provider lookup and any dental refetch finish, not when
        /// OnStart returns.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();
            Intent intent = activity.Intent;

            // Skipped after OnPause has cleared the flag, so the claim shown stays the one loaded
            // on first start.
            if (reloadData)
            {
                this.uiNonAccessible(Localization.SharedLocalization.GetString("Claims_LoadingDetails"));

                memberName = intent.GetStringExtra("memberName");

                string clickedClaim = intent.GetStringExtra("clickedClaim");

                // The claim arrives as JSON in the "clickedClaim" extra; the rest of the screen
                // reads from this deserialized object.
                this.claimDetails = JsonConvert.DeserializeObject<Claim>(clickedClaim);
                // Awaited first because the payment button rule checks _claimProvider.
                _claimProvider = await GetClaimProvider(claimDetails);

                // Dental claims are fetched again by claim key with coverage type "dental". On
                // success with data the fresh object replaces the one from the intent. A null
                // result or an error shows an alert whose OK goes through DismissAlert, which
                // closes the activity.
                if (claimDetails.ClaimType.ToLower() == "dental")
                {
                    CTS = new CancellationTokenSource();
                    var claimDetailsResponse =
                        await claimsReimbursementService.GetClaimDetailsWithClaimKeyAndCoverageType(
                            CTS.Token, claimDetails?.ClaimKey,"dental");

                    // These callbacks are chained on the response that was already awaited above.
                    claimDetailsResponse.OnSuccess((data) =>
                    {
                        if (data != null)
                        {
                            claimDetails = data;
                        }
                        else
                        {
                            // DismissAlert is passed as the OK action, so acknowledging this alert
                            // finishes the host activity.
                            ShowAlert(this.Activity, Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsTitle"),
                                Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsMessage"),
                                Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, "", null);
                        }

                        uiAccessible();
                    }).OnInvalidSession(() =>
                    {
                        // Session expiry is handed to the app, and the loading dialog is not
                        // closed on this path.
                        MainApp.Me.HandleSessionExpired(this.Activity);
                    }).OnError((ex) =>
                    {
                        uiAccessible();
                        ShowAlert(this.Activity, Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsTitle"),
                            Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsMessage"),
                            Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, "", null);
                    });
                }

                // Runs after the dental branch, so the values shown are whatever claimDetails
                // holds by then.
                UpdateClaimDetailstoViews();
                ShowEOBLink();
            }
        }

        public override void OnPause()
        {
            base.OnPause();
            reloadData = false;
        }

        /// <summary>
        /// Finds the provider by the first billing provider's tax ID. It returns null when any link
        /// in that chain is null or empty, when the token is cancelled, or when the call does not
        /// succeed, because only the success callback sets the result.
        /// </summary>
        private async Task<ClaimProvider> GetClaimProvider(Claim theClaim)
        {
            ClaimProvider provider = null;
            // Replaces the shared token source, so OnDestroy cancels this lookup only while it is
            // the newest request.
            this.CTS = null;
            this.CTS = new CancellationTokenSource();

            var k = theClaim?.medicalClaimDetail?.billingProviders?.FirstOrDefault()
                ?.tin;
           
            if (!string.IsNullOrEmpty(k))
            {
                var service = CrossCarrier.App.Resolve<IClaimService>();
                // IDs longer than nine characters are cut to the nine that follow the first.
                // Example: a ten-character "0123456789" becomes "123456789", and an
                // eleven-character value loses both its first and its last character. Shorter
                // values pass unchanged.
                if (k.Length > 9)
                {
                    k = k.Substring(1, 9);
                }
                var d = (await service
                    .GetClaimProvider(CTS.Token,k));

            // If OnDestroy cancelled the token while the call was running, the response is ignored
            // and null is returned.
            if(!CTS.IsCancellationRequested)
            {
                d.OnSuccess(data =>
                {
                    provider = data;
                }).OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(Activity);
                });
                }
            }
           
            return provider;
        }


        /// <summary>
        /// Fills every field for the first display and ends by wiring the managed claim and icon
        /// buttons. UpdateClaimUiFields is the narrower variant used after a payment reload.
        /// </summary>
        public async void UpdateClaimDetailstoViews()
        {
            // Dismisses the loading dialog opened in OnStart before the fields are written.
            uiAccessible();

            claimTypeValue.Text = claimDetails.GetClaimTypeForDisplay();
            // A null provider shows the fixed text "Not Available", not a localized string.
            providerName.Text = claimDetails.Provider != null ? claimDetails.Provider : "Not Available";
            patientName.Text = memberName;
            providerID.Text = claimDetails.ID;
            dateOccurred.Text = claimDetails.DateOfService.ToString(DATE_FORMAT);
            dateProcessed.Text = claimDetails.ProcessedDate.ToString(DATE_FORMAT);
            appliedDeductable.Text = Format.AsCurrency(claimDetails.amountAppliedToDeductible);

            billedAmount.Text = Format.AsCurrency(claimDetails.AmountBilled);
            paidByPlan.Text = Format.AsCurrency(claimDetails.AmountPaidByPlan);
            // Dental claims reuse the discount row to show the allowed amount with a fixed English
            // label; other claims take both label and value from the claim.
            if (claimDetails.ClaimType.ToLower() == "dental")
            {
                planDiscountLabel.Text = "Allowed Amount";
                planDiscount.Text = Format.AsCurrency(claimDetails.AllowedAmount);
            }
            else
            {
                planDiscountLabel.Text = claimDetails.PlanDiscountLabel;
                planDiscount.Text = Format.AsCurrency(claimDetails.PlanDiscount);
            }

            //hra
            if (claimDetails.hraPaidToProvider == 0)
            {
                // A zero HRA or FSA amount hides its whole row, so only nonzero reimbursements
                // appear.
                paidByHRARow.Visibility = ViewStates.Gone;
            }
            else
            {
                paidByHRAValueTextView.Text = Format.AsCurrency(claimDetails.hraPaidToProvider);
            }
            //fsa 
            if (claimDetails.fsaPaidToProvider == 0)
            {
                paidByFSARow.Visibility = ViewStates.Gone;
            }
            else
            {
                paidByFSAValueTextView.Text = Format.AsCurrency(claimDetails.fsaPaidToProvider);

            }
            //total paid to provider for MNR+DHMO
            totalPaidToProviderValueTextView.Visibility = ViewStates.Gone;
            totalPaidToProviderValueLabelView.Visibility = ViewStates.Gone;

            // With a null transaction list the null-conditional count is null, the comparison is
            // false, and the row reads No.
            if (claimDetails.claimPaymentTransactionType?.Count > 0)
            {
                paidOnlineValueTextView.Text = Localization.SharedLocalization.GetString("Common_Yes");
            }
            else
            {
                paidOnlineValueTextView.Text = Localization.SharedLocalization.GetString("Common_No");
            }
            

            // Only accumulator pharmacy claims show the pharmacy and your-responsibility rows; the
            // cast to ClaimAccumRx is reached only when IsAccumRxClaim is true.
            if (!claimDetails.IsAccumRxClaim())
            {
                paidPharmacyRow.Visibility = ViewStates.Gone;
                yourRespRow.Visibility = ViewStates.Gone;
            }
            else
            {
                respValue.Text = Format.AsCurrency(((ClaimAccumRx)claimDetails).YourResponsibility);
                paidPharmacyValue.Text = Format.AsCurrency(((ClaimAccumRx)claimDetails).PaidAtPharmacy);
            }

            // Pending claims hide the amount owed. Other claims show it, or "Not Available" when
            // YouMayOwe has no value.
            if (claimDetails.StatusNotPending())
            {
                String value = claimDetails.YouMayOwe != null ? Format.AsCurrency(claimDetails.YouMayOwe.Value) : "Not Available";
                youMayOwe.Text = Localization.SharedLocalization.GetString("Claims_YOUMAYOWE:") + value;
            }
            else
            {
                youMayOwe.Visibility = ViewStates.Gone;
            }
            // A status string of "P" or "Processed", in any case, shows "Processed" plus the
            // processed date. Any other status shows "In Process". The separate process-date row
            // is hidden either way, since the status line carries the date.
            if (claimDetails.GetClaimStatusAsString().ToLower() == "P".ToLower() || claimDetails.GetClaimStatusAsString().ToLower() == "Processed".ToLower())
            {
                statusValue.Text = "Processed " + claimDetails.ProcessedDate.ToString(DATE_FORMAT);
                processDateRow.Visibility = ViewStates.Gone;
            }
            else
            {
                statusValue.Text = "In Process";
                processDateRow.Visibility = ViewStates.Gone;
            }
            // Payment buttons appear only when every test fails: sequence number "00", an owed
            // amount present and above 3, a provider found, the brand equal to that BrandType
            // value, a check draft number on the first claim payment, and a user who is not a
            // third-party provider. Example: an owed amount of 3.00 hides them, while 3.01 passes
            // that test.
            if ((Configuration.SharedConfiguration.GetMemberUniqueSequenceNumber() != "00") ||
                (claimDetails.YouMayOwe == null ||
                 (float)claimDetails.YouMayOwe <= 3 ||
                 _claimProvider == null ||
                 (!(Configuration.SharedConfiguration.GetBrand().Equals(BrandType.Dorlezo.ToString())) ||
                  claimDetails.medicalClaimDetail?.claimPayments?.FirstOrDefault()?.checkPayment?.draftNumber == null ||
                  Configuration.SharedConfiguration.User.UserType == UserType.ThirdPartyProvider)))
            {
                HidePaymentButtons();
            }
            else
            {
                ShowPaymentButtons();
            }
            // Must come last: it may open and close the loading dialog and attaches the icon click
            // handlers.
            checkManagedClaim(claimDetails);
        }

        /// <summary>
        /// Refreshes the fields after a payment reload. Unlike the first fill, it leaves the plan
        /// discount label, the HRA, FSA and paid-online rows, the EOB link and the managed claim
        /// untouched. It also hides the payment buttons for any user matched by IsAnyDorlezoUser.
        /// </summary>
        private void UpdateClaimUiFields()
        {
            claimTypeValue.Text = claimDetails.GetClaimTypeForDisplay();
            providerName.Text = claimDetails.Provider != null ? claimDetails.Provider : "Not Available";
            patientName.Text = memberName;
            providerID.Text = claimDetails.ID;
            dateOccurred.Text = claimDetails.DateOfService.ToString(DATE_FORMAT);
            dateProcessed.Text = claimDetails.ProcessedDate.ToString(DATE_FORMAT);
            appliedDeductable.Text = Format.AsCurrency(claimDetails.amountAppliedToDeductible);

            billedAmount.Text = Format.AsCurrency(claimDetails.AmountBilled);
            paidByPlan.Text = Format.AsCurrency(claimDetails.AmountPaidByPlan);
            planDiscount.Text = Format.AsCurrency(claimDetails.PlanDiscount); ;

            if (!claimDetails.IsAccumRxClaim())
            {
                paidPharmacyRow.Visibility = ViewStates.Gone;
                yourRespRow.Visibility = ViewStates.Gone;
            }
            else
            {
                respValue.Text = Format.AsCurrency(((ClaimAccumRx)claimDetails).YourResponsibility);
                paidPharmacyValue.Text = Format.AsCurrency(((ClaimAccumRx)claimDetails).PaidAtPharmacy);
            }

            if (claimDetails.StatusNotPending())
            {
                // This path uses the localized "not available" text for a missing owed amount.
                string value = claimDetails.YouMayOwe != null ? Format.AsCurrency(claimDetails.YouMayOwe.Value) : Localization.SharedLocalization.GetString("Common_NotAvailable");
                youMayOwe.Text = Localization.SharedLocalization.GetString("Claims_YOUMAYOWE:") + value;
            }
            else
            {
                youMayOwe.Visibility = ViewStates.Gone;
            }
            if (claimDetails.GetClaimStatusAsString().ToLower() == "P".ToLower() || claimDetails.GetClaimStatusAsString().ToLower() == "Processed".ToLower())
            {
                statusValue.Text = "Processed " + claimDetails.ProcessedDate.ToString(DATE_FORMAT);
                processDateRow.Visibility = ViewStates.Gone;
            }
            else
            {
                statusValue.Text = "In Process";
                processDateRow.Visibility = ViewStates.Gone;
            }
            // Same all-or-nothing rule as the first fill, plus one extra user check; any single
            // true test hides both buttons.
            if ((Configuration.SharedConfiguration.GetMemberUniqueSequenceNumber() != "00") ||
                (claimDetails.YouMayOwe == null ||
                 (float)claimDetails.YouMayOwe <= 3 ||
                 _claimProvider == null ||
                 (!(Configuration.SharedConfiguration.GetBrand().Equals(BrandType.Dorlezo.ToString())) ||
                  claimDetails.medicalClaimDetail?.claimPayments?.FirstOrDefault()?.checkPayment?.draftNumber == null ||
                  Configuration.SharedConfiguration.User.UserType == UserType.ThirdPartyProvider ||
                  Configuration.SharedConfiguration.IsAnyDorlezoUser())))
            {
                HidePaymentButtons();
            }
            else
            {
                ShowPaymentButtons();
            }
        }

        /// <summary>
        /// The help and pay buttons always change together.
        /// </summary>
        private void HidePaymentButtons()
        {
           
            buttonPaymentHelp.Visibility = ViewStates.Gone;
            buttonMakePayment.Visibility = ViewStates.Gone;
        }
        private void ShowPaymentButtons()
        {
            
            buttonPaymentHelp.Visibility = ViewStates.Visible;
            buttonMakePayment.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Builds the event handler for the managed claim, creates the ManagedClaim once when the
        /// claim lists managed-claim entries, subscribes the handler, and attaches the three icon
        /// click handlers.
        /// </summary>
        private void checkManagedClaim(Claim claim)
        {
            // Runs each time the managed claim reports a new response, whether from the first
            // fetch or after a flag, note or paid change.
            myDelegate = delegate
            {
                //hide the progress
                this.uiAccessible();
                try
                {
                    // The draft number comes from the first claim payment's check, or the
                    // localized "in process" text when there is no payment or no draft number.
                    if (claim.medicalClaimDetail.claimPayments.Count > 0)
                    {
                        if (claim?.medicalClaimDetail?.claimPayments[0]?.checkPayment?.draftNumber != null)
                        {
                            managedClaim.managedClaimResponse.DraftNumber = claim.medicalClaimDetail?.claimPayments[0]
                                ?.checkPayment?.draftNumber;
                        }
                        else
                        {
                            managedClaim.managedClaimResponse.DraftNumber = Localization
                                .SharedLocalization
                                .GetString("Claims_InProcess");
                        }
                    }
                    else
                    {
                        managedClaim.managedClaimResponse.DraftNumber = Localization.SharedLocalization.GetString("Claims_InProcess");
                    }
                    // A successful response reveals the icon row, copies the claim number, service
                    // dates and provider into the response, and sets each icon from the response
                    // state. Any other status shows a failure popup instead.
                    if (managedClaim != null && managedClaim.ManagedClaimServiceResponseStatus == ServiceResponseStatus.Success)
                    {
                        // performed on uiThread
                        Activity.RunOnUiThread(delegate
                        {
                            threeIcons.Visibility = ViewStates.Visible;
                            // Service dates are stored as yyyy-MM-dd, unlike the MM/dd/yy used on
                            // screen.
                            managedClaim.managedClaimResponse.ClaimNumber = claim.ID;
                            managedClaim.managedClaimResponse.FstSrvcDt = claim.DateOfService.ToString("yyyy-MM-dd");
                            managedClaim.managedClaimResponse.LstSrvcDt = claim.LastDateOfService.ToString("yyyy-MM-dd");
                            managedClaim.managedClaimResponse.ProvNm = claim.Provider;
                            isMarkPaidClicked = managedClaim.managedClaimResponse.MarkPaid;
                            setupMarkPaidButton(isMarkPaidClicked);

                            // A note counts as present only when it is non-null and non-empty;
                            // that choice shows or hides the note panel.
                            isNoteClicked = managedClaim.managedClaimResponse.ClaimNote != null && managedClaim.managedClaimResponse.ClaimNote.Length > 0;
                            setNoteLayout(isNoteClicked, managedClaim);

                            isFlagClicked = managedClaim.managedClaimResponse.FollowUp;
                            setupFlagButton(isFlagClicked);
                        });
                    }
                    else
                    {
                        // performed on uiThread
                        Activity.RunOnUiThread(delegate
                       {
                           // The popup wording depends on whether a user action started the
                           // request or the initial load did.
                           if (updatingManagedClaim)
                           {
                               ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_ServiceNotAvailable"), Localization.SharedLocalization.GetString("Claims_ServiceUnableUpdated"));
                           }
                           else
                           {
                               ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_ServiceNotAvailable"), Localization.SharedLocalization.GetString("Claims_ServiceUnableManaged"));
                           }
                       });
                    }
                }
                catch (Exception ex)
                {
                    //eat it , oh well..nothing good happened, do nothing
                }
            };
            // With a null claim detail the null-conditional count is null and the comparison is
            // false, so no managed claim is created.
            if (claim.medicalClaimDetail?.manageClaim.Count > 0)
            {
                //show the progress bar , fetching managedclaim
                this.uiNonAccessible(Localization.SharedLocalization.GetString("Claims_FetchingManagedClaim"));

                // Created only on the first call, so later calls keep the same object and its
                // current state.
                if (managedClaim == null)
                {
                    if (claim?.medicalClaimDetail?.claimPayments.Count > 0)
                    {
                        if (claim?.medicalClaimDetail?.claimPayments[0]?.checkPayment?.draftNumber != null)
                        {
                            managedClaim = new ManagedClaim(claim.ID, claim?.medicalClaimDetail?.claimPayments[0]
                                ?.checkPayment
                                ?.draftNumber);
                        }
                        else
                        {
                            managedClaim = new ManagedClaim(claim.ID, Localization.SharedLocalization.GetString("Claims_InProcess"));
                        }
                    }
                    else
                    {
                        managedClaim = new ManagedClaim(claim.ID,
                            Localization.SharedLocalization.GetString("Claims_InProcess"));
                    }
                }
                // Dismisses the dialog opened a few lines above. The handler also closes the
                // loading dialog when a response arrives.
                this.uiAccessible();

                if (managedClaim != null)
                {
                    // Removes, then adds, the handler just built.
                    managedClaim.NewManagedClaimReceived -= myDelegate;
                    managedClaim.NewManagedClaimReceived += myDelegate;
                }
            }

            // Each call to this method adds one more handler to each button.
            buttonFlag.Click += delegate { flag_Click(); };
            buttonNote.Click += delegate { note_Click(); };
            buttonMarkPaid.Click += delegate { markPaid_Click(); };
        }

        /// <summary>
        /// Sends the opposite of the current flag state. The icon repaints only when the managed
        /// claim raises its event, which copies the new state back into isFlagClicked.
        /// </summary>
        async Task flag_Click()
        {
            /* Adobe Tracking */
            Analytics.TrackAction("submit claims", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:claim action", "dordedex:health4me:claims:claim details", "flag"));

            this.uiNonAccessible(Localization.SharedLocalization.GetString("Claims_UpdatingClaim"));
            // Marks this as an update so a failed response shows the update-failure text.
            updatingManagedClaim = true;
            await managedClaim.setFlagged(!isFlagClicked);
            uiAccessible();
        }

        /// <summary>
        /// Toggles the paid mark the same way the flag toggles: the request sends the negated
        /// state, and the event handler repaints the icon.
        /// </summary>
        async Task markPaid_Click()
        {
            /* Adobe Tracking */
            Analytics.TrackAction("submit claims", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:claim action", "dordedex:health4me:claims:claim details", "mark paid"));

            this.uiNonAccessible(Localization.SharedLocalization.GetString("Claims_UpdatingClaim"));
            updatingManagedClaim = true;
            await managedClaim.setPaid(!isMarkPaidClicked);
            buttonMarkPaid.GetDrawableState();
            uiAccessible();
        }

        /// <summary>
        /// Opens the note editor, preloaded with the current note, through the host activity.
        /// Because the host activity starts it, the result reaches this fragment's OnActivityResult
        /// only if that activity passes it on.
        /// </summary>
        void note_Click()
        {
            /* Adobe Tracking */
            Analytics.TrackAction("submit claims", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:claim action", "dordedex:health4me:claims:claim details", "note"));

            Intent intent = new Intent(activity, typeof(ClaimDetailsCreateNoteActivity));
            intent.PutExtra("managedClaimNote", managedClaim.managedClaimResponse.ClaimNote);
            activity.StartActivityForResult(intent, ClaimsDetailFragment.create_note_request);
        }

        /// <summary>
        /// Handles two request codes: an Ok note result saves the returned "note" text, and an Ok
        /// payment result reloads the claim. Cancelled results do nothing.
        /// </summary>
        public override async void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            if (requestCode == ClaimsDetailFragment.create_note_request)
            {
                if (resultCode == Result.Ok)
                {
                    this.uiNonAccessible(Localization.SharedLocalization.GetString("Claims_UpdatingClaim"));
                    updatingManagedClaim = true;
                    String note = data.GetStringExtra("note");
                    await managedClaim.setNote(note);
                    uiAccessible();
                }
            }
            else if (requestCode == ClaimsDetailFragment.payment_complete_reload)
            {
                if (resultCode == Result.Ok)
                {
                    // A missing "state" extra reads as 1, which counts as success only if the
                    // success state's numeric value is 1.
                    int state = data.GetIntExtra("state", 1);
                    if (state == (int)WebViewFragmentExitState.WebViewFragmentExitStateSuccess)
                    {
                        //show the progress bar , fetching managedclaim
                        this.uiNonAccessible(Localization.SharedLocalization.GetString("Claims_ReloadingClaim"));
                        CTS = null;
                        CTS = new CancellationTokenSource();
                        // Reloads by claim ID with the general claim service, then refreshes only
                        // the fields UpdateClaimUiFields covers.
                        var claimDetailServiceResponse = await this.claimService.GetClaimDetails(CTS.Token, this.claimDetails.ID);

                        try
                        {
                            // A token cancelled by OnDestroy skips every callback, so no views are
                            // touched after the fragment is gone.
                            if (!CTS.IsCancellationRequested)
                            {
                                claimDetailServiceResponse.OnSuccess(obj =>
                                {
                                    this.claimDetails = obj;
                                    UpdateClaimUiFields();
                                    this.uiAccessible();
                                }).OnError(obj =>
                                {
                                    this.uiAccessible();

                                    ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_ServiceNotAvailable"), Localization.SharedLocalization.GetString("Common_ServiceUnavailable"));

                                }).OnInvalidSession(() =>
                                 {
                                     MainApp.Me.HandleSessionExpired(this.Activity);
                                 }).OnError((ex) =>
                                 {
                                     this.uiAccessible();

                                     ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_ServiceNotAvailable"), Localization.SharedLocalization.GetString("Common_ServiceUnavailable"));

                                 });
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    else
                    {
                        // An Ok result that does not report success still shows the
                        // service-unavailable popup.
                        this.ClaimServiceCallFailPopup(Localization.SharedLocalization.GetString("Common_ServiceNotAvailable"), Localization.SharedLocalization.GetString("Common_ServiceUnavailable"));
                    }
                }
            }
        }

        /// <summary>
        /// Sets the selected state, a tinted background and the spoken description. Screen readers
        /// hear "not selected" before the label when the flag is off, and the action is announced
        /// as a toggle.
        /// </summary>
        private void setupFlagButton(bool isFlagged)
        {
            buttonFlag.Selected = isFlagged;
            // A new drawable is built each time from the shared SVG, with the flag color when on
            // and the common unselected color when off.
            buttonFlag.Background = (isFlagged) ? new SelectedEffectStateListDrawable(flagSvg, ContextCompat.GetColor(Activity, Resource.Color.icon_flag_selected)) : new SelectedEffectStateListDrawable(flagSvg, ContextCompat.GetColor(Activity, Resource.Color.icon_unselected));
            if (isFlagged)
            {
                buttonFlag.ContentDescription = Localization.SharedLocalization.GetString("Claims_ClaimDetail") + " " + Localization.SharedLocalization.GetString("Claims_Flag");
            }
            else
            {
                buttonFlag.ContentDescription = Localization.SharedLocalization.GetString("Common_NotSelected") + " " + Localization.SharedLocalization.GetString("Claims_ClaimDetail") + " " + Localization.SharedLocalization.GetString("Claims_Flag");
            }
            ViewCompat.SetAccessibilityDelegate(buttonFlag, new CustomAccessibilityActionText(Localization.SharedLocalization.GetString("Common_Toggle")));
        }

        /// <summary>
        /// Besides tinting the icon, this shows or hides the note panel. The accessibility action
        /// reads as editing when a note exists and as adding when none does.
        /// </summary>
        private void setNoteLayout(bool hasNote, ManagedClaim noteManagedClaim)
        {
            buttonNote.Selected = hasNote;
            buttonNote.Background = (hasNote) ? new SelectedEffectStateListDrawable(noteSvg, ContextCompat.GetColor(Activity, Resource.Color.icon_note_selected)) : new SelectedEffectStateListDrawable(noteSvg, ContextCompat.GetColor(Activity, Resource.Color.icon_unselected));

            if (hasNote)
            {
                claimNoteLayout.Visibility = ViewStates.Visible;
                // The panel text comes from the managed claim passed in, which is the fragment's
                // own managedClaim.
                claimNoteValueTextView.Text = noteManagedClaim.managedClaimResponse.ClaimNote;
                buttonNote.ContentDescription = Localization.SharedLocalization.GetString("Claims_ClaimDetail") + " " + Localization.SharedLocalization.GetString("Claims_Note");
                ViewCompat.SetAccessibilityDelegate(buttonNote, new CustomAccessibilityActionText(Localization.SharedLocalization.GetString("Claims_EditNote")));
            }
            else
            {
                claimNoteLayout.Visibility = ViewStates.Gone;
                buttonNote.ContentDescription = Localization.SharedLocalization.GetString("Common_NotSelected") + " " + Localization.SharedLocalization.GetString("Claims_ClaimDetail") + " " + Localization.SharedLocalization.GetString("Claims_Note");
                ViewCompat.SetAccessibilityDelegate(buttonNote, new CustomAccessibilityActionText(Localization.SharedLocalization.GetString("Claims_AddNote")));
            }
        }

        /// <summary>
        /// Same pattern as the flag button, with the mark-paid color and a toggle action.
        /// </summary>
        private void setupMarkPaidButton(bool isMarkPaid)
        {
            buttonMarkPaid.Selected = isMarkPaid;
            buttonMarkPaid.Background = (isMarkPaid) ? new SelectedEffectStateListDrawable(markPaidSvg, ContextCompat.GetColor(Activity, Resource.Color.icon_mark_paid_selected)) : new SelectedEffectStateListDrawable(markPaidSvg, ContextCompat.GetColor(Activity, Resource.Color.icon_unselected)); ;

            if (isMarkPaid)
            {
                buttonMarkPaid.ContentDescription = Localization.SharedLocalization.GetString("Claims_ClaimDetail") + Localization.SharedLocalization.GetString("Claims_MarkPaid");
            }
            else
            {
                buttonMarkPaid.ContentDescription = Localization.SharedLocalization.GetString("Common_NotSelected") + " " + Localization.SharedLocalization.GetString("Claims_ClaimDetail") + " " + Localization.SharedLocalization.GetString("Claims_MarkPaid");
            }
            ViewCompat.SetAccessibilityDelegate(buttonMarkPaid, new CustomAccessibilityActionText(Localization.SharedLocalization.GetString("Common_Toggle")));
        }

        /// <summary>
        /// Looks up every view, sets the static localized labels and the initial icon drawables,
        /// and hooks the payment and EOB click handlers. It runs from OnCreateView, before any
        /// claim data exists.
        /// </summary>
        public void InitializeViews(View view)
        {
            //claim type 
            claimTypeLable = view.FindViewById<TextView>(Resource.Id.claimTypeLable);
            claimTypeValue = view.FindViewById<TextView>(Resource.Id.claimTypeValue);

            providerNamelabel = view.FindViewById<TextView>(Resource.Id.providerNamelabel);
            providerName = view.FindViewById<TextView>(Resource.Id.providerName);

            patientNamelabel = view.FindViewById<TextView>(Resource.Id.patientNamelabel);
            patientName = view.FindViewById<TextView>(Resource.Id.patientName);

            providerIDLabel = view.FindViewById<TextView>(Resource.Id.providerIDLabel);
            providerID = view.FindViewById<TextView>(Resource.Id.providerID);

            dateOccurredLabel = view.FindViewById<TextView>(Resource.Id.dateOccurredLabel);
            dateOccurred = view.FindViewById<TextView>(Resource.Id.dateOccurred);

            dateProcessedLabel = view.FindViewById<TextView>(Resource.Id.dateProcessedLabel);
            dateProcessed = view.FindViewById<TextView>(Resource.Id.dateProcessed);

            appliedDeductableLabel = view.FindViewById<TextView>(Resource.Id.appliedDeductableLabel);
            appliedDeductable = view.FindViewById<TextView>(Resource.Id.appliedDeductable);

            billedAmountLabel = view.FindViewById<TextView>(Resource.Id.billedAmountLabel);
            billedAmount = view.FindViewById<TextView>(Resource.Id.billedAmount);

            //paid by plan
            paidByPlanLabel = view.FindViewById<TextView>(Resource.Id.paidByPlanLabel);
            paidByPlan = view.FindViewById<TextView>(Resource.Id.paidByPlan);

            //plan discount
            planDiscountLabel = view.FindViewById<TextView>(Resource.Id.planDiscountLabel);
            planDiscount = view.FindViewById<TextView>(Resource.Id.planDiscount);

            youMayOwe = view.FindViewById<TextView>(Resource.Id.youMayOwe);

            statusLabel = view.FindViewById<TextView>(Resource.Id.statusLabel);
            statusValue = view.FindViewById<TextView>(Resource.Id.statusValue);

            respLabel = view.FindViewById<TextView>(Resource.Id.respLabel);
            respValue = view.FindViewById<TextView>(Resource.Id.respValue);

            paidPharmacyLabel = view.FindViewById<TextView>(Resource.Id.paidPharmacyLabel);
            paidPharmacyValue = view.FindViewById<TextView>(Resource.Id.paidPharmacyValue);

            paidPharmacyRow = view.FindViewById<TableRow>(Resource.Id.paidPharmacyRow);
            yourRespRow = view.FindViewById<TableRow>(Resource.Id.yourRespRow);
            processDateRow = view.FindViewById<TableRow>(Resource.Id.processDateRow);

            //hr
            paidByHRARow = view.FindViewById<TableRow>(Resource.Id.paidByHRARow);
            paidByFSARow = view.FindViewById<TableRow>(Resource.Id.paidByFSARow);

            paidByHRAValueTextView = view.FindViewById<TextView>(Resource.Id.paidByHRAValueTextView);
            paidByFSAValueTextView = view.FindViewById<TextView>(Resource.Id.paidByFSAValueTextView);

            totalPaidToProviderValueLabelView = view.FindViewById<TextView>(Resource.Id.totalPaidToProviderValueLabelView);
            totalPaidToProviderValueTextView = view.FindViewById<TextView>(Resource.Id.totalPaidToProviderValueTextView);


            paidOnlineValueTextView = view.FindViewById<TextView>(Resource.Id.paidOnlineValueTextView);

            //paid by hra
            paidByHRATextview = view.FindViewById<TextView>(Resource.Id.paidByHRATextview);
            //paid by fsa
            paidByFSATextview = view.FindViewById<TextView>(Resource.Id.paidByFSATextview);

            claimsPaidOnlineLabel = view.FindViewById<TextView>(Resource.Id.claimsPaidOnlineLabel);

            //flag
            flagTextview = view.FindViewById<TextView>(Resource.Id.flagTextview);

            //note
            noteTextview = view.FindViewById<TextView>(Resource.Id.noteTextview);

            //mark paid
            markPaidTextview = view.FindViewById<TextView>(Resource.Id.markPaidTextview);

            //claim note
            claimNoteTitleTextView = view.FindViewById<TextView>(Resource.Id.claimNoteTitleTextView);

            //three icons Flag,Note,Mark paid
            threeIcons = view.FindViewById<LinearLayout>(Resource.Id.threeIcons);
            // The icon row stays hidden until a managed claim responds with success.
            threeIcons.Visibility = ViewStates.Gone;

            //eob link 
            claimEOBLinkRow = view.FindViewById<TableRow>(Resource.Id.claimEOBLinkRow);
            claimEOBlinklabel = view.FindViewById<TextView>(Resource.Id.claimEOBlinklabel);

            //note
            claimNoteValueTextView = view.FindViewById<TextView>(Resource.Id.claimNoteValueTextView);

            claimNoteLayout = view.FindViewById<LinearLayout>(Resource.Id.claimNoteLayout);
            // The title bar is an included layout, so its title view is found inside it.
            View claimTitleBar = view.FindViewById<View>(Resource.Id.claimDetailTitle);
            ((TextView)claimTitleBar.FindViewById(Resource.Id.titleBarTitle)).Text = Localization.SharedLocalization.GetString("Claims_ClaimDetail");

            buttonPaymentHelp = view.FindViewById<Button>(Resource.Id.buttonPaymentHelp);
            buttonMakePayment = view.FindViewById<Button>(Resource.Id.buttonMakePayment);
            // Help gets the brand's negative button style and payment the positive one.
            BrandManager.SetStandardNegativeButtonDrawable(buttonPaymentHelp, Activity);
            BrandManager.SetStandardPositiveButtonDrawable(buttonMakePayment, Activity);

            buttonFlag = view.FindViewById<Button>(Resource.Id.buttonFlag);
            buttonNote = view.FindViewById<Button>(Resource.Id.buttonNote);
            buttonMarkPaid = view.FindViewById<Button>(Resource.Id.buttonMarkPaid);

            // Loaded at the natural size and fitted. These drawables are kept in fields because
            // each setup method wraps them again.
            flagSvg = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.flag, 0, 0, null, true, SvgFillMode.Fit);
            buttonFlag.Background = flagSvg;
            buttonFlag.ContentDescription = Localization.SharedLocalization.GetString("Claims_ClaimDetail") + Localization.SharedLocalization.GetString("Claims_Flag");
            noteSvg = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.note, 0, 0, null, true, SvgFillMode.Fit);
            buttonNote.Background = noteSvg;
            buttonNote.ContentDescription = Localization.SharedLocalization.GetString("Claims_ClaimDetail") + Localization.SharedLocalization.GetString("Claims_Note");
            markPaidSvg = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.paid, 0, 0, null, true, SvgFillMode.Fit);
            buttonMarkPaid.Background = markPaidSvg;
            buttonMarkPaid.ContentDescription = Localization.SharedLocalization.GetString("Claims_ClaimDetail") + Localization.SharedLocalization.GetString("Claims_MarkPaid");  

            // Payment click handlers are attached once, here. The icon handlers are attached in
            // checkManagedClaim.
            buttonPaymentHelp.Click += PaymentHelpClick;
            buttonMakePayment.Click += MakePaymentsClick;
            // Legacy users lose the whole header. Otherwise, third-party providers get the payment
            // buttons hidden right away.
            if (Configuration.SharedConfiguration.IsLegacyDorlezoUser())
            {
                (view.FindViewById<LinearLayout>(Resource.Id.claimDetailsHeader)).Visibility = ViewStates.Gone;
            }
            else if (Configuration.SharedConfiguration.User.UserType == UserType.ThirdPartyProvider)
            {
                HidePaymentButtons();
            }


            claimTypeLable.Text = Localization.SharedLocalization.GetString("Claims_ClaimType");
            providerNamelabel.Text = Localization.SharedLocalization.GetString("Claims_Provider");
            providerIDLabel.Text = Localization.SharedLocalization.GetString("Claims_ClaimNumber");
            patientNamelabel.Text = Localization.SharedLocalization.GetString("Claims_Patient");
            dateOccurredLabel.Text = Localization.SharedLocalization.GetString("Claims_DateOfServiceText");
            statusLabel.Text = Localization.SharedLocalization.GetString("Claims_Status");
            dateProcessedLabel.Text = Localization.SharedLocalization.GetString("Claims_DateProcessed");
            billedAmountLabel.Text = Localization.SharedLocalization.GetString("Claims_AmountBilled");
            paidByPlanLabel.Text = Localization.SharedLocalization.GetString("Claims_PaidByPlan");
            // This label is later overwritten for dental claims and by the claim's own label for
            // others.
            planDiscountLabel.Text = Localization.SharedLocalization.GetString("Claims_PlanDiscount");
            appliedDeductableLabel.Text = Localization.SharedLocalization.GetString("Claims_AppliedToDeductible");
            respLabel.Text = Localization.SharedLocalization.GetString("Claims_YourResponsibility");
            paidPharmacyLabel.Text = Localization.SharedLocalization.GetString("Claims_PaidAtPharmacy");
            paidByHRATextview.Text = Localization.SharedLocalization.GetString("Claims_PaidByHRA");
            paidByFSATextview.Text = Localization.SharedLocalization.GetString("Claims_PaidByFSA");
            totalPaidToProviderValueLabelView.Text = Localization.SharedLocalization.GetString("Claims_TotalPaidToProvider");
            claimsPaidOnlineLabel.Text = Localization.SharedLocalization.GetString("Claims_PaidOnline");
            flagTextview.Text = Localization.SharedLocalization.GetString("Claims_Flag");
            noteTextview.Text = Localization.SharedLocalization.GetString("Claims_Note");
            markPaidTextview.Text = Localization.SharedLocalization.GetString("Claims_MarkPaid");
            claimNoteTitleTextView.Text = Localization.SharedLocalization.GetString("Claims_ClaimNotes");
            buttonPaymentHelp.Text = Localization.SharedLocalization.GetString("Claims_PaymentHelp");
            buttonMakePayment.Text = Localization.SharedLocalization.GetString("Claims_MakeAPayment");

            claimEOBlinklabel.Text = Localization.SharedLocalization.GetString("Claims_ExplanationOfBenefits");
            // Styled in the brand's primary color and underlined so the row reads as a link.
            claimEOBlinklabel.SetTextColor(BrandManager.GetPrimaryColor());
            claimEOBlinklabel.PaintFlags = claimEOBlinklabel.PaintFlags | Android.Graphics.PaintFlags.UnderlineText;
            claimEOBlinklabel.Click += ShowEOBDocument;
            // Starts hidden; ShowEOBLink reveals it once claim data is loaded.
            claimEOBLinkRow.Visibility = ViewStates.Gone;
            eobFilePath = null;
        }


        private void PaymentHelpClick(object sender, EventArgs e)
        {
            // Opens the payment web view in help mode; no result is expected back.
            Intent intent = new Intent(Activity, typeof(InstamedWebViewActivity));
            intent.PutExtra("InstamedViewType", (int)InstamedViewType.InstamedViewTypeHelp);
            StartActivity(intent);
        }

        /// <summary>
        /// Shows the EOB row when the claim lists at least one EOB document, and hides it
        /// otherwise.
        /// </summary>
        private void ShowEOBLink()
        {
            var eobDocuments = claimDetails.GetEOBDocumentInfo();
            if (eobDocuments.Count() > 0)
            {
                claimEOBLinkRow.Visibility = ViewStates.Visible;
            }
            else
            {
                claimEOBLinkRow.Visibility = ViewStates.Gone;
            }
        }


        /// <summary>
        /// click method for view EOB document
        /// </summary>
        private async void ShowEOBDocument(object sender, EventArgs e)
        {
            // Only the first EOB document is fetched. The claim type goes along with its info.
            List<ClaimDocumentInfo> eobDocuments = claimDetails.GetEOBDocumentInfo();
            if (eobDocuments.Count() > 0)
            {
                this.uiNonAccessible(Localization.SharedLocalization.GetString("Common_Loading..."));
                var claimDocumentInfo = eobDocuments[0];
                this.CTS = new CancellationTokenSource();
                var task = await claimService.GetClaimDocument(this.CTS.Token, claimDocumentInfo, this.claimDetails.ClaimType);
                // The loading dialog closes before the result is handled, so both the viewer and
                // the error alert appear without it.
                uiAccessible();
                task.OnSuccess((data) =>
                {
                    showEOB(data);

                }).OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(this.Activity);
                }).OnError((ex) =>
                {
                    // DismissAlertOnly keeps the activity open after an EOB error.
                    ShowAlert(this.Activity, Localization.SharedLocalization.GetString("Common_Error"),
                        Localization.SharedLocalization.GetString("Claims_EOB_Error"),
                        Localization.SharedLocalization.GetString("Common_OK"), DismissAlertOnly, "", null);
                });

            }
        }

        /// <summary>
        /// Writes the returned PDF bytes to a temp file named after the claim ID, overwriting any
        /// earlier copy for the same claim. It then opens the file in an external viewer through a
        /// content URI. Empty bytes show the EOB error instead.
        /// </summary>
        private void showEOB(ClaimEOBImage claimEob)
        {
            if (claimEob.documentImage.Length > 0)
            {
                eobFilePath = new Java.IO.File(FileUtils.GetDefaultDirectoryForTempFiles(activity),
                    "ExplanationOfBenefit_" + this.claimDetails.ID + ".pdf");
                eobFilePath.SetWritable(true);
                // A failed write is swallowed, and the code still tries to open the file.
                try
                {
                    if (eobFilePath != null)
                    {
                        Java.IO.FileOutputStream fileOutput = new Java.IO.FileOutputStream(eobFilePath);
                        fileOutput.Write(claimEob.documentImage);
                        fileOutput.Flush();
                        fileOutput.Close();
                    }
                }
                catch (Exception ex)
                {
                }

                // The authority is the package name plus ".fileprovider", which must match a
                // FileProvider declared in the app manifest or GetUriForFile throws.
                var uri = FileProvider.GetUriForFile(activity, Android.App.Application.Context.PackageName + ".fileprovider",
                    eobFilePath);

                Intent viewDocumentIntent = new Intent(Intent.ActionView);
                viewDocumentIntent.SetDataAndType(uri, "application/pdf");
                // Read permission is granted on the intent flag so the external viewer can open
                // the content URI. NewTask is set because the start may not come from a task.
                activity.GrantUriPermission(Android.App.Application.Context.PackageName + ".fileprovider", uri, ActivityFlags.GrantReadUriPermission);
                viewDocumentIntent.SetFlags(ActivityFlags.GrantReadUriPermission | ActivityFlags.NewTask);

                // The viewer opens only while the fragment is still attached; a null Context means
                // the user left during the download.
                if (Context != null)
                {
                    try
                    {
                        /* Adobe Tracking */
                        Analytics.TrackState("dordedex:health4me:claims:claim details:eob", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:claims:claim details:eob"));
                        activity.StartActivity(viewDocumentIntent);
                    }
                    catch (System.Exception ex)
                    {
                        // A device with no app for application/pdf makes StartActivity throw, and
                        // this alert is shown instead.
                        this.ShowAlert(this.Activity, Localization.SharedLocalization.GetString("Common_Error"),
                        Localization.SharedLocalization.GetString("Claims_EOB_Error"),
                        Localization.SharedLocalization.GetString("Common_OK"), DismissAlertOnly, "", null);
                    }
                }
            }
            else
            {
                this.ShowAlert(this.Activity, Localization.SharedLocalization.GetString("Common_Error"),
                        Localization.SharedLocalization.GetString("Claims_EOB_Error"),
                        Localization.SharedLocalization.GetString("Common_OK"), DismissAlertOnly, "", null);
            }
        }
        /// <summary>
        /// Sends the current claim as JSON in the "claim" extra and starts the payment web view
        /// from the fragment itself, so the result comes back to this fragment's OnActivityResult
        /// under payment_complete_reload.
        /// </summary>
        private void MakePaymentsClick(object sender, EventArgs e)
        {
            //Adobe Tracking
            Analytics.TrackAction("make a payment", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:claims:make a payment", "dordedex:health4me:claims:claim details", ""));

            Intent intent = new Intent(Activity, typeof(InstamedWebViewActivity));
            String clickedClaim = JsonConvert.SerializeObject(claimDetails);
            intent.PutExtra("claim", clickedClaim);
            intent.PutExtra("InstamedViewType", (int)InstamedViewType.InstamedViewTypePayClaim);
            StartActivityForResult(intent, payment_complete_reload);
        }

        /// <summary>
        /// Shows a modal, non-cancelable message whose only button just closes it. It is skipped
        /// when the host activity field is unset, and the dialog is kept local, so the alert
        /// dismiss methods do not affect it.
        /// </summary>
        private void ClaimServiceCallFailPopup(string title, string message)
        {
            if (activity != null)
            {
                var alert = new Android.App.AlertDialog.Builder(activity);
                alert.SetCancelable(false);
                alert.SetTitle(title);
                alert.SetMessage(message);
                alert.SetPositiveButton(Localization.SharedLocalization.GetString("Common_Okay"), (senderAlert, args) =>
                {
                    doNothing();
                });
                var dialog = (Dialog)alert.Create();
                dialog.SetCanceledOnTouchOutside(false);
                dialog.Show();
            }
        }

        private void doNothing() { }

        /// <summary>
        /// Closes the loading dialog if one is showing. It is safe to call when none was opened.
        /// </summary>
        private void uiAccessible()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
            }
        }

        /// <summary>
        /// Builds and shows a fresh loading dialog and stores it in the single field. A second call
        /// before the first is dismissed replaces the reference, so only the newest dialog can be
        /// closed through uiAccessible.
        /// </summary>
        private void uiNonAccessible(string message)
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, message, BrandManager.GetPrimaryColor());
            loadingIndicatorDialog.Show();
        }

        /// <summary>
        /// Closes the loading dialog, cancels the latest request so its callbacks are skipped, and
        /// deletes the temp EOB file before base cleanup. Delete errors are ignored.
        /// </summary>
        public override void OnDestroy()
        {
            if (loadingIndicatorDialog != null && loadingIndicatorDialog.IsShowing)
            {
                loadingIndicatorDialog.Dismiss();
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
                catch (System.Exception ex)
                {
                }
            }
            base.OnDestroy();
        }

        /// <summary>
        /// Builds the alert through the shared helper and keeps it in the dialog field, so the two
        /// dismiss actions below can find and close it.
        /// </summary>
        public void ShowAlert(Android.App.Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);

            dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Closes the current alert together with the loading dialog and leaves the screen open. It
        /// does nothing when no alert is showing.
        /// </summary>
        private void DismissAlertOnly()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
                loadingIndicatorDialog.Dismiss();
            }
        }

        /// <summary>
        /// Same as DismissAlertOnly but also finishes the host activity; it is used when the claim
        /// details cannot be loaded.
        /// </summary>
        private void DismissAlert()
        {
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
                loadingIndicatorDialog.Dismiss();
                Activity.Finish();
            }
        }
    }
}
