/*
 * Shows an editable claim note, prefilled from the host activity's "managedClaimNote" intent
 * extra, with localized Cancel and Save buttons. Each button first records which one was pressed
 * in saveClicked, then opens the same non-cancelable confirmation dialog with different text. The
 * dialog's positive button calls positivePressed, which reads saveClicked to choose between
 * returning the note as an Ok result and just finishing. The dialog's negative button leaves the
 * editor as it is.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using CrossCarrier.Localizations;
using XamSvg;

namespace CrossCarrier.Droid
{
    public class ClaimsDetailsCreateNoteFragment : Fragment
    {
        FontTextView claimsNotesTextView;
        EditText noteEditText;
        Button cancelButton;
        Button saveButton;
        /// <summary>
        /// Set by whichever button opened the dialog and read later by positivePressed, so it must
        /// be assigned before promptUser runs.
        /// </summary>
        bool saveClicked;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

		public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.Claims_Details_Create_Note, container, false);

			// The type check lets the fragment sit in other hosts; there the toolbar title is
			// simply not set.
			if (Activity is BaseActivityActionBarActivity)
			{
				((BaseActivityActionBarActivity)Activity).SetToolbarTitleAndContentDescription(Localization.SharedLocalization.GetString("Claims_Note"));
			}

			claimsNotesTextView = view.FindViewById<FontTextView>(Resource.Id.claimNotesTitleTextView);
			noteEditText = view.FindViewById<EditText>(Resource.Id.noteEditText);
			cancelButton = view.FindViewById<Button>(Resource.Id.cancelButton);
			saveButton = view.FindViewById<Button>(Resource.Id.saveButton);

			cancelButton.Text = Localization.SharedLocalization.GetString("Common_Cancel");
			saveButton.Text = Localization.SharedLocalization.GetString("Common_Save");
			claimsNotesTextView.Text=Localization.SharedLocalization.GetString("Claims_ClaimNotes");

			// The note comes from the host activity's intent, not from fragment arguments; a null
			// or empty extra leaves the field blank.
			var note = Activity.Intent.GetStringExtra("managedClaimNote");

			if (!string.IsNullOrEmpty(note))
			{
				noteEditText.Text = note;
			}

			cancelButton.Click += CancelButton_Click;
			saveButton.Click += SaveButton_Click;

			BrandManager.SetStandardNegativeButtonDrawable(cancelButton,Activity);
			BrandManager.SetStandardPositiveButtonDrawable(saveButton,Activity);

			return view;
        }

		private void CancelButton_Click(object sender , EventArgs e)
		{
			saveClicked = false;
			// For cancel, the dialog's positive button discards the edit and finishes, and its
			// negative button keeps the editor open.
			promptUser(Localization.SharedLocalization.GetString("Claims_CancelChanges"), Localization.SharedLocalization.GetString("Claims_SaveChanges"), Localization.SharedLocalization.GetString("Claims_DoNotSave"), Localization.SharedLocalization.GetString("Claims_ContinueToEdit"));
		}

		private void SaveButton_Click(object sender, EventArgs e)
		{
			saveClicked = true;
			// For save, confirming returns the current text, and the dialog's cancel button keeps
			// the editor open with nothing saved.
			promptUser(Localization.SharedLocalization.GetString("Claims_SaveChangesPrompt"), Localization.SharedLocalization.GetString("Claims_SavedClaim"), Localization.SharedLocalization.GetString("Common_OK"), Localization.SharedLocalization.GetString("Common_Cancel"));
			var returnIntent = new Intent();
		}

        private void promptUser(string Title, string message, string positive, string negative)
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
            // Back and outside touches can't dismiss the dialog, so positivePressed or
            // negativePressed runs only after an explicit choice.
            alert.SetCancelable(false);
            alert.SetTitle(Title);
            alert.SetMessage(message);

            alert.SetPositiveButton(positive, (senderAlert, args) =>
            {
                positivePressed();
            });

            alert.SetNegativeButton(negative, (senderAlert, args) =>
            {
                negativePressed();
            });

            Dialog dialog = alert.Create();
            dialog.SetCanceledOnTouchOutside(false);
            dialog.Show();
        }

        void positivePressed()
        {
			if (saveClicked)
			{
				var returnIntent = new Intent();
				// The result goes back under "note", not "managedClaimNote", so the caller must
				// read that key.
				returnIntent.PutExtra("note", noteEditText.Text);
				Activity.SetResult(Result.Ok, returnIntent);
				Activity.Finish();
			}
			else
			{
				// Finishing without SetResult gives the caller a Canceled result with no note.
				Activity.Finish();
			}
        }

        void negativePressed()
        {
        }
	}
}
