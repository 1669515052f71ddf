/*
 * Builds the dashboard's prescriptions card. It is a LinearLayout that inflates its own layout,
 * fetches prescriptions, and shows refill and renewal counts with a button into the medication
 * drawer. UpdatePrescriptionSection hides the error and card, shows the loading indicator, and
 * awaits the medicine cabinet service with the caller's token. It then either passes the
 * prescription list to SetPrescriptionsforDashBoard or shows the error text. The counts are read
 * from the shared DataHolder prescription data, and the list only decides whether they appear.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Support.V4.View;
using Android.Util;

using CrossCarrier.Model;
using CrossCarrier.Services;
using Format = CrossCarrier.Utilities.Format;
using Claim = CrossCarrier.Model.Claim;

namespace CrossCarrier.Droid
{
    public class EnIDashBoardPrescriptionSection : LinearLayout
    {
        View parentView;
        LinearLayout cardContainer;
        Context context;
        LinearLayout indicatorContainer;
        TextView errorIndicator;
        TextView prescitpionTitle;
        Button viewPrescriptionButton;

        IMedicineCabinetService _medicineCabinetSvc;

        List<PrescriptionList> prescriptionList;

        public EnIDashBoardPrescriptionSection(Context context) : base(context)
        {
            LayoutInflater inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;
            parentView = inflater.Inflate(Resource.Layout.EnIDashBoardPrescriptionsSection, null);

            indicatorContainer = parentView.FindViewById<LinearLayout>(Resource.Id.loadingInfo);
            errorIndicator = parentView.FindViewById<TextView>(Resource.Id.medicationsErrorMessage);
            // The error text is fixed at construction; ShowErrorMessage and HideErrorMessage only
            // toggle its visibility.
            errorIndicator.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_GeneralError");
            prescitpionTitle = parentView.FindViewById<TextView>(Resource.Id.dashboardPrescitpionSectionTitle);
            prescitpionTitle.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Prescriptions");
            prescitpionTitle.ContentDescription = prescitpionTitle.Text + " " + CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Common_Heading");
            viewPrescriptionButton = parentView.FindViewById<Button>(Resource.Id.dashboardPrescriptionSectionButton);
            viewPrescriptionButton.SetTextColor(BrandManager.GetPrimaryColor());
            // Disabled until SetPrescriptionsforDashBoard runs and enables it.
            viewPrescriptionButton.Enabled = false;
            viewPrescriptionButton.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("Dashboard_ViewMyMedicineCabinet");
            viewPrescriptionButton.Background = BrandManager.GetStandardBackgroundForWhiteView(context);
            SetFontColors();
            this.AddView(parentView);
        }

        private void SetFontColors()
        {
            var fontColor = BrandManager.GetFontColor();
            errorIndicator.SetTextColor(fontColor);
        }

        /// <summary>
        /// Resets MedicationDrawerActivity's static order-summary flag before launching it.
        /// ClearTop brings an existing drawer instance in the task forward and closes the
        /// activities above it, instead of stacking another copy.
        /// </summary>
        void MedicationDrawerButton_Click(System.Object sender, System.EventArgs e)
        {
            Intent intent = new Intent(context, typeof(MedicationDrawerActivity));
            MedicationDrawerActivity._isOrderSummarysShown = false;
            intent.AddFlags(ActivityFlags.ClearTop);
            context.StartActivity(intent);
        }

        /// <summary>
        /// Shows the card and wires the button on every call, including the empty case, so the
        /// drawer stays reachable with no prescriptions. Removing the handler before adding it
        /// keeps a single click handler across refreshes.
        /// </summary>
        public void SetPrescriptionsforDashBoard(List<PrescriptionList> prescriptionList)
        {
            cardContainer = (LinearLayout)parentView.FindViewById<LinearLayout>(Resource.Id.dashboardPrescriptionSectionCardContainer);
            cardContainer.Visibility = ViewStates.Visible;
            var firstPrescription = parentView.FindViewById<TextView>(Resource.Id.rowPrescriptionOne);
            var secondPrescription = parentView.FindViewById<TextView>(Resource.Id.rowPrescriptionTwo);
            var noPrescription = parentView.FindViewById<TextView>(Resource.Id.noPrescriptions);
            var mailNotAvailable = parentView.FindViewById<TextView>(Resource.Id.rowMailNotAvailable);
            viewPrescriptionButton.Click -= MedicationDrawerButton_Click;
            viewPrescriptionButton.Click += MedicationDrawerButton_Click;
            viewPrescriptionButton.Enabled = true;

            int refillableCount = 0;
            int renewableCount = 0;

            // For a null or empty list, only the no-prescriptions text is made visible, and the
            // method returns before the count rows are touched.
            if (prescriptionList == null || prescriptionList.Count == 0)
            {
                noPrescription.Visibility = ViewStates.Visible;
                return;
            }

            else
            {
                // Counts come from DataHolder.DataHolder.Instance.prescriptionData, not from the
                // list items. For example, refillableCount 2 gives the row text "2 " followed by
                // the localized refills-available label.
                for (var i = 0; i < prescriptionList.Count; i++)
                {
                    refillableCount = DataHolder.DataHolder.Instance.prescriptionData.refillableCount;
                    renewableCount = DataHolder.DataHolder.Instance.prescriptionData.renewableCount;
                }

                firstPrescription.Visibility = ViewStates.Visible;
                firstPrescription.Text = refillableCount.ToString() + " " + CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_RefillsAvailable");
                secondPrescription.Visibility = ViewStates.Visible;
                secondPrescription.Text = renewableCount.ToString() + " " + CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_RenewalsAvailable");
                // The mail-not-available row is hidden whenever prescriptions exist.
                mailNotAvailable.Visibility = ViewStates.Gone;
                viewPrescriptionButton.Visibility = ViewStates.Visible;
            }
        }

        public void ShowErrorMessage()
        {
            errorIndicator.Visibility = ViewStates.Visible;
        }

        public void HideErrorMessage()
        {
            errorIndicator.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// cardContainer stays null until SetPrescriptionsforDashBoard first runs, which is why it
        /// is checked here.
        /// </summary>
        public void HideCardView()
        {
            if (cardContainer != null)
            {
                cardContainer.Visibility = ViewStates.Gone; // Hide card container
            }
            viewPrescriptionButton.Enabled = false;
        }

        /// <summary>
        /// async void, so callers cannot await it; the caller's cToken is passed straight to
        /// GetPrescriptions.
        /// </summary>
        public async void UpdatePrescriptionSection(CancellationToken cToken)
        {
            _medicineCabinetSvc = App.Resolve<IMedicineCabinetService>();

            HideErrorMessage();
            HideCardView();
            indicatorContainer.Visibility = ViewStates.Visible;

            var prescriptionApiResponse = await _medicineCabinetSvc.GetPrescriptions(cToken);
            indicatorContainer.Visibility = ViewStates.Gone;

            // A null response or a non-Ok status shows the error text, and the card stays hidden
            // from HideCardView above.
            if (prescriptionApiResponse != null && prescriptionApiResponse.Status == ServiceResponseStatus.Ok)
            {
                prescriptionList = prescriptionApiResponse.Data.prescriptions;
                SetPrescriptionsforDashBoard(prescriptionList);

            }else{
                ShowErrorMessage();
            }
        }

        public string GetTitle()
        {
            return CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_Prescriptions");
        }

    }
}
