/*
 * Shows the details of one pharmacy claim inside ClaimDetailsActivity. OnCreateView inflates the
 * layout and gives each label its localized text. OnStart then reads the member name and a
 * JSON-serialized Claim from the activity's intent, and fills the value fields from the claim and
 * its rxClaimDetail. Amounts are formatted as currency and the filled date as a date; the total
 * billed is the plan's amount plus the member's. The three action buttons only get icon
 * backgrounds here.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using CrossCarrier.Utilities;
using XamSvg;

using Newtonsoft.Json;


namespace CrossCarrier.Droid
{
    public class PharmacyClaimDetailFragment : Android.App.Fragment
    {

     

        public TextView claimTypeLable;
        public TextView claimTypeValue;

        public TextView medicationLabel;
        public TextView medicationValue;
      
        public TextView rxIDLabel;
        public TextView rxIDValue;

        public TextView patientNameLabel;
        public TextView patientNameValue;

        public TextView pharmacyLabel;
        public TextView pharmacyValue;

        public TextView filledDateLabel;
        public TextView filledDateValue;

        public TextView prescriberLabel;
        public TextView prescriberValue;

        public TextView quantityLabel;
        public TextView quantityValue;

        public TextView paidByPlanLabel;
        public TextView paidByPlanValue;

        public TextView youpaidLabel;
        public TextView youpaidValue;
        public TextView totalBilledTextView;
        public TextView CouponMessageLabel;
        private Button buttonFlag;
        private Button buttonNote;
        private Button buttonMarkPaid;
        private ClaimDetailsActivity activity;
        /// <summary>
        /// Deserialized again from the intent on every OnStart.
        /// </summary>
        public Claim claimDetails;
        public string memberName;
       
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Only a ClaimDetailsActivity can host this fragment; the explicit cast throws for any
            // other host.
            activity = (ClaimDetailsActivity)this.Activity;
        }

        public override void OnStart()
        {
            base.OnStart();
            Intent intent = activity.Intent;
            // memberName is shown as the patient, and clickedClaim carries the Claim as JSON.
            memberName = intent.GetStringExtra("memberName");
            var clickedClaim = intent.GetStringExtra("clickedClaim");
            claimDetails = JsonConvert.DeserializeObject<Claim>(clickedClaim);

            if (this.Activity is BaseActivityActionBarActivity)
            {
                (this.Activity as BaseActivityActionBarActivity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_Name"));
            }

            // OnCreateView has already run by this point, so the value views exist.
            UpdateClaimDetailstoViews();

        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ClaimsDetailFragment, container, false);
            // Labels are set once here; values wait until OnStart, when the claim has been read.
            InitializeViews(view);

            return view;

        }
        public void InitializeViews(View view)
        {   
            claimTypeLable = view.FindViewById<TextView>(Resource.Id.claimTypeLabel);
            claimTypeValue= view.FindViewById<TextView>(Resource.Id.claimTypeValue);
         
            medicationLabel = view.FindViewById<TextView>(Resource.Id.medicationLabel);
            medicationValue= view.FindViewById<TextView>(Resource.Id.medicationValue);
         
            rxIDLabel = view.FindViewById<TextView>(Resource.Id.RxIDLabel);
            rxIDValue= view.FindViewById<TextView>(Resource.Id.RxIDValue);
         
            patientNameLabel = view.FindViewById<TextView>(Resource.Id.patientNameLabel);
            patientNameValue= view.FindViewById<TextView>(Resource.Id.patientNameValue);

          
          
            filledDateLabel = view.FindViewById<TextView>(Resource.Id.filledDateLabel);
            filledDateValue = view.FindViewById<TextView>(Resource.Id.dordedexFilledDate);
       

          
            prescriberLabel = view.FindViewById<TextView>(Resource.Id.prescriberbyLabel);
            prescriberValue= view.FindViewById<TextView>(Resource.Id.prescriberbyValue);
          
            paidByPlanLabel = view.FindViewById<TextView>(Resource.Id.drugpaidbyLabel);
            paidByPlanValue = view.FindViewById<TextView>(Resource.Id.dordedexDrugpaidby);

            quantityLabel = view.FindViewById<TextView>(Resource.Id.quantityLabel);
            quantityValue = view.FindViewById<TextView>(Resource.Id.quatityValue);
            paidByPlanLabel = view.FindViewById<TextView>(Resource.Id.planpaidLabel);
            paidByPlanValue = view.FindViewById<TextView>(Resource.Id.dordedexPlanpaid);
          

            youpaidLabel = view.FindViewById<TextView>(Resource.Id.youpaidLabel);
            youpaidValue =view.FindViewById<TextView>(Resource.Id.youpaidValue);
          
          
            pharmacyLabel = view.FindViewById<TextView>(Resource.Id.pharmacyLabel);
            pharmacyValue= view.FindViewById<TextView>(Resource.Id.pharmacyValue);

            totalBilledTextView = view.FindViewById<TextView>(Resource.Id.totalBilledValue);
            CouponMessageLabel = view.FindViewById<TextView>(Resource.Id.couponmessageValue);

            buttonFlag = view.FindViewById<Button>(Resource.Id.buttonFlag);
            buttonNote = view.FindViewById<Button>(Resource.Id.buttonNote);
            buttonMarkPaid = view.FindViewById<Button>(Resource.Id.buttonMarkPaid);

            rxIDLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_RxNumber");

            patientNameLabel.Text = Localization.SharedLocalization.GetString("Claims_Patient");
            pharmacyLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Pharmacy");
            filledDateLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_FilledDate");
            prescriberLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Prescriber");
            quantityLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_Quantity");
            paidByPlanLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_PaidByPlan");
            youpaidLabel.Text = Localization.SharedLocalization.GetString("MedicineCabinet_YouPaid");
            claimTypeLable.Text = Localization.SharedLocalization.GetString("Claims_ClaimType");
            medicationLabel.Text = Localization.SharedLocalization.GetString("Claims_Medication");

            // The reference-number text view is looked up inside the referenceNumberLabel
            // container and gets the claim-detail heading.
            TextView view1 = view.FindViewById<View>(Resource.Id.referenceNumberLabel).FindViewById<TextView>(Resource.Id.dordedexReferenceNumber);
            view1.Text = Localization.SharedLocalization.GetString("Claims_ClaimDetail");
        }
        /// <summary>
        /// Reads claimDetails and memberName, so it must run after OnStart has set them.
        /// </summary>
        public void UpdateClaimDetailstoViews()
        {
        
            // rxClaimDetail starts as an empty object and is replaced by the claim's own detail
            // whenever a claim is present.
            RxClaimDetail rxClaimDetail = new RxClaimDetail();
            ClaimRx claimrx = new ClaimRx();

            if (claimDetails != null)
            { 
                rxClaimDetail = claimDetails.rxClaimDetail;
             
            }


            claimTypeValue.Text = claimDetails.GetClaimTypeForDisplay().ToString();
            medicationValue.Text = rxClaimDetail.medicationName.ToString();
            pharmacyValue.Text = claimDetails.Provider.ToString();
            rxIDValue.Text = rxClaimDetail.rxNumber.ToString();
            patientNameValue.Text = memberName;

            // The raw filled value is converted with Convert.ToDateTime before it is formatted as
            // a date.
            filledDateValue.Text = Format.AsDate(Convert.ToDateTime(rxClaimDetail.filled));
            prescriberValue.Text = rxClaimDetail.prescribedBy.ToString();
            quantityValue.Text = rxClaimDetail.quantity.ToString();

            paidByPlanValue.Text = Format.AsCurrency(claimDetails.AmountPaidByPlan);
            // AmountPaidByYou is nullable; a missing value counts as zero, both here and in the
            // total below.
            youpaidValue.Text = Format.AsCurrency(claimDetails.AmountPaidByYou.GetValueOrDefault());


            // Total billed is the plan amount plus the member amount. For example, 40.00 paid by
            // the plan and 10.00 by the member shows the label text immediately followed by 50.00
            // formatted as currency.
            totalBilledTextView.Text = Localization.SharedLocalization.GetString("Claims_TotalBilled") +  Format.AsCurrency(claimDetails.AmountPaidByYou.GetValueOrDefault() + claimDetails.AmountPaidByPlan);

            // Each button background is an SVG icon built from a raw resource with the activity's
            // resources.
            SvgBitmapDrawable  iconFlag = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.medcab_icon_flag, 0, 0);
            buttonFlag.Background= iconFlag;

            SvgBitmapDrawable iconNote = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.medcab_icon_attach, 0, 0);
            buttonNote.Background = iconNote;

            SvgBitmapDrawable iconPaid = SvgFactory.GetDrawable(activity.Resources, Resource.Raw.medcab_icon_mark_as_paid, 0, 0);
            buttonMarkPaid.Background = iconPaid;
            // The coupon message view is made visible only when the claim carries a message;
            // otherwise it keeps the visibility set in the layout.
            if (claimDetails.rxAcumMessage != null)
            {
                CouponMessageLabel.Visibility = ViewStates.Visible;
                CouponMessageLabel.Text = claimDetails.rxAcumMessage;
            }
           }

    }
}
