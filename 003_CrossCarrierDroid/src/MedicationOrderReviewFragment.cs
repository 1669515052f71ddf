/*
 * Shows an order review screen for the prescriptions the hosting drawer activity has selected.
 * When the view is created, the selection is split by category into a dictionary and all three
 * category containers are hidden. Each category in the dictionary then gets one row per
 * prescription, a subtotal and, for renewal or mail, an extra message, and its container is shown
 * only if it has items. The grand total comes from the same cost utility, and its label switches
 * to estimate wording when the total text contains the localized price-not-available marker.
 * Cancel pops the fragment back stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using CrossCarrier.Model;
using CrossCarrier.Utilities;

namespace CrossCarrier.Droid
{
    public class MedicationOrderReviewFragment : Android.App.Fragment
    {
        /// <summary>
        /// UI References
        /// </summary>
        LinearLayout refillLinearLayout, renewalLinearLayout, mailOrderLinearLayout;
        TextView refillHeader, renewalHeader, mailOrderHeader, totalLabelTextView, totalValueTextView, shippingMethodTextView, shippingCostTextView;
        Button cancelButton, confirmOrderButton;
        MedicationDrawerActivity activity;
        /// <summary>
        /// Public and replaced on every OnCreateView with the host activity's list, or with an
        /// empty list when there is none.
        /// </summary>
        public List<PrescriptionList> selectedPrescriptionList;

        // RefillList, RenewaltList, MailList
        Dictionary<string, List<PrescriptionList>> medicationDictionary;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			View view = inflater.Inflate(Resource.Layout.fragment_medications_order_review, container, false);
			// The cast throws if the host is another activity type; a null host stays null and the
			// null-conditional check below then falls back to an empty list.
			activity = (MedicationDrawerActivity)this.Activity;

			// BAU-844 update toolbar title
			if (this.Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)this.Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("MedicineCabinet_OrderReview"));
			}

			selectedPrescriptionList = activity?.selectedPrescriptionList != null ? activity.selectedPrescriptionList : new List<PrescriptionList>();
            medicationDictionary = MedicationDrawerUtilities.categorizeSelectedPrescriptionList(selectedPrescriptionList);

            // The references must be found before initializeView and the category setup use them.
            // initializeView hides every container first, so a category that is absent from the
            // dictionary stays hidden.
            setupUIReferences(view);
            initializeView();
            // For each category in medicationDictionary, create layouts
            // Key is state -> either refill, renew or mail
            foreach (KeyValuePair<string, List<PrescriptionList>> entry in medicationDictionary)
            {
                setupOrderReviewMedicationLayouts(entry.Key);
            }

            totalValueTextView.Text = MedicationDrawerUtilities.calculateTotalCost(selectedPrescriptionList);
            // If the computed total contains the price-not-available text, the label uses the
            // estimate wording instead of the plain order-total wording.
            if (totalValueTextView.Text.Contains(Localization.SharedLocalization.GetString("MedicineCabinet_Checkout_PriceNA")))
            {
                SpannableString priceNAText = new SpannableString(Localization.SharedLocalization.GetString("MedicineCabinet_PriceNAEstimateTotal"));
				// The bold span runs from 0 to the string's full length; ExclusiveExclusive keeps
				// text inserted at either edge from picking up the bold style.
				priceNAText.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, priceNAText.ToString().Length, SpanTypes.ExclusiveExclusive);
				// Clearing the label and then appending keeps the span styling, which a plain
				// string assignment would drop.
				totalLabelTextView.Text = "";
				totalLabelTextView.Append(priceNAText);
            }
            else
            {
				SpannableString orderTotalText = new SpannableString(Localization.SharedLocalization.GetString("MedicineCabinet_OrderTotal"));
				orderTotalText.SetSpan(new StyleSpan(Android.Graphics.TypefaceStyle.Bold), 0, orderTotalText.ToString().Length, SpanTypes.ExclusiveExclusive);
				totalLabelTextView.Text = "";
				totalLabelTextView.Append(orderTotalText);
			}
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        void setupOrderReviewMedicationLayouts(String state)
        {
            // This local hides the field of the same name and holds only this category's items.
            // The key always exists because the caller iterates the dictionary's own keys.
            var selectedPrescriptionList = medicationDictionary[state];
            // If RefillList is empty, make view gone
            bool isRenewal = false;
            bool isMail = false;
            // If state matches none of the three categories, the rows go into this detached layout
            // and never appear on screen.
            LinearLayout targetLinearLayout = new LinearLayout(activity); //Just to initialize the value
            if (state == MedicationDrawerUtilities.prescriptionCategories[0])
            {
                targetLinearLayout = refillLinearLayout;
            }
            else if (state == MedicationDrawerUtilities.prescriptionCategories[1])
            {
                targetLinearLayout = renewalLinearLayout;
                isRenewal = true;
            }
            else if (state == MedicationDrawerUtilities.prescriptionCategories[2])
            {
                targetLinearLayout = mailOrderLinearLayout;
                isMail = true;
            }

            // An empty category hides its container, so no subtotal is shown for it.
            if (selectedPrescriptionList.Count != 0)
            {
                // create layout
                // Loop through every element in the target PrescriptionList and add views to LinearLayout container
                foreach (var prescription in selectedPrescriptionList)
                {
                    // The item is inflated with no parent, so layout_ attributes on its root are
                    // not applied when it is added below.
                    View medicationView = activity.LayoutInflater.Inflate(Resource.Layout.list_item_medication_order_review, null);
                    var prescriptionNameText = medicationView.FindViewById<TextView>(Resource.Id.medication_order_review_prescription_name);
                    var medicationCopayText = medicationView.FindViewById<TextView>(Resource.Id.medication_order_review_medication_copay);
                    prescriptionNameText.Text = prescription.prescriptionName;
                    // A null copay shows as blank instead of failing.
                    medicationCopayText.Text = prescription.copay ?? "";
                    targetLinearLayout.AddView(medicationView);
                }

                // For each linear layout create sub total

                // Create subtotal value
                var subtotalTextView = new TextView(activity);
                // The subtotal is the localized label joined directly to the cost of this
                // category's items only, not the whole selection.
                subtotalTextView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_SubTotal:") + MedicationDrawerUtilities.calculateTotalCost(selectedPrescriptionList);
                targetLinearLayout.AddView(subtotalTextView);

                // Refills get only rows and a subtotal; renewal and mail also get an explanatory
                // message under the subtotal.
                if (isRenewal || isMail)
                {
                    var textView = new TextView(activity);
                    if (isRenewal)
                    {
                        textView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderRenewalMessage");
                    }
                    else if (isMail)
                    {
                        textView.Text = Localization.SharedLocalization.GetString("MedicineCabinet_OrderMailService");
                    }
                    targetLinearLayout.AddView(textView);
                }
                targetLinearLayout.Visibility = ViewStates.Visible;
            }
            else
            {
                targetLinearLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Each lookup returns null if the inflated layout lacks that id, and initializeView would
        /// then fail on the first null container.
        /// </summary>
        void setupUIReferences(View view)
        {
            refillLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.medication_order_review_refill_linear_layout);
            renewalLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.medication_order_review_renewal_linear_layout);
            mailOrderLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.medication_order_review_mail_linear_layout);
            refillHeader = view.FindViewById<TextView>(Resource.Id.medication_order_review_refill_header);
            renewalHeader = view.FindViewById<TextView>(Resource.Id.medication_order_review_refill_header);
            mailOrderHeader = view.FindViewById<TextView>(Resource.Id.medication_order_review_refill_header);
            totalLabelTextView = view.FindViewById<TextView>(Resource.Id.medication_order_review_total_label);
            totalValueTextView = view.FindViewById<TextView>(Resource.Id.medication_order_review_total_value);
            shippingMethodTextView = view.FindViewById<TextView>(Resource.Id.medication_order_review_shipping_method);
            shippingCostTextView = view.FindViewById<TextView>(Resource.Id.medication_order_review_shipping_cost);
            cancelButton = view.FindViewById<Button>(Resource.Id.medication_order_review_cancel_button);
            confirmOrderButton = view.FindViewById<Button>(Resource.Id.medication_order_review_confirm_button);
        }

        void initializeView()
        {
            refillLinearLayout.Visibility = ViewStates.Gone;
            renewalLinearLayout.Visibility = ViewStates.Gone;
            mailOrderLinearLayout.Visibility = ViewStates.Gone;
            // The handler is attached to the newly inflated button on each view creation, so it is
            // subscribed only once per view.
            cancelButton.Click += CancelButton_Click;
        }

        void CancelButton_Click(object sender, EventArgs e)
        {
            // Returns to the previous back-stack entry without placing an order.
            activity.FragmentManager.PopBackStack();
        }
    }
}
