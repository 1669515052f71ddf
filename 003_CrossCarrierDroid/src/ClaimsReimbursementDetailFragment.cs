/*
 * Shows one reimbursement's payment details above a list of the claims it paid, plus a total row.
 * The hosting activity sets Reimbursement before the fragment is attached. OnCreateView looks up
 * every label and value view, then fills them and wires a ClaimsReimbursementSummaryAdapter whose
 * ItemClick leads to GoToClaimDetailClicked. A claim whose type code is "M" opens
 * ClaimDetailsActivity directly. Any other claim shows a two-button alert, and its positive button
 * opens a web view for the claim's service request. The shown alert is kept in a field so the
 * close button can dismiss it.
 */
using System;
using Android.Support.V4.App;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;

namespace CrossCarrier.Droid
{
    public class ClaimsReimbursementDetailFragment : Fragment
    {
        private Services.IClaimService claimService;

        private TextView paidAmountValueTextView;
        private TextView issueDateValueTextView;
        private TextView paymentTypeValueTextView;
        private TextView checkNumberValueTextView;
        private TextView headerTextView;
        private TextView checkNumberLabelTextView;
        private TextView paidAmountLabelTextView;
        private TextView issueDateLabelTextView;
        private TextView paymentTypeLabelTextView;

        private RecyclerView claimSummaryRecyclerView;

        /// <summary>
        /// Holds the most recent alert created by ShowAlert; each call overwrites it, and
        /// DismissAlert closes whatever it points to.
        /// </summary>
        private Android.App.AlertDialog dialog;
        private Android.App.AlertDialog loadingIndicatorDialog;

        /// <summary>
        /// Must be set before OnCreateView runs. PopulateReimbursement dereferences it and calls
        /// Trim on its PaidCurrency, PaymentType and PaymentRefNum without null checks.
        /// </summary>
        public Model.Claims.Reimbursement Reimbursement { get; set; }
        /// <summary>
        /// Day without a leading zero, abbreviated month name in the current culture, four-digit
        /// year.
        /// </summary>
        private const string DATE_FORMAT = "d MMM yyyy";

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            claimService = App.Resolve<Services.IClaimService>();
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view to the
            // container itself.
            View rootView = inflater.Inflate(Resource.Layout.fragment_claims_reimbursement_detail, container, false);

            paidAmountValueTextView = rootView.FindViewById<TextView>(Resource.Id.paidAmountValue);
            issueDateValueTextView = rootView.FindViewById<TextView>(Resource.Id.issueDateValue);
            paymentTypeValueTextView = rootView.FindViewById<TextView>(Resource.Id.paymentTypeValue);
            checkNumberValueTextView = rootView.FindViewById<TextView>(Resource.Id.checkNumberValue);
            claimSummaryRecyclerView = rootView.FindViewById<RecyclerView>(Resource.Id.claimSummaryRecyclerView);

            headerTextView = rootView.FindViewById<TextView>(Resource.Id.headerText);
            checkNumberLabelTextView = rootView.FindViewById<TextView>(Resource.Id.checkNumberLabel);
            paidAmountLabelTextView = rootView.FindViewById<TextView>(Resource.Id.paidAmountLabel);
            issueDateLabelTextView = rootView.FindViewById<TextView>(Resource.Id.issueDateLabel);
            paymentTypeLabelTextView = rootView.FindViewById<TextView>(Resource.Id.paymentTypeLabel);

            // Both fill methods write to the fields assigned above, so they must run after every
            // FindViewById lookup.
            PopulateText();
            PopulateReimbursement();
            return rootView;
        }

        private void PopulateText()
        {
            paidAmountLabelTextView.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementPaidAmount");
            issueDateLabelTextView.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementIssueDate");
            paymentTypeLabelTextView.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementPaymentType");
        }

        private void PopulateReimbursement()
        {
            // The header reuses the same localized title string the activity puts in the toolbar.
            headerTextView.Text = Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailTitle");
            headerTextView.SetTypeface(null, Android.Graphics.TypefaceStyle.Bold);

            // Currency is trimmed and joined to the amount with one space. For example, a
            // PaidCurrency of "USD " and a PaidAmount of 12.50 display as "USD 12.50".
            paidAmountValueTextView.Text = Reimbursement.PaidCurrency.Trim() + " " + Reimbursement.PaidAmount;
            // IssueDate goes through Convert.ToDateTime and is then rewritten with DATE_FORMAT, so
            // the screen shows one date style whatever form the model carries.
            var date = Convert.ToDateTime(Reimbursement.IssueDate);
            var newIssueDate = date.ToString(DATE_FORMAT);
            issueDateValueTextView.Text = newIssueDate;
            paymentTypeValueTextView.Text = Reimbursement.PaymentType.Trim();
            checkNumberValueTextView.Text = Reimbursement.PaymentRefNum.Trim();
            // The label uses the untrimmed PaymentType followed by " # ", so a type of "Check"
            // gives the label "Check # " next to the trimmed reference number.
            checkNumberLabelTextView.Text = Reimbursement.PaymentType+" # ";


            // The adapter gets the claim list for its rows and the whole reimbursement for its
            // footer total. A new adapter is built on each view creation, so the ItemClick handler
            // is attached once per adapter.
            var ReimbursementSummaryAdapter = new ClaimsReimbursementSummaryAdapter();
            var layoutManager = new LinearLayoutManager(Activity);
            claimSummaryRecyclerView.SetLayoutManager(layoutManager);
            ReimbursementSummaryAdapter.ReimbursedClaims = Reimbursement.ReimbursedClaims;
            ReimbursementSummaryAdapter.Reimbursement = Reimbursement;
            ReimbursementSummaryAdapter.ItemClick += GoToClaimDetailClicked;
            claimSummaryRecyclerView.SetAdapter(ReimbursementSummaryAdapter);
            // Called after SetAdapter so the list draws with both properties already assigned.
            ReimbursementSummaryAdapter.NotifyDataSetChanged();
        }

        private async void GoToClaimDetailClicked(object sender, Model.Claims.ReimbursedClaim e)
        {
           // ToUpper makes the test case-insensitive, so "m" and "M" both take the direct path to
           // claim details.
           if (e.ClaimTypeCode.ToUpper() != "M")
            {
                // The positive button captures the clicked claim's id and passes it to
                // OpenServiceDetails; the negative button only closes this alert through
                // DismissAlert.
                ShowAlert(Activity, Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailUnavailableTitle"),
                            Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailGoToClaimDetailMessage"),
                            Localizations.Localization.SharedLocalization.GetString("Claims_Global_ReimbursementDetailSubmitQuestion"),
                                                                      () => { OpenServiceDetails(e.ZalrozoClaimId); },
             Localizations.Localization.SharedLocalization.GetString("Common_Close"),
                                                                      DismissAlert);
            }
            else
            {
                // The extras are read by ClaimDetailsActivity by key. The claim id is stored under
                // "uhgcid" and DepSeqNbr under "depSeqNo", so these key names must match what that
                // activity reads.
                var intent = new Android.Content.Intent(Activity, typeof(ClaimDetailsActivity));
                intent.PutExtra("isRxClaim", false);
                intent.PutExtra("isFromReimbursement", true);
                intent.PutExtra("uhgcid", e.ZalrozoClaimId);
                intent.PutExtra("depSeqNo", e.DepSeqNbr);
                Activity.StartActivity(intent);
            }
        }

        private void OpenServiceDetails(string id)
        {
            // Inserts the claim id into the GET_CLAIM_SERVICE_REQUEST format string to get a path,
            // then asks EnvManager for the full URL for that path.
            string claimStatusUrl = EnvManager.Instance.GetGlobalUrlForPath(string.Format(WebViewConstants.Global.GET_CLAIM_SERVICE_REQUEST, id));
            Android.Content.Intent intent = new Android.Content.Intent(Activity, typeof(GlobalMemberWebViewActivity));
            intent.PutExtra("WebViewTitle", "Submit Question");
            intent.PutExtra("GlobalMeWebViewURL", claimStatusUrl);
            StartActivity(intent);
        }

        /// <summary>
        /// Builds the dialog through AlertUtils.BuildAlert, keeps it in the dialog field and shows
        /// it at once.
        /// </summary>
        public void ShowAlert(Android.App.Activity activity, string title, string message, string positiveButtonText, System.Action positiveButtonClicked, string negativeButtonText, System.Action negativeButtonClicked)
        {
            Android.App.AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message,
                                                                            positiveButtonText, positiveButtonClicked,
                                                                            negativeButtonText, negativeButtonClicked);
            dialog = builder.Create();
            dialog.Show();
        }

        private void DismissAlert()
        {
            // The null and IsShowing checks make this harmless when no alert was ever shown or the
            // current one is already closed.
            if (dialog != null && dialog.IsShowing)
            {
                dialog.Dismiss();
            }
        }
    }
}
