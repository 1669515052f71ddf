/*
 * Builds Android alert dialogs and shows loading dialogs that cannot be cancelled. The two alert
 * helpers only configure and return a builder, and they add a button only when its callback is
 * given, so the caller still has to show the result. The loading helpers inflate the
 * ProgressDialogView layout and put the message into its loginText view. Depending on the
 * overload, they also tint the progress bar and the text. They show the dialog at once and cannot
 * be cancelled, so the caller must keep the returned dialog and dismiss it when the work ends.
 */
using System;
using Android.Content;
using Android.App;
using Android.Views;
using Android.Graphics;
using Android.Widget;

namespace CrossCarrier.Droid
{
	public static class AlertUtils
	{

        /// <summary>
        /// The dialog is made non-cancelable, so the back key and touches outside it do not close
        /// it, and only its buttons do. A button is added only when its callback is non-null, and
        /// its text is ignored otherwise. If both callbacks are null, the user has no button to
        /// close the dialog.
        /// </summary>
        public static Android.App.AlertDialog.Builder BuildAlert(Context context, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText, Action negativeButtonClicked)
        {
            var alert = new Android.App.AlertDialog.Builder(context);
            alert.SetTitle(title);
			alert.SetMessage(message);
			alert.SetCancelable(false);

			if (positiveButtonClicked != null)
			{
				alert.SetPositiveButton(positiveButtonText, (sender, e) =>
				{
					positiveButtonClicked.Invoke();
				});
			}

            if (negativeButtonClicked != null)
			{
				alert.SetNegativeButton(negativeButtonText, (sender, e) =>
				{
					negativeButtonClicked.Invoke();
				});
			}

			return alert;
        }

        /// <summary>
        /// Works like BuildAlert, but leaves the dialog cancelable and makes the negative button
        /// optional. Despite the name, it only returns the builder, and nothing appears until the
        /// caller calls Show on it.
        /// </summary>
        public static Android.App.AlertDialog.Builder ShowAlert(Context context, string title, string message, string positiveButtonText, Action positiveButtonClicked, string negativeButtonText = null, Action negativeButtonClicked = null)
        {
            var alert = new Android.App.AlertDialog.Builder(context);
            alert.SetTitle(title);
            alert.SetMessage(message);

            if (positiveButtonClicked != null)
			{
                alert.SetPositiveButton(positiveButtonText, (sender, e) =>
				{
					positiveButtonClicked.Invoke();
				});
			}

            if (negativeButtonClicked != null)
			{
                alert.SetNegativeButton(negativeButtonText, (sender, e) =>
				{
					negativeButtonClicked.Invoke();
				});
			}

            return alert;
        }

        /// <summary>
        /// Uses the support-library builder and returns its dialog type, unlike the two overloads
        /// below, which resolve to Android.App.AlertDialog. The layout must contain a TextView with
        /// id loginText, or setting its text fails.
        /// </summary>
        public static Android.Support.V7.App.AlertDialog DisplayLoadingDialog(Activity inActivity, string inMessage)
        {
            var alertDialogBuilder = new Android.Support.V7.App.AlertDialog.Builder(inActivity);

            alertDialogBuilder.SetCancelable(false);
            var progressView = inActivity.LayoutInflater.Inflate(Resource.Layout.ProgressDialogView, null);
            var messageTextView = progressView.FindViewById<TextView>(Resource.Id.loginText);
            messageTextView.Text = inMessage;

            alertDialogBuilder.SetView(progressView);
            alertDialogBuilder.Create();

            // Show creates and displays the dialog and returns it; callers need this reference to
            // dismiss it later.
            return alertDialogBuilder.Show();
        }



        public static Android.App.AlertDialog DisplayLoadingDialog(Activity inActivity, string inMessage, Android.Graphics.Color progressBarColor)
        {
            var alertDialogBuilder = new AlertDialog.Builder(inActivity);

            alertDialogBuilder.SetCancelable(false);
            var progressView = inActivity.LayoutInflater.Inflate(Resource.Layout.ProgressDialogView, null);

            var messageTextView = progressView.FindViewById<TextView>(Resource.Id.loginText);

            var progressBar = progressView.FindViewById<ProgressBar>(Resource.Id.progressDialogProgressBar);
            // SrcAtop draws the colour only over the spinner's own pixels, which tints it and
            // keeps its shape.
            progressBar.IndeterminateDrawable.SetColorFilter(progressBarColor, PorterDuff.Mode.SrcAtop);

            messageTextView.Text = inMessage;

            alertDialogBuilder.SetView(progressView);
            alertDialogBuilder.Create();

            return alertDialogBuilder.Show();
        }

        public static Android.App.AlertDialog DisplayLoadingDialog(Activity inActivity, string inMessage,
              Android.Graphics.Color progressBarColor, Android.Graphics.Color textColor)
        {
            var alertDialogBuilder = new AlertDialog.Builder(inActivity);

            alertDialogBuilder.SetCancelable(false);
            var progressView = inActivity.LayoutInflater.Inflate(Resource.Layout.ProgressDialogView, null);

            var messageTextView = progressView.FindViewById<TextView>(Resource.Id.loginText);
            var progressBar = progressView.FindViewById<ProgressBar>(Resource.Id.progressDialogProgressBar);
            progressBar.IndeterminateDrawable.SetColorFilter(progressBarColor, PorterDuff.Mode.SrcAtop);

            messageTextView.Text = inMessage;
            messageTextView.SetTextColor(textColor);

            alertDialogBuilder.SetView(progressView);
            alertDialogBuilder.Create();

            return alertDialogBuilder.Show();
        }
    }
}
