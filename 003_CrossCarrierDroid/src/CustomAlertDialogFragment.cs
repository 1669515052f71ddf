/*
 * Shows a small dialog for CommunicationPrefsFragment with two choices, paperless and mail, plus a
 * cancel button. NewInstance records the caller both as the target fragment and in static fields,
 * and OnCreate reads the target again so the link survives the dialog being recreated. Choosing
 * paperless or mail calls the parent's updatePaperLess or updateMailingAdress and then dismisses;
 * cancel only dismisses. Every handler acts on the static dialogFrag, which points at the most
 * recently created instance.
 */
using System;
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Views;
using Android.Widget;
using static Android.Text.Util.Linkify;
using Linkify = Android.Text.Util.Linkify;
using static Android.Views.ViewGroup;
using Android.Runtime;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;

namespace CrossCarrier.Droid
{
	public class CustomAlertDialogFragment : Android.Support.V4.App.DialogFragment
    {
        public static readonly string TAG = "Dialog Fragment";
        TextView emailLabel,addressLabel;
        Button closeButton;
        public static string emailValue;
        public static string addressValue;
        public static CustomAlertDialogFragment dialogFrag;
        /// <summary>
        /// Static, so every instance shares it, and it is overwritten by each NewInstance and each
        /// OnCreate.
        /// </summary>
        private static CommunicationPrefsFragment _parentFrg;

        public static CustomAlertDialogFragment NewInstance(string text1, string text2, CommunicationPrefsFragment parentFrg)
        {
            dialogFrag = new CustomAlertDialogFragment();
            emailValue = text1;
            addressValue = text2;
            _parentFrg = parentFrg;
            // Uses request code 0; the target set here is what OnCreate reads back.
            dialogFrag.SetTargetFragment(parentFrg, 0);
            return dialogFrag;
        }
        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);          
            dialogFrag = this;
            // The cast requires the target to be a CommunicationPrefsFragment, which the target
            // set in NewInstance is.
            _parentFrg = (CommunicationPrefsFragment)TargetFragment;
        }
       
        public override Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState) {
            View view = inflater.Inflate(Resource.Layout.emailpopup, container, false);
            emailLabel = view.FindViewById<TextView>(Resource.Id.emailLabel);
            addressLabel = view.FindViewById<TextView>(Resource.Id.addressLabel);
            emailLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_Paperless"); 
            addressLabel.Text = Localizations.Localization.SharedLocalization.GetString("Settings_Mail");

            closeButton = view.FindViewById<Button>(Resource.Id.btn_action_close);
            closeButton.Text = Localizations.Localization.SharedLocalization.GetString("Common_Cancel"); 
            closeButton.Click += closelayoutButtonClick;
            emailLabel.Click += EmailButtonClick;
            addressLabel.Click += AdressButtonClick;
            // Removes the dialog's title bar; this is requested here, before the returned view
            // becomes the dialog's content.
            Dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            return view;
        }
     
        public void closelayoutButtonClick(object sender, EventArgs e)
        {
            if (dialogFrag != null)
            {
                if (dialogFrag.IsVisible)
                {
                    dialogFrag.Dismiss();
                }
            }

        }
        /// <summary>
        /// Does nothing unless dialogFrag exists and is visible. The parent is updated first and
        /// then the dialog is dismissed.
        /// </summary>
        public void EmailButtonClick(object sender, EventArgs e)
        {
            if (dialogFrag != null)
            {
                if (dialogFrag.IsVisible)
                {
                    _parentFrg.updatePaperLess();
                    dialogFrag.Dismiss();
                }
            }

        }
        /// <summary>
        /// Follows the same visibility rule as EmailButtonClick, but switches the parent to the
        /// mailing address.
        /// </summary>
        public void AdressButtonClick(object sender, EventArgs e)
        {
            if (dialogFrag != null)
            {
                if (dialogFrag.IsVisible)
                {
                    _parentFrg.updateMailingAdress();
                    dialogFrag.Dismiss();
                }
            }

        }
    }
}
