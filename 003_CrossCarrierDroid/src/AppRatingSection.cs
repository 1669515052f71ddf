/*
 * Shows a dashboard card with a star rating bar that saves the chosen rating and sends the user on
 * to give feedback. The constructor inflates the layout, restores any saved rating from
 * SharedPreferencesUtil, tints the bar and wires a change handler. A whole-star rating below
 * POSTIVE_RATING opens a dialog that can open an email draft through SetUpEmailIntent and
 * OpenEmailApp, while a higher one opens a Play Store dialog in GotoAppStore. The close button
 * asks for confirmation through ShowAlert, and on OK RemoveRatingBar hides the card and saves that
 * choice. ShowAlert keeps the last dialog it showed in errorAlert so that DismissAlert can close
 * it.
 */
using System;

using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Support.V4.Graphics.Drawable;
using Android.Text;
using Android.Views;
using Android.Widget;

using CrossCarrier.Localizations;
using XamSvg;
using Math = System.Math;

namespace CrossCarrier.Droid
{
    public class AppRatingSection : FrameLayout
    {
        /// <summary>
        /// Ratings of 4 and up count as positive and lead to the store dialog; for example, 3 leads
        /// to the email dialog.
        /// </summary>
        private const double POSTIVE_RATING = 4.0;
        /// <summary>
        /// Root of the inflated layout, added as this frame's child at the end of the constructor.
        /// </summary>
        private View parentView;
        private Context context;
        /// <summary>
        /// Saved rating text; it stays null when nothing is stored, so no initial rating is applied
        /// to the bar.
        /// </summary>
        private string rating;
        private TextView dashboard_app_rating_label;
        /// <summary>
        /// Holds the most recent dialog from ShowAlert; DismissAlert acts only on this one, so once
        /// a newer dialog is shown an earlier one can no longer be reached through it.
        /// </summary>
        private Android.App.AlertDialog errorAlert;

        public AppRatingSection(Context context) : base(context)
        {
            var inflater = (LayoutInflater)context.GetSystemService(Context.LayoutInflaterService);
            this.context = context;


            // Inflated without a root; the view gets its parent only through AddView at the end of
            // the constructor.
            parentView = inflater.Inflate(Resource.Layout.app_rating_section, null);

            var ratingbar = parentView.FindViewById<RatingBar>(Resource.Id.app_rating_ratingbar);
            var closeX = parentView.FindViewById<Button>(Resource.Id.appRatingCloseButton);

            // The SVG close icon is tinted light gray over its own pixels only (SrcAtop) before it
            // becomes the button background.
            var drawable = SvgFactory.GetDrawable(Context.Resources, Resource.Drawable.icon_close_circle_2_page, 0, 0, null, true);
            drawable.SetColorFilter(Color.LightGray, PorterDuff.Mode.SrcAtop);
            closeX.Background = drawable;

            closeX.Click += RatingbarCloseXClicked;

            // The rating is read only when the preference is non-null; it is text such as "4",
            // written by the change handler below.
            if (SharedPreferencesUtil.getRating(this.context) != null)
            {
                rating = SharedPreferencesUtil.getRating(this.context);
            }
            dashboard_app_rating_label = parentView.FindViewById(Resource.Id.dashboard_app_rating_label) as TextView;
            dashboard_app_rating_label.Text = Localization.SharedLocalization.GetString("Dashboard_RateTheApp");
            // Screen readers hear the label text followed by the localized heading word.
            dashboard_app_rating_label.ContentDescription = dashboard_app_rating_label.Text + " " +Localization.SharedLocalization.GetString("Common_Heading");
            // The rating bar's progress drawable is layered: index 0, the empty stars, is tinted
            // gray, and index 2, the filled stars, gets the brand primary color through a
            // DrawableCompat wrapper so the tint applies across API levels.
            LayerDrawable layerDrawable = ratingbar.ProgressDrawable.Current as LayerDrawable;
            layerDrawable.GetDrawable(0).SetColorFilter(Android.Graphics.Color.LightGray, PorterDuff.Mode.SrcAtop);
            DrawableCompat.SetTint(DrawableCompat.Wrap(layerDrawable.GetDrawable(2)), (int)BrandManager.GetPrimaryColor());
            if (!String.IsNullOrWhiteSpace(rating))
            {
                // Restores the saved stars; for example, "3" fills 3 stars.
                ratingbar.Rating = float.Parse(rating);
            }
            ratingbar.RatingBarChange += delegate (object o, RatingBar.RatingBarChangeEventArgs e)
            {
                // Ceiling rounds partial stars up, so 2.5 becomes 3 and 3.0 stays 3. Writing the
                // value back raises this event again with FromUser false, which the check below
                // ignores.
                var rounded_rating = Math.Ceiling(ratingbar.Rating);
                ratingbar.Rating = (float)rounded_rating;

                // Only user changes that differ from the stored value go on, so picking the same
                // stars again or a programmatic set does not reopen a dialog.
                if (e.FromUser && rounded_rating.ToString() != SharedPreferencesUtil.getRating(this.context))
                {
                    SharedPreferencesUtil.setRating(this.context, rounded_rating.ToString());
                    if (!String.IsNullOrWhiteSpace(SharedPreferencesUtil.getRating(this.context)))
                    {
                        // The stored text is read back and converted: "3" becomes 3.0, is tracked
                        // as "3" and goes to the email dialog because it is below 4.0, while "4"
                        // goes to the store dialog.
                        var typefaceRating = Convert.ToDouble(SharedPreferencesUtil.getRating(this.context));
                        Com.Adobe.Mobile.Analytics.TrackAction("rate the app", AdobeAnalyticsHelper.CreateActionAnalyticsWithEvent(true, "health4me:dashboard:rate this app", "dordedex:health4me:home", ((int)typefaceRating).ToString(), ((int)typefaceRating).ToString()));
                        if (typefaceRating < POSTIVE_RATING)
                        {
                            LaunchEmailClient();
                        }
                        else
                        {
                            GotoAppStore();
                        }
                    }
                }
            };
            this.AddView(parentView);
        }

		/// <summary>
		/// The confirmation's OK removes the card; Cancel only closes the confirmation dialog.
		/// </summary>
		void RatingbarCloseXClicked (object sender, EventArgs e)
		{
            ShowAlert(context, Localization.SharedLocalization.GetString("RateTheApp_RemoveSectionQuestionTitle"),Localization.SharedLocalization.GetString("RateTheApp_RemoveSectionQuestion"), Localization.SharedLocalization.GetString("Common_OK"), RemoveRatingBar,
                                          Localization.SharedLocalization.GetString("Common_Cancel"), DismissAlert);
		}

        void RemoveRatingBar()
        {
            // The hidden flag is saved so the choice outlives this view instance; Gone also frees
            // the card's layout space.
            SharedPreferencesUtil.SetIsAppRatingHidden(context,true);
            Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Low-rating dialog: OK builds the email intent and tries to open it, while Cancel only
        /// disposes the builder.
        /// </summary>
        void LaunchEmailClient()
        {         
            Android.App.AlertDialog.Builder emailDialogue = new Android.App.AlertDialog.Builder(context);
            emailDialogue.SetTitle(Localization.SharedLocalization.GetString("RateTheApp_Feedback"));
            emailDialogue.SetMessage(Localization.SharedLocalization.GetString("RateTheApp_LowRatingQuestion"));
            emailDialogue.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"), (a, b) => { emailDialogue.Dispose(); });
            emailDialogue.SetPositiveButton(Localization.SharedLocalization.GetString("Common_OK"), (a, b) =>
            {
                emailDialogue.Dispose();

                Intent emailIntent = SetUpEmailIntent();
                OpenEmailApp(emailIntent);
            });

            emailDialogue.Create().Show();
        }

        Intent SetUpEmailIntent()
        {
            // The saved rating decides how many dots end the email body; a missing or blank rating
            // counts as 0.
            var ratingString = SharedPreferencesUtil.getRating(context);
            var ratingValue = 0;
            var ratingSpace = "";
            if (!String.IsNullOrWhiteSpace(ratingString))
            {
                ratingValue = (int)float.Parse(ratingString);
            }
            var appVersion = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName;
            // One dot per whole star, so a rating of "3" gives "..." and a rating of 0 leaves the
            // string empty.
            for (int i = 0; i < ratingValue; i++)
            {
                ratingSpace += ".";
            }

            // The HTML body is blue and opens with blank lines for the user's own text, followed
            // by the disclosure, the app version name, the device manufacturer, the model and the
            // SDK level.
            ISpanned message = Html.FromHtml("<br/><br/><br/><br/><font color='#005dac'>" + Localization.SharedLocalization.GetString("RateTheApp_RateAppDisclosure") + "<br/><br/>" 
                        + Localization.SharedLocalization.GetString("RateTheApp_AppVersion") + ": " + appVersion +"<br/>" 
                        + Localization.SharedLocalization.GetString("RateTheApp_Manufacturer") + ": " + Build.Manufacturer + "<br/>"
                        + Localization.SharedLocalization.GetString("RateTheApp_Model") + ": " + Build.Model + "<br/>"
                        + Localization.SharedLocalization.GetString("RateTheApp_APIVersion") + ": " + Build.VERSION.Sdk + "<br/><br/><br/>" 
                        + ratingSpace + "</font>");

            // SENDTO with a bare "mailto:" URI resolves only to email apps; the recipient, subject
            // and body come from the extras.
            Intent emailIntent = new Intent(Intent.ActionSendto);
            emailIntent.SetData(Android.Net.Uri.Parse("mailto:"));
            emailIntent.PutExtra(Intent.ExtraEmail, new[] { Localization.SharedLocalization.GetString("RateTheApp_FeedBackEmail") });
            emailIntent.PutExtra(Intent.ExtraSubject, Localization.SharedLocalization.GetString("RateTheApp_Health4MeUserFeedbackSubject"));
            emailIntent.PutExtra(Intent.ExtraText, message);
            
            return emailIntent;
        }

        void OpenEmailApp(Intent emailIntent)
        {
            // A null ResolveActivity means no installed app can take the intent, so an explanatory
            // alert is shown instead of calling StartActivity, which would throw
            // ActivityNotFoundException.
            if (emailIntent.ResolveActivity(context.PackageManager) == null)
            {
               ShowAlert(context, Localization.SharedLocalization.GetString("RateTheApp_NoEmailClientAvailableTitle"), Localization.SharedLocalization.GetString("RateTheApp_NoEmailClientAvailableMessage"), Localization.SharedLocalization.GetString("Common_OK"), DismissAlert, null, null);
            }
            else
            {
                context.StartActivity(emailIntent);
            }
        }

        /// <summary>
        /// Builds the dialog through AlertUtils, shows it and keeps it in errorAlert; the negative
        /// text and action may be null, as OpenEmailApp passes them.
        /// </summary>
        public void ShowAlert(Context activity, string title, string message, string positiveButtonText, Action positiveButtonClicked,
                        string negativeButtonText, Action negativeButtonClicked)
        {
            var alert = AlertUtils.BuildAlert(activity, title, message, positiveButtonText, positiveButtonClicked,
                                             negativeButtonText, negativeButtonClicked);
            errorAlert = alert.Create();
            errorAlert.Show();
        }

        private void DismissAlert()
        {
            // Does nothing when no dialog has been shown yet or the last one is already closed.
            if ((errorAlert != null) && (errorAlert.IsShowing))
            {
                errorAlert.Dismiss();
            }
        }

        /// <summary>
        /// High-rating dialog: OK records the click and opens the app's store page, while Cancel
        /// only disposes the builder.
        /// </summary>
        void GotoAppStore()
        {
            Android.App.AlertDialog.Builder playStoreDialogue = new Android.App.AlertDialog.Builder (context);
            playStoreDialogue.SetTitle (Localization.SharedLocalization.GetString("RateTheApp_Feedback"));
            playStoreDialogue.SetMessage (Localization.SharedLocalization.GetString("RateTheApp_HighRatingQuestion"));
            playStoreDialogue.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"), (a, b) => { playStoreDialogue.Dispose(); });
            playStoreDialogue.SetPositiveButton(Localization.SharedLocalization.GetString("Common_OK"), (a, b) =>
            {
                Com.Adobe.Mobile.Analytics.TrackAction("click to app store", AdobeAnalyticsHelper.CreateActionAnalytics(true, "health4me:dashboard:rate this app:click to app store", "dordedex:health4me:home", ""));
                playStoreDialogue.Dispose();
                if (context != null)
                {
                    var appInstalledOrNot = "market://details?id=";
                    try
                    {
                        context.PackageManager.GetPackageInfo(context.PackageName, 0);
                    }
                    catch (Android.Content.PM.PackageManager.NameNotFoundException e)
                    {
                        System.Console.WriteLine(e.StackTrace);
                        appInstalledOrNot = "https://play.google.com/store/apps/details?id=";
                    }
                    var uri = Android.Net.Uri.Parse(appInstalledOrNot + context.PackageName);
                    var intent = new Intent(Intent.ActionView);
                    intent.SetData(uri);
                    // The chooser lets the user pick which app opens the store link.
                    var chooserIntent = Intent.CreateChooser(intent, Localization.SharedLocalization.GetString("RateTheApp_OpenWith"));
                    context.StartActivity(chooserIntent);
                }
            });
            playStoreDialogue.Create().Show();
        }
    }
}
