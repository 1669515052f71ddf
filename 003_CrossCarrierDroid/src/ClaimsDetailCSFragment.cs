/*
 * Shows the details of one claim, identified by ClaimKey, which must be set before OnStart.
 * OnCreate resolves the reimbursement service and creates the cancellation source, and
 * OnCreateView inflates the layout and caches its text views and service list. OnStart shows a
 * loading dialog and fetches the claim by key. On success it fills the fields through LoadClaim
 * and InitializeUIFields. When the key is missing or the fetch fails, it shows an alert whose OK
 * button closes the activity.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Services;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    public class ClaimsDetailCSFragment : Fragment
    {
        private TextView providerLabelTextView;
        private TextView providerValueTextView;
        private TextView numberLabelTextView;
        private TextView numberValueTextView;
        private TextView dosLabelTextView;
        private TextView dosValueTextView;
        private TextView memberPaidLabelTextView;
        private TextView memberPaidValueTextView;
        private LinearLayout servicesLL;
        /// <summary>
        /// Rows added to servicesLL by the last render. They are kept so a re-render removes
        /// exactly these rows and leaves the layout's own children in place.
        /// </summary>
        private readonly List<View> addedServiceViews = new List<View>();
        private View headerView;
        private TextView headerTextView;
        private View headerDividerLine;
        LayoutInflater inflater;
        ViewGroup container;
        IClaimsReimbursementService ClaimsService;
        const string DATE_FORMAT = "MM/dd/yy";
        /// <summary>
        /// Created once in OnCreate and passed to the detail fetch.
        /// </summary>
        CancellationTokenSource CTS;
        /// <summary>
        /// Must be set before OnStart; when it is null, OnStart skips the fetch and shows the error
        /// alert instead.
        /// </summary>
        public string ClaimKey { get; set; }
        /// <summary>
        /// Kept so it can be dismissed after the fetch, or from DismissAlert.
        /// </summary>
        AlertDialog loadingIndicatorDialog;
        /// <summary>
        /// The most recent alert created by ShowAlert; DismissAlert acts only while this alert is
        /// showing.
        /// </summary>
        AlertDialog dialog;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            ClaimsService = App.Resolve<IClaimsReimbursementService>();
            CTS = new CancellationTokenSource();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ClaimsDetailCSFragment, container, false);
            // The toolbar title is set only when the host is the toolbar base activity.
            if (Activity is BaseActivityActionBarActivity) {
                ((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_Name"));
            }
            this.inflater = inflater;
            this.container = container;
            setupUIReferences(view);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            Com.Adobe.Mobile.Analytics.TrackState("carrierapp:mobile:claims:claim details", AdobeAnalyticsHelper.CreateAnalyticDictionary(true, "carrierapp:mobile:claims:claim details"));
        }

        /// <summary>
        /// The loading dialog is dismissed once the fetch returns, whichever handler ran. When
        /// ClaimKey is null it stays up until DismissAlert closes it along with the activity.
        /// </summary>
        public override async void OnStart()
        {
            base.OnStart();

            loadingIndicatorDialog = AlertUtils.DisplayLoadingDialog(Activity, Localization.SharedLocalization.GetString("Claims_Global_ClaimDetailLoading"), BrandManager.GetPrimaryColor());
            // The null-conditional call covers the case where AlertUtils returns no dialog.
            loadingIndicatorDialog?.Show();

            if (ClaimKey != null)
            {
                (await ClaimsService.GetGlobalClaimDetailsWithClaimKey(CTS.Token, ClaimKey))
                    .OnSuccess(LoadClaim)
                    .OnInvalidSession(() => {
                        MainApp.Me.HandleSessionExpired(Activity);
                    })
                    .OnError(ex => {
                        // The alert's OK button closes the activity through DismissAlert; an empty
                        // negative text and a null action are passed for the second button.
                        ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsTitle"), Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsMessage"), Localization.SharedLocalization.GetString("Common_OK"), () => DismissAlert(), "", null);
                    });

                loadingIndicatorDialog?.Dismiss();

            }
            else
            {
                ShowAlert(Activity, Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsTitle"), Localization.SharedLocalization.GetString("Claims_UnavailableToRetrieveDetailsMessage"), Localization.SharedLocalization.GetString("Common_OK"), () => DismissAlert(), "", null);
            }
        }

        /// <summary>
        /// Success callback for the fetch; it forwards the claim to InitializeUIFields.
        /// </summary>
        void LoadClaim(Claim claim)
        {
            InitializeUIFields(claim);
        }

        void setupUIReferences(View view)
        {
            providerLabelTextView = view.FindViewById<TextView>(Resource.Id.claimDetailItemProviderLabel);
            providerValueTextView = view.FindViewById<TextView>(Resource.Id.claimDetailItemProviderValue);
            numberLabelTextView = view.FindViewById<TextView>(Resource.Id.claimDetailItemClaimNumLabel);
            numberValueTextView = view.FindViewById<TextView>(Resource.Id.claimDetailItemClaimNumValue);
            dosLabelTextView = view.FindViewById<TextView>(Resource.Id.claimDetailItemDosLabel);
            dosValueTextView = view.FindViewById<TextView>(Resource.Id.claimDetailItemDosValue);
            memberPaidLabelTextView = view.FindViewById<TextView>(Resource.Id.claimDetailItemMemberPaidLabel);
            memberPaidValueTextView = view.FindViewById<TextView>(Resource.Id.claimDetailItemMemberPaidValue);
            // The header label and divider are looked up inside the included header view, not from
            // the root view.
            headerView = view.FindViewById<View>(Resource.Id.claimSummaryCardHeaderView);
            headerTextView = headerView.FindViewById<TextView>(Resource.Id.claimSummaryCardHeaderLabel);
            headerDividerLine = headerView.FindViewById<View>(Resource.Id.claimHeaderDividerLine);
            servicesLL = view.FindViewById<LinearLayout>(Resource.Id.servicesLL);
        }

        /// <summary>
        /// Fills the summary fields, then rebuilds the service rows. Rows added earlier are removed
        /// first, so the method can run more than once without duplicating them.
        /// </summary>
        void InitializeUIFields(Claim claim)
        {
            headerTextView.Text = Localization.SharedLocalization.GetString("Claims_ClaimDetail");
            headerDividerLine.SetBackgroundColor(BrandManager.GetPrimaryDisabledColor());
            providerValueTextView.Text = claim.Provider;
            numberValueTextView.Text = claim.ID;
            var lastDateOfService = claim.LastDateOfService;
            dosValueTextView.Text = claim.DateOfService.ToString(DATE_FORMAT) + " - " + claim.LastDateOfService.ToString(DATE_FORMAT);
            // A null amount is shown as zero currency through GetValueOrDefault.
            memberPaidValueTextView.Text = Format.AsCurrency(claim.AmountPaidByYou.GetValueOrDefault());
            foreach (var addedView in addedServiceViews)
                servicesLL.RemoveView(addedView);
            addedServiceViews.Clear();

            // With no service lines, the whole services section is hidden and no rows are built.
            if (claim.serviceLineItems == null || claim.serviceLineItems.Count == 0)
            {
                servicesLL.Visibility = ViewStates.Gone;
                return;
            }
            foreach (var serviceLineItem in claim.serviceLineItems)
            {
                var servicesView = inflater.Inflate(Resource.Layout.ClaimsDetailsServicesItem, container, false);
                TextView serviceDate = servicesView.FindViewById<TextView>(Resource.Id.claimDetailsServicesDate);
                TextView serviceCode = servicesView.FindViewById<TextView>(Resource.Id.claimDetailsServicesCode);
                // startDate is a string. When Convert.ToDateTime cannot parse it, the raw text is
                // shown instead of the reformatted date.
                try
                {
                    serviceDate.Text = Convert.ToDateTime(serviceLineItem.startDate).ToString(DATE_FORMAT);
                }
                catch (Exception e)
                {
                    serviceDate.Text = serviceLineItem.startDate;
                }
                // Falls back to a localized no-description text when the item, its service code or
                // the code value is null.
                serviceCode.Text = serviceLineItem?.serviceCode?.code ?? Localization.SharedLocalization.GetString("Claims_NoDescriptionAvailable");
                servicesLL.AddView(servicesView);
                // Tracked so the next InitializeUIFields call can remove this row.
                addedServiceViews.Add(servicesView);
            }
        }

        /// <summary>
        /// Builds the alert through AlertUtils and stores it in dialog for DismissAlert. Nothing
        /// happens when the activity is null, as it is once the fragment is detached.
        /// </summary>
        public void ShowAlert(Activity activity, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked) 
        {
            if (activity != null)
            {
                AlertDialog.Builder builder = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked, negativeButtonText, negativeButtonClicked);
                dialog = builder.Create();
                dialog.Show();
            }
        }

        /// <summary>
        /// Closes the alert and the loading dialog, then finishes the host activity.
        /// </summary>
        private void DismissAlert() {
            if (dialog != null && dialog.IsShowing) {
                dialog.Dismiss();
                loadingIndicatorDialog.Dismiss();
                Activity.Finish();
            }
        }
    }
}
