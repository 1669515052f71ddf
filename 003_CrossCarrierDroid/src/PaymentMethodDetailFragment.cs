using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using CrossCarrier;
using System;

namespace CrossCarrier.Droid {
    public class PaymentMethodDetailFragment : Fragment {
        MedicationDrawerActivity activity;
        RxPaymentMethod paymentMethod = null;

        TextView typeTextView;
        TextView cardNumberTextView;
        TextView expDateTextView;

        Button cancelButton;
        Button updateButton;

        public override void OnCreate(Bundle savedInstanceState) {
            SetHasOptionsMenu(true);
            base.OnCreate(savedInstanceState);
        }

        public override void OnStart() {
            base.OnStart();

            paymentMethod = this.activity.rxPaymentMethods[0];
            initializeUI();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            var view = inflater.Inflate(Resource.Layout.medication_payment_method_detail, container, false);
            this.activity = (MedicationDrawerActivity)this.Activity;
            setupUIReferences(view);
            setupUILayout();
            return view;
        }

        void initializeUI() {
            this.typeTextView.Text = this.paymentMethod.cardTypeName;
            cardNumberTextView.Text = this.paymentMethod.cardNumber.Replace('X', '*');
            this.expDateTextView.Text = this.paymentMethod.cardExpiration;
        }

        void setupUILayout() {
            this.cancelButton.Click += CancelButton_Click;
            this.updateButton.Click += UpdateButton_Click; ;
        }

        void CancelButton_Click(object sender, EventArgs e) {
            this.activity.OnBackPressed();
        }

        void UpdateButton_Click(object sender, EventArgs e) {
            this.activity.OnBackPressed();
        }

        void setupUIReferences(View view) {
            cancelButton = view.FindViewById<Button>(Resource.Id.detail_cancel_button);
            updateButton = view.FindViewById<Button>(Resource.Id.detail_update_button);
            typeTextView = view.FindViewById<TextView>(Resource.Id.detail_type_textview);
            cardNumberTextView = view.FindViewById<TextView>(Resource.Id.detail_card_numbers_textView);
            expDateTextView = view.FindViewById<TextView>(Resource.Id.detail_date_textView);
        }
    }
}
