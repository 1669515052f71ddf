/*
 * Shows a dialog that asks for a fax number twice and reports it to the target fragment only when
 * both entries are valid and equal. Input is formatted as a US number while typing, reduced to
 * digits and checked on OK or the keyboard's Go action. count records whether the first entry has
 * been accepted, so the same field serves for both the entry and its confirmation.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Telephony;
using Android.Text;
using Android.Views;
using Android.Widget;
using Android.Views.InputMethods;
using static CrossCarrier.Utilities.Format;
using CrossCarrier.Localizations;


using Android.Net;



using Android.Content.PM;

namespace CrossCarrier.Droid
{
    public class IDCardFaxDialogFragment : Android.Support.V4.App.DialogFragment
    {
        private EditText faxNumber;
        private Button okButton;
        private Button cancelButton;
        private int count;
        private string number;
        private string firstNumber;
        private string secondNumber;

        /// <summary>
        /// Taken from TargetFragment in OnCreate, so the caller must set a target fragment that
        /// implements IOnAddFaxNumberListener before showing the dialog.
        /// </summary>
        private IOnAddFaxNumberListener callback;

        public interface IOnAddFaxNumberListener
        {
            /// <summary>
            /// The dialog does not dismiss itself on a match; it passes itself here so the listener
            /// can close it.
            /// </summary>
            void OnFinishAddFaxNumber(string faxNumber, IDCardFaxDialogFragment df);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // A direct cast, so a target that does not implement the interface throws here.
            callback = (IOnAddFaxNumberListener)TargetFragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.id_card_fax_modal_layout, container, false);

            // Get the view pieces
            faxNumber = (EditText)view.FindViewById(Resource.Id.id_card_fax_modal_et);
            okButton = (Button)view.FindViewById(Resource.Id.id_card_fax_modal_ok_button);
            cancelButton = (Button)view.FindViewById(Resource.Id.id_card_fax_modal_cancel_button);

            // Starts every new view at the first-entry stage.
            count = 0;
            Dialog.Window.SetSoftInputMode(Android.Views.SoftInput.StateVisible);

            // The watcher inserts US-style separators as the user types, which is why
            // VerifyFaxNumber strips everything but digits first.
            faxNumber.AddTextChangedListener(new PhoneNumberFormattingTextWatcher("US"));

            okButton.Click += (sender, e) => { VerifyFaxNumber(); };
            cancelButton.Click += (sender, e) => { Dismiss(); };

            faxNumber.EditorAction += HandleEditorAction;

            return view;
        }

        public void VerifyFaxNumber()
        {
            number = faxNumber.Text;
            number = PhoneNumber.ExtractDigits(number);

            // An invalid entry returns before count changes, so the user retries at the same
            // stage.
            if (!PhoneNumber.IsValid(number, true))
            {
                faxNumber.Error = "Fax Number must be 10 digits";
                return;
            }

            // An 11-digit number has its leading digit dropped, e.g. 15551234567 becomes
            // 5551234567, so both entries compare as 10 digits.
            if (number.Length == 11)
            {
                number = number.Substring(1);
            }

            // First valid entry: stored, field cleared and relabeled, and count moves to 1 to
            // await the confirmation.
            if (count == 0)
            {
                firstNumber = number;
                faxNumber.Text = string.Empty;
                faxNumber.Hint = "Verify Fax Number";
                faxNumber.RequestFocus();
                count++;
                return;
            }

            secondNumber = number;

            if (firstNumber.Equals(secondNumber))
            {
                callback.OnFinishAddFaxNumber(number, this);
            }
            else
            {
                faxNumber.Text = string.Empty;
                faxNumber.Hint = string.Empty;
                faxNumber.Error = "Fax Number does not match";
            }

            // Reset after every comparison, so a mismatch sends the user back to entering the
            // number from the start.
            count = 0;
        }

        private void HandleEditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Only the Go action is consumed; other editor actions keep their default handling.
            e.Handled = false;

            if (e.ActionId == ImeAction.Go)
            {
                VerifyFaxNumber();
                e.Handled = true;
            }
        }
    }
}
