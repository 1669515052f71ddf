/*
 * Shows the detail of one claim in a fragment. On view creation it finds the layout's views,
 * styles the action buttons and starts one of two asynchronous loads, chosen by
 * IsFromReimbursement, each fetching a Claim from the claims service while a loading dialog is
 * shown. On success the claim fills the detail card, with the caller-supplied Claim summary as a
 * fallback for provider, location and status, and its related claim entries fill an expandable
 * list sized to its content. A failed load or a missing claim shows an alert whose OK closes the
 * hosting activity. The shared dialog field holds whichever alert was shown last, so it can be
 * closed on click or on destroy.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Model.Configuration;
using CrossCarrier.Services;
using Android.Net;

namespace CrossCarrier.Droid
{
    public class ClaimsDetailGlobalFragment : Fragment
    {
        //Fields
        public Claim claimDetails;
        /// <summary>
        /// Resolved in OnCreate and used by both load methods.
        /// </summary>
        private IClaimsReimbursementService claimsReimbursementService;
        /// <summary>
        /// Created anew by each load, hidden when that load finishes, and dismissed again by
        /// DismissAlert.
        /// </summary>
        private AlertDialog loadingIndicatorDialog;

        // UI References
        private TextView providerNameValue, claimNumberValue, patientValue, serviceDateValue, statusValue, locationServiceValue, billedAmountValue1, billedAmountValue2, estimateTextView;

        /// <summary>
        /// button1 is wired in setupUILayout but hidden there, and claimAssociateButton is shown in
        /// its place; button2 opens the submit-question page.
        /// </summary>
        private Button button1,button2;

        private ImageTextButton claimAssociateButton;

        // Dialog References (used for deconstructing and memory consumption
        private AlertDialog dialog;

        // Expandable ListView
        private ExpandableListView globalClaimsExpLV;
        /// <summary>
        /// Built from relatedClaimsDictionary each time the related list is initialised.
        /// </summary>
        private ClaimsDetailGlobalAdapter adapter;

        //RelatedInfoList
        private Dictionary<string, relatedClaimInformation> relatedClaimsDictionary;

        // Button registry
        private string clickedClaimString;

        /// <summary>
        /// Picks the load in OnCreateView: false fetches by ClaimKey, true fetches by UHGCID and
        /// DepSeqNo, so the caller must set these before the view is created.
        /// </summary>
        public bool IsFromReimbursement { get; set; }
        public string UHGCID { get; set; }
        public string DepSeqNo { get; set; }
        public string ClaimKey { get; set; }
        /// <summary>
        /// Summary claim supplied by the caller. Its provider is the only source of the provider
        /// name, and its country and status are used only when the loaded detail lacks them.
        /// </summary>
        public Model.Claim Claim { get; set; }

        /// <summary>
        /// The fragment lifecycle runs this before OnCreateView, so the service is resolved before
        /// any load starts.
        /// </summary>
        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            claimsReimbursementService = App.Resolve<IClaimsReimbursementService>();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.claim_fragment_global_detail, container, false);

            // The title is set only when the host is the shared toolbar activity; other hosts keep
            // their own title.
            if (Activity is BaseActivityActionBarActivity)
                (Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_Name"));

            // Views must be found before setupUILayout styles them and before a load writes to
            // them.
            setupUIReferences(view);
            setupUILayout();

            if (!IsFromReimbursement)
                LoadRemoteClaimDetails(ClaimKey);
            else
                LoadRemoteClaimDetails();

            return view;
        }

        private async void LoadRemoteClaimDetails(string claimKey)
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Claims_Global_ClaimDetailLoading"), BrandManager.GetPrimaryColor());
            loadingIndicatorDialog.Show();
            
            // A default token means this request cannot be cancelled.
            var resp = await claimsReimbursementService.GetGlobalClaimDetailsWithClaimKey(default(System.Threading.CancellationToken), claimKey);

            // A null payload leaves any earlier claimDetails in place, so the card is filled
            // whenever some claim is held.
            resp.OnSuccess(data =>
            {
                if (data != null)
                    claimDetails = data as Claim;

                if (claimDetails != null)
                {
                    InitializeClaimDetailCard();
                    InitializeRelatedClaimsList();
                }
                else
                    ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsTitle"), Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsMessage"), Localization.SharedLocalization.GetString("Common_OK"), () => { DismissAlert(); }, "", null);

                // Runs on both branches of the success path, after the card or the alert has been
                // set up.
                loadingIndicatorDialog.Hide();
            })
                .OnInvalidSession(() => { MainApp.Me.HandleSessionExpired(Activity); })
                .OnError(ex =>
                {
                    // The loading dialog is hidden before the alert is shown; the alert's OK goes
                    // through DismissAlert, which finishes the activity.
                    loadingIndicatorDialog.Hide();
                    ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsTitle"), Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsMessage"), Localization.SharedLocalization.GetString("Common_OK"), () => { DismissAlert(); }, "", null);
                });
        }

        /// <summary>
        /// Same flow as the key-based load, but it identifies the claim by UHGCID and DepSeqNo and
        /// uses different alert strings.
        /// </summary>
        private async void LoadRemoteClaimDetails()
        {
            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Claims_Global_ClaimDetailLoading"), BrandManager.GetPrimaryColor());
            loadingIndicatorDialog.Show();
            
            var resp = await claimsReimbursementService.GetGlobalClaimDetails(default(System.Threading.CancellationToken), UHGCID, DepSeqNo);

            resp.OnSuccess(data =>
            {
                if (data != null)
                    claimDetails = data as Claim;

                if (claimDetails != null)
                {
                    InitializeClaimDetailCard();
                    InitializeRelatedClaimsList();
                }
                else
                    ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_Global_DetailsTitleUnavailableToRetrieve"), Localization.SharedLocalization.GetString("Claims_UnableToRetrieveClaimDetails"), Localization.SharedLocalization.GetString("Common_OK"), () => { DismissAlert(); }, "", null);

                loadingIndicatorDialog.Hide();
            })
                .OnInvalidSession(() => { MainApp.Me.HandleSessionExpired(Activity); })
                .OnError(ex =>
                {
                    loadingIndicatorDialog.Hide();
                    ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_Global_DetailsTitleUnavailableToRetrieve"), Localization.SharedLocalization.GetString("Claims_UnableToRetrieveClaimDetails"), Localization.SharedLocalization.GetString("Common_OK"), () => { DismissAlert(); }, "", null);
                });
        }

        public override void OnResume()
        {
            base.OnResume();

            // Records the screen view on every resume, including returns from the dialer or the
            // web view.
            Com.Adobe.Mobile.Analytics.TrackState("dordedex:health4me:claims:claim details", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "dordedex:health4me:claims:claim details"));
        }

        public override void OnStart()
        {
            base.OnStart();
        }

        // UI Update methods

        private void InitializeClaimDetailCard()
        {
            // When claimDetails is null, only the two amount lines are blanked and the other
            // fields keep their layout text.
            if (claimDetails != null)
            {
                // The provider comes only from the summary Claim, never from the loaded detail.
                if (Claim != null && Claim.Provider != null)
                {
                    providerNameValue.Text = Claim.Provider;
                }
                // Location prefers the loaded detail and falls back to the summary's country; if
                // both are null the view keeps its previous text.
                if (claimDetails.Location != null)
                {
                    locationServiceValue.Text = claimDetails.Location; ;
                }
                else
                {
                    if (Claim != null && Claim.ClaimCountry != null)
                        locationServiceValue.Text = Claim.ClaimCountry;
                }
                claimNumberValue.Text = claimDetails.ID;
                patientValue.Text = claimDetails.PatientFullName();
                // The service date is formatted by the shared configuration rather than by the
                // device locale.
                serviceDateValue.Text = Configuration.SharedConfiguration.GetDateInConfigurationFormat(claimDetails.DateOfService);
                if (claimDetails.Status != null)
                {
                    statusValue.Text = claimDetails.Status;
                }
                else
                {
                    if (Claim != null && Claim.Status != null)
                        statusValue.Text = Claim.Status;
                }
                // If the billed currency equals the localized USD label, one line shows the amount
                // and the estimate note is hidden. Otherwise line one shows the original-currency
                // amount marked with * (or Not Available), line two shows the USD amount, and the
                // note is shown. For example, EUR with an original amount of 120.00 and
                // AmountBilled 130.5 gives EUR 120.00* and USD 130.50 under en-US formatting.
                if (claimDetails.amountBilledCurrency != null)
                {
                    if (claimDetails.amountBilledCurrency == Localization.SharedLocalization.GetString("Claims_USD"))
                    {
                        estimateTextView.Visibility = ViewStates.Gone;
                        billedAmountValue1.Text = claimDetails.amountBilledCurrency + " " + String.Format("{0:n}", claimDetails.AmountBilled);
                        billedAmountValue2.Text = string.Empty;
                    }
                    else
                    {
                        billedAmountValue1.Text = claimDetails.amountBilledCurrency + " " + ((claimDetails.amountBilledInOriginalCurrency != null) ? claimDetails.amountBilledInOriginalCurrency + "*" : "Not Available");
                        billedAmountValue2.Text = Localization.SharedLocalization.GetString("Claims_USD") + " " + String.Format("{0:n}", claimDetails.AmountBilled);
                        estimateTextView.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    billedAmountValue1.Text = string.Empty;
                    billedAmountValue2.Text = string.Empty;
                }
            }
            else
            {
                 billedAmountValue1.Text = string.Empty;
                 billedAmountValue2.Text = string.Empty;
            }
        }

        /// <summary>
        /// Runs once per view creation, after setupUIReferences. Both button1 and the image button
        /// are wired to ClaimAssociateClick, so either one opens the call prompt.
        /// </summary>
        private void setupUILayout()
        {
            BrandManager.SetStandardNegativeButtonDrawable(button1, Activity);
		    BrandManager.SetStandardPositiveButtonDrawable(button2, Activity);

            button1.Text = Localization.SharedLocalization.GetString("Claims_ClaimAssociate");
            button2.Text = Localization.SharedLocalization.GetString("Claims_SubmitQuestion");

            button1.Click += ClaimAssociateClick;
            button2.Click += SubmitQuestion;

            button1.Visibility = ViewStates.Gone;
            claimAssociateButton.Visibility = ViewStates.Visible;
            claimAssociateButton.BuildButtonUi(Localization.SharedLocalization.GetString("Claims_ClaimAssociate"), Resource.Drawable.svg_phone_transparent, Color.White, BrandManager.GetPrimaryColor(), BrandManager.GetPrimaryColor());
            claimAssociateButton.Click += ClaimAssociateClick;
        }

        private void InitializeRelatedClaimsList()
        {
            // Rebuilt from scratch on each load. Each key is the localized result label plus the
            // formatted processed date, so related claims processed on the same day share a key
            // and only the first one is kept.
            relatedClaimsDictionary = new Dictionary<string, relatedClaimInformation>();
            foreach (relatedClaimInformation info in claimDetails.relatedClaimInformation)
            {
                string date = Configuration.SharedConfiguration.GetDateInConfigurationFormat(Convert.ToDateTime(info.claimProcessedDate));

                if (!relatedClaimsDictionary.ContainsKey(Localization.SharedLocalization.GetString("Claims_Result") + date))
                {
                    relatedClaimsDictionary.Add(Localization.SharedLocalization.GetString("Claims_Result") + date, info);
                }
            }

            adapter = new ClaimsDetailGlobalAdapter(relatedClaimsDictionary, Activity);

            // The adapter must be set before setListViewHeight, because the measurement reads its
            // rows.
            globalClaimsExpLV.SetAdapter(adapter);
            globalClaimsExpLV.GroupClick += GlobalClaimsExpLV_GroupClick;
            setListViewHeight(globalClaimsExpLV);
        }

        private void GlobalClaimsExpLV_GroupClick(object sender, ExpandableListView.GroupClickEventArgs e)
        {
            // Expansion is toggled here by hand, and the list is then re-measured because its
            // fixed height must follow the change.
            if (e.Parent.IsGroupExpanded(e.GroupPosition))
            {
                e.Parent.CollapseGroup(e.GroupPosition);
            }
            else
            {
                e.Parent.ExpandGroup(e.GroupPosition);
            }
            setListViewHeight(e.Parent);
        }

        /// <summary>
        /// Sets a fixed height that covers every measured group row, the child rows of expanded
        /// groups, and one divider between each pair of groups. For example, three 60 px groups,
        /// with the second expanded to two 40 px children and a 2 px divider, give 180 + 80 + 4 =
        /// 264 px.
        /// </summary>
        private void setListViewHeight(ExpandableListView listView)
        {
            ClaimsDetailGlobalAdapter listAdapter = (ClaimsDetailGlobalAdapter)listView.ExpandableListAdapter;
            int totalHeight = 0;
            for (int i = 0; i < listAdapter.GroupCount; i++)
            {
                View groupItem = listAdapter.GetGroupView(i, true, null, listView);// calculated group item
                // A spec of 0 is unspecified, as is the explicit height spec, so each row reports
                // its natural size.
                groupItem.Measure(0, View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                totalHeight = totalHeight + groupItem.MeasuredHeight;

                if (listView.IsGroupExpanded(i))
                {
                    for (int j = 0; j < listAdapter.GetChildrenCount(i); j++)
                    {
                        View listItem = listAdapter.GetChildView(i, j, false, null, listView);// calculated child item
                        listItem.Measure(0, View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                        totalHeight += listItem.MeasuredHeight;
                    }
                }
            }
            ViewGroup.LayoutParams par = listView.LayoutParameters;
            par.Height = totalHeight + (listView.DividerHeight * (listAdapter.GroupCount - 1));
            listView.LayoutParameters = par;
            // Reassigning the layout parameters and requesting layout makes the new height take
            // effect.
            listView.RequestLayout();
        }

        // UI Button Click Handlers

        private void ClaimAssociateClick(object sender, EventArgs e)
        {
            // Show creates and shows the dialog. The returned instance is kept in dialog so that
            // Dismissalert and OnDestroy can close it.
            AlertDialog.Builder builder = AlertUtils.ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_PleaseCall"), "+1 555 010 0199", Localization.SharedLocalization.GetString("Common_Call"), Call, Localization.SharedLocalization.GetString("Common_Cancel"), Dismissalert);
            builder.Create();
            dialog = builder.Show();
        }

        private void Call()
        {
            // ActionDial only opens the dialer with the number filled in; the user still places
            // the call.
            Android.Net.Uri number = Android.Net.Uri.Parse("tel:+15550100199");
            Intent intent = new Intent(Intent.ActionDial, number);
            StartActivity(intent);
        }

        /// <summary>
        /// Closes the call prompt only; unlike DismissAlert, it leaves the screen open.
        /// </summary>
        private void Dismissalert()
        {
            if (dialog != null)
            {
                if (dialog.IsShowing)
                {
                    dialog.Dismiss();
                }
            }
        }

        public override void OnDestroy()
        {
            // Dismissing first means no dialog stays attached to a screen that is being destroyed.
            this.Dismissalert();
            dialog = null;
            base.OnDestroy();
        }

        /// <summary>
        /// Needs claimDetails to be loaded, since the request URL is built from the claim's ID.
        /// </summary>
        private void SubmitQuestion(object sender, EventArgs e)
        {
            Com.Adobe.Mobile.Analytics.TrackAction("claim submit question", AdobeAnalyticsHelper.CreateActionAnalyticsWithEvent(true, "health4me:claims:submit question", "dordedex:health4me:claims:claim details", "claim submit question", ""));
            string url = EnvManager.Instance.GetGlobalUrlForPath(string.Format(WebViewConstants.Global.GET_CLAIM_SERVICE_REQUEST, claimDetails.ID));
            Intent intent = new Intent(Activity, typeof(GlobalMemberWebViewActivity));
            // The web view activity reads its title and target URL from these two extras.
            intent.PutExtra("WebViewTitle", "Submit Question");
            intent.PutExtra("GlobalMeWebViewURL", url);
            this.StartActivity(intent);
        }

        // Utilities

        private void setupUIReferences(View view)
        {
            providerNameValue = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_value_provider_name);
            claimNumberValue = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_value_claim_number);
            patientValue = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_value_patient);
            serviceDateValue = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_value_service_date);
            statusValue = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_value_status);
            locationServiceValue = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_value_location_detail);
            billedAmountValue1 = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_value_billed_amount_1);
            billedAmountValue2 = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_value_billed_amount_2);
            estimateTextView = view.FindViewById<TextView>(Resource.Id.claim_fragment_global_detail_text_estimate);
            // The estimate note's text is set once here; InitializeClaimDetailCard only toggles
            // its visibility.
            estimateTextView.Text = Localization.SharedLocalization.GetString("Claims_Estimated");
            globalClaimsExpLV = view.FindViewById<ExpandableListView>(Resource.Id.expandable_list_view);

            TextView IdCardMemberDetailTitle = view.FindViewById<TextView>(Resource.Id.claim_detail_result_title);
            IdCardMemberDetailTitle.Text = Localization.SharedLocalization.GetString("Claims_ClaimDetail");

            button1 = view.FindViewById<Button>(Resource.Id.claim_fragment_global_detail_button_1);
			button2 = view.FindViewById<Button>(Resource.Id.claim_fragment_global_detail_button_2);
            claimAssociateButton = view.FindViewById<ImageTextButton>(Resource.Id.claim_associate_button);
        }

        /// <summary>
        /// Stores the new alert in dialog, replacing any earlier reference, so a later dismiss acts
        /// on the latest alert.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
            dialog = builder.Create();
            dialog.Show();
        }

        /// <summary>
        /// Used as the OK action of load-failure alerts. Besides closing the alert, it dismisses
        /// the loading dialog and finishes the hosting activity, which leaves the claim screen.
        /// </summary>
        private void DismissAlert()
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
    }
}
