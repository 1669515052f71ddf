/*
 * Looks up store details for an app id and turns them into a navigation step: it launches the
 * installed app, opens its Play Store listing, or opens a learn-more page. Both lookup methods
 * show a loading dialog, await the service response, hide the dialog, and then hand control to the
 * success, invalid-session and error handlers chained on that response. An expired session is
 * passed to MainApp, and failures end in a non-cancelable error dialog. A separate helper hides
 * the soft keyboard for whichever view has focus.
 */
using System;
using System.Text;
using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using CrossCarrier.Services;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using Android.Support.V7.App;
using System.Threading;
using System.Threading.Tasks;
using Android.Support.V7.Widget;
using Android.Content.PM;
using CrossCarrier.DataHolder;
using Microsoft.AppCenter.Analytics;

namespace CrossCarrier.Droid
{
    public static class AndroidCommonUtils
    {
        /// <summary>
        /// A null AppId does nothing at all: no dialog appears and no request is made. The token
        /// source is local and nothing else holds it, so the request cannot be cancelled from
        /// outside.
        /// </summary>
        public static async Task OpenUpdateApp(string AppId, Activity activity)
        {
            if (AppId != null)
            {
                ISSOService ssoService = App.Resolve<ISSOService>();
                CancellationTokenSource cts = new CancellationTokenSource();
                Android.Support.V7.App.AlertDialog mAlertDialog = AlertUtils.DisplayLoadingDialog(activity, "Loading...");
                ServiceResponse<AppstoreInfoResponse> result = await ssoService.GetAppstoreInfo(cts.Token, AppId);

                var ssoResponse = result;
                // The loading dialog is hidden before any handler runs, so the success,
                // session-expiry and error paths all start with it gone.
                mAlertDialog.Hide();

                ssoResponse.OnSuccess(obj =>
                {
                    AppstoreInfoResponse appinfo = ssoResponse.Data;
                    // If there is no result body, or its appId differs from the requested one, the
                    // result is dropped silently: no app opens and no error is shown.
                    if (appinfo.appstoreInfoResult != null && AppId.Equals(appinfo.appstoreInfoResult.appId))
                    {
                        string androidPackageId = appinfo.appstoreInfoResult.androidPackageId;
                        // GetLaunchIntentForPackage returns null when the package is not installed
                        // or has no launcher activity, and that null selects the store branch
                        // below.
                        Intent launchIntent = activity.PackageManager.GetLaunchIntentForPackage(androidPackageId);

                        if (launchIntent != null)
                        {
                            activity.StartActivity(launchIntent);
                        }
                        else
                        {
                            // Builds a Play Store details link from the package id and lets the
                            // user pick the handling app through a chooser titled "Open with".
                            Android.Net.Uri appstoreURI = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=" + androidPackageId + "&hl=en");
                            Intent playStoreIntent = new Intent(Intent.ActionView);
                            playStoreIntent.SetData(appstoreURI);
                            Intent resultIntent = Intent.CreateChooser(playStoreIntent, "Open with");
                            activity.StartActivity(resultIntent);
                        }
                    }
                }).OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(activity);
                }).OnError(obj =>
                {
                    mAlertDialog.Hide();
                    var builder = new Android.App.AlertDialog.Builder(activity);
                    builder.SetTitle(Localization.SharedLocalization.GetString("Common_Error"));
                    builder.SetMessage(Localization.SharedLocalization.GetString("GE_MomsOnMove_Error_APIError"));
                    builder.SetCancelable(false);
                    builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"), delegate { });
                    var dialog = builder.Create();
                    dialog.Show();
                    // GetButton only returns the button once the dialog has been shown, so the
                    // dismiss handler has to be attached after Show.
                    dialog.GetButton((int)DialogButtonType.Negative).Click += delegate
                    {
                        dialog.Dismiss();
                    };
                });
            }
        }

        /// <summary>
        /// Follows the same lookup flow as OpenUpdateApp, but on success it opens the result's
        /// learnMoreUrl in whatever app handles a view of that link.
        /// </summary>
        public static async Task OpenAppstoreLearnMoreInfo(string AppId, Activity activity)
        {
            if (AppId != null)
            {
                ISSOService ssoService = App.Resolve<ISSOService>();
                CancellationTokenSource cts = new CancellationTokenSource();
                Android.Support.V7.App.AlertDialog mAlertDialog = AlertUtils.DisplayLoadingDialog(activity, "Loading...");
                ServiceResponse<AppstoreInfoResponse> result = await ssoService.GetAppstoreInfo(cts.Token, AppId);

                var ssoResponse = result;
                mAlertDialog.Hide();

                ssoResponse.OnSuccess(obj =>
                {
                    AppstoreInfoResponse appinfo = ssoResponse.Data;
                    if (appinfo.appstoreInfoResult != null && AppId.Equals(appinfo.appstoreInfoResult.appId))
                    {
                        string appstoreMoreInfoURL = appinfo.appstoreInfoResult.learnMoreUrl;
                        // A missing learn-more link is treated like a service error and shows the
                        // same error dialog.
                        if (appstoreMoreInfoURL != null)
                        {
                            Intent learnmore = new Intent(Intent.ActionView, Android.Net.Uri.Parse(appstoreMoreInfoURL));
                            activity.StartActivity(learnmore);
                        }
                        else
                        {
                            ShowErrorWithAppStoreInfo(activity);
                        }
                    }
                }).OnInvalidSession(() =>
                {
                    MainApp.Me.HandleSessionExpired(activity);
                }).OnError(obj =>
                {
                    ShowErrorWithAppStoreInfo(activity);
                });
            }
        }

        /// <summary>
        /// Shows the shared API error dialog with a single cancel button. Because cancelable is
        /// false, the back key and outside taps cannot close it; only the button can.
        /// </summary>
        public static void ShowErrorWithAppStoreInfo(Activity activity)
        {
            var builder = new Android.App.AlertDialog.Builder(activity);
            builder.SetTitle(Localization.SharedLocalization.GetString("Common_Error"));
            builder.SetMessage(Localization.SharedLocalization.GetString("GE_MomsOnMove_Error_APIError"));
            builder.SetCancelable(false);
            builder.SetNegativeButton(Localization.SharedLocalization.GetString("Common_Cancel"), delegate { });
            var dialog = builder.Create();
            dialog.Show();
            dialog.GetButton((int)DialogButtonType.Negative).Click += delegate
            {
                dialog.Dismiss();
            };
        }
        
        /// <summary>
        /// With no focused view there is no window token to target, so nothing happens. Any
        /// exception from the input service is swallowed, so callers never fail just because the
        /// keyboard could not be hidden.
        /// </summary>
        public static void HideKeyboard(Activity activity)
        {
            try
            {
                InputMethodManager inputManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
                View view = activity.CurrentFocus;
                if (view != null)
                    inputManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
            }
            catch (Exception)
            {
            }
        }
    }
}
