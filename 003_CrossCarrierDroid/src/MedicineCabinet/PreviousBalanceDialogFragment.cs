/*
 * Shows a dialog that cannot be cancelled, telling the user about a previous balance due and
 * offering Pay Now, Contact Us and Cancel. NewInstance creates the dialog, stores the balance
 * string in its arguments, and keeps both the new instance and the parent MedicineCabinetFragment
 * in static fields. OnCreateView fills every label from localized strings and routes each button
 * layout's click to one handler. Each handler acts only while the fragment is visible and
 * dismisses the dialog first. It then calls the parent's CheckoutButton_Click, swaps in a
 * ContactFragment through the hosting MedicationDrawerActivity, or does nothing more.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Adobe.Mobile;
using CrossCarrier.Model;
using Newtonsoft.Json;


namespace CrossCarrier.Droid.MedicineCabinet
{
    public class PreviousBalanceDialogFragment : Android.Support.V4.App.DialogFragment
    {
        /// <summary>
        /// Static, so it holds the most recent instance created by NewInstance and is shared across
        /// all instances.
        /// </summary>
        public static PreviousBalanceDialogFragment frag;

        TextView txtVw1;
        TextView txtVw2;
        TextView txtBalaneDue;
        TextView txtPayNow;
        TextView txtContactUS;
        TextView txtCancel;
        RelativeLayout payNowLayout;
        RelativeLayout contactUsLayout;
        RelativeLayout cancelBtnLayout;
        /// <summary>
        /// Static, so every dialog uses the parent passed to the latest NewInstance call.
        /// PayNowButton_Click relies on it being set.
        /// </summary>
        static MedicineCabinetFragment _parentFrag;


        /// <summary>
        /// The balance argument and the parent fragment are set only through this factory, not
        /// through the constructor.
        /// </summary>
        public static PreviousBalanceDialogFragment NewInstance(string balanceDue, MedicineCabinetFragment parentFrag)
        {
            frag = new PreviousBalanceDialogFragment();
            Bundle args = new Bundle();
            args.PutString("balance_due", balanceDue);
            _parentFrag = parentFrag;

            frag.Arguments = args;
            return frag;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.MedicineCabinet_PreviousBalance, container, false);

            txtVw1 = view.FindViewById<TextView>(Resource.Id.txtVw1);
            txtVw2 = view.FindViewById<TextView>(Resource.Id.txtVw2);

            txtBalaneDue = view.FindViewById<TextView>(Resource.Id.txtBalaneDue);
            txtPayNow = view.FindViewById<TextView>(Resource.Id.txtPayNow);
            txtContactUS = view.FindViewById<TextView>(Resource.Id.txtContactUS);
            txtCancel = view.FindViewById<TextView>(Resource.Id.txtCancel);
            payNowLayout = view.FindViewById<RelativeLayout>(Resource.Id.payNowLayout);
            contactUsLayout = view.FindViewById<RelativeLayout>(Resource.Id.contactUsLayout);
            cancelBtnLayout = view.FindViewById<RelativeLayout>(Resource.Id.cancelBtnLayout);

            txtVw1.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalanceText");
            txtVw2.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalanceInfo");

            txtBalaneDue.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalance_BalanceDue");
            txtPayNow.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalance_PayNow");
            txtContactUS.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalance_ContactUs");
            txtCancel.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalance_Cancel");


            // The click targets are the surrounding RelativeLayouts, not the text views inside
            // them.
            payNowLayout.Click += (sender, e) =>
            {
                PayNowButton_Click(sender, e);
            };

            contactUsLayout.Click += (sender, e) =>
            {
                ContactUsButton_Click(sender, e);
            };

            cancelBtnLayout.Click += (sender, e) =>
            {
                CancelButton_Click(sender, e);
            };

            // Overwrites the label set above with the balance appended. For example, balance_due
            // "12.50" yields the localized label followed by ": $12.50".
            if (Arguments != null)
            {
                var balanceDue = Arguments.GetString("balance_due");
                txtBalaneDue.Text = CrossCarrier.Localizations.Localization.SharedLocalization.GetString("MedicineCabinet_PreviousBalance_BalanceDue") + ": $" + balanceDue;

            }

            // A transparent window background lets the layout's own drawing show instead of the
            // default dialog background.
            Dialog.Window.SetBackgroundDrawableResource(Android.Resource.Color.Transparent);

            // Back presses and outside taps cannot dismiss the dialog, so the user must choose one
            // of the three buttons.
            Dialog.SetCancelable(false);
            Dialog.SetCanceledOnTouchOutside(false);

            return view;
        }

        new public void PayNowButton_Click(object sender, EventArgs e)
        {
            // Taps are acted on only while the fragment reports itself visible. The dialog is
            // dismissed before the parent's checkout handler runs, with null sender and event
            // args.
            if(IsVisible)
            {
                Dismiss();
                _parentFrag.CheckoutButton_Click(null, null);
            }
        }

        new public void ContactUsButton_Click(object sender, EventArgs e)
        {
            if (IsVisible)
            {
                Dismiss();

                // This cast throws InvalidCastException unless the dialog is hosted by a
                // MedicationDrawerActivity.
                MedicationDrawerActivity parentActivity = (MedicationDrawerActivity)Activity;
                parentActivity.ReplaceFragment2(new CrossCarrier.Droid.ContactFragment(), "ContactFragment");
            }
        }

        new public void CancelButton_Click(object sender, EventArgs e)
        {
            if (IsVisible)
            {
                Dismiss();
            } 
        }

        interface PreviousBalanceMedCab
        {
            void payNow(string dueBalance);
            void goToContactUs();
        }

    }

}
