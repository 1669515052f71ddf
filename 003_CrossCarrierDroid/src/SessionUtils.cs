/*
 * Static helpers that run the user session's lifecycle. They start and stop SessionService, ask
 * whether the user is still there, refresh the server session and log out. In the timeout flow,
 * "Yes" stops the service, refreshes the session and restarts the service only if the refresh
 * succeeded. "No" runs LogoutCleanup and then opens the login screen. Every public method does
 * nothing when given a null context.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Webkit;
using CrossCarrier.Services;
using Xamarin.Android.Net;
using System.Net.Http;
using System.Threading;
using CrossCarrier.DataHolder;
using CrossCarrier.Model.Configuration;
using Com.Synevan.Ifc.Util;
using Newtonsoft.Json;
using CrossCarrier.Model;
using CrossCarrier.Localizations;
using Android.Views;
using Android.Widget;
using Com.Synevan.Healthsafeid.Utilities;

namespace CrossCarrier.Droid
{
    public static class SessionUtils
    {
        /// <summary>
        /// Uses an explicit intent for SessionService; StopSessionService builds the same intent to
        /// stop it.
        /// </summary>
        public static void StartSessionService(Context context)
        {
            if (context != null)
            {
                Intent sessionServiceIntent = new Intent(context, typeof(SessionService));
                context.StartService(sessionServiceIntent);
            }
        }

        public static void StopSessionService(Context context)
        {
            if (context != null)
            {
                Intent sessionServiceIntent = new Intent(context, typeof(SessionService));
                context.StopService(sessionServiceIntent);
            }
        }


        /// <summary>
        /// Because this is async void, callers cannot wait for it. Code called right after it (such
        /// as OpenLoginScreenAfterLogout) runs once the logout call's first await yields, so the
        /// local clearing below can finish after navigation has started.
        /// </summary>
        public static async void LogoutCleanup(Context context)
        {
            if (context != null)
            {
                // The server logout is awaited before any local data is cleared.
                await App.Resolve<ILogoutService>().Logout(Model.Configuration.Configuration.SharedConfiguration.User);
                DataHolder.DataHolder.Instance.logout ();
                SecureChatWebViewClient secureChatWebViewClient = SecureChatWebViewClient.GetInstanceForLogout();
                if (secureChatWebViewClient != null)
                {
                    secureChatWebViewClient.SecureChatWebViewClientReset();
                }
                ClearCache(context);
                SharedPreferencesUtil.SetUserLoggedInFlag(context, false);
                StopSessionService(context);
                GlobalSendLocationUpdateUtils.StopGlobalLocationUpdateService(context);
                SharedPreferencesUtil.SetSessionTimeoutToBeShownFlag(context, false);
                SharedPreferencesUtil.SetDeviceInfoSavedInBackend(context, false);
		SharedPreferencesUtil.SaveIsSecureChatWebviewOpen(context, false);

                // Both named preference files are cleared entirely; Commit writes synchronously.
                ISharedPreferencesEditor editor = Application.Context.GetSharedPreferences("unknown_data", FileCreationMode.Private).Edit ();
                editor.Clear ();
                editor.Commit ();
                ISharedPreferencesEditor unknownEditor = Application.Context.GetSharedPreferences("not_required_text", FileCreationMode.Private).Edit ();
                unknownEditor.Clear ();
                unknownEditor.Commit ();

                DataHolder.DataHolder.Instance.iPreferencemanagemetSelected = false;
            }
        }

        public static void OpenLoginScreenAfterLogout(Context context)
        {
            if (context != null)
            {
                SharedPreferencesUtil.SetUserAsUnauthenticated(context, true);
                HealthSafeIdConstants.SetSelectedEnvironment(DataHolder.DataHolder.Instance.appEnvironment);
                Intent goToLoginModuleIntent = new Intent(context, typeof(LoginActivity));
                // NewTask lets a non-Activity context start the login screen. ClearTop removes
                // activities above an existing login instance. NoHistory drops the login activity
                // from the stack once the user leaves it.
                goToLoginModuleIntent.AddFlags(ActivityFlags.NoHistory | ActivityFlags.NewTask | ActivityFlags.ClearTop);
                context.StartActivity(goToLoginModuleIntent);
                if (context is Activity)
                {
                    ((Activity)context).Finish();
                }
            }
        }

        /// <summary>
        /// Chooses the refresh call by user type: the member plan API for DorlezoConfigurationUser,
        /// the configuration service otherwise. Only the OnSuccess callback sets the result to
        /// true. An invalid session or an error shows an alert whose OK button logs out and opens
        /// the login screen. A null context returns false.
        /// </summary>
        public static async Task<bool> LoginRefresh(Context context)
        {
            bool refreshSuccessful = false;
            if (context != null)
            {
                // Do a service call used to refresh the session without modifying anything
                Action errorHandler = new Action(() =>
                {
                    refreshSuccessful = false;
                    AlertUtils.BuildAlert(context, "Login Failed", "Unable to Login. Please try again later", "OK",
                       () =>
                       {
                           LogoutCleanup(context);
                           OpenLoginScreenAfterLogout(context);
                       }, null, null).Show();
                });

                if (Configuration.SharedConfiguration.User is DorlezoConfigurationUser)
                {
                    // The token source is not kept, so this request can never be cancelled.
                    var response = await App.Resolve<IMemberPlanService>().GetMemberPlanAPI(new CancellationTokenSource().Token);
                    response
                        .OnSuccess(data => refreshSuccessful = true)
                        .OnInvalidSession(errorHandler)
                        .OnError((ex) => errorHandler());
                }
                else
                {
                    var response = await App.Resolve<IConfigurationService>().GetConfiguration();
                    response
                        .OnSuccess(data => refreshSuccessful = true)
                        .OnInvalidSession(errorHandler)
                        .OnError((ex) => errorHandler());
                }
            }
            return refreshSuccessful;
        }

        public static void ShowSessionTimeoutDialog(Context context)
        {
            if (context != null)
            {
                // The flag is cleared before showing the dialog so the prompt is not queued again.
                // The dialog is not cancelable, so the user must choose Yes or No.
                SharedPreferencesUtil.SetSessionTimeoutToBeShownFlag(context, false);

                Android.App.AlertDialog.Builder builder = new Android.App.AlertDialog.Builder(context);

                builder.SetTitle("Attention");
                builder.SetMessage("Are you still there?");
                builder.SetPositiveButton("Yes", (sender, e) =>
                {
                    ContinueSession(sender, e, context);
                });
                builder.SetNegativeButton("No", (sender, e) =>
                {
                    SessionLogout(sender, e, context);
                });

                builder.SetCancelable(false);
                builder.Create();
                builder.Show();
            }
        }

        /// <summary>
        /// The service is stopped before the refresh and restarted only when LoginRefresh returns
        /// true. On failure, the alert raised inside LoginRefresh handles logout.
        /// </summary>
        private static async void ContinueSession(object sender, DialogClickEventArgs e, Context context)
        {
            if (context != null)
            {
                StopSessionService(context);
                if(await LoginRefresh(context))
                {
                    StartSessionService(context);
                }
            }
        }

        private static void SessionLogout(object sender, DialogClickEventArgs e, Context context)
        {
            if (context != null)
            {
                LogoutCleanup(context);
                OpenLoginScreenAfterLogout(context);
            }
        }

        /// <summary>
        /// Recursively deletes the app cache directory. Any exception is swallowed, so
        /// LogoutCleanup continues with its remaining steps.
        /// </summary>
        public static void ClearCache(Context context)
        {
            try
            {
                if(context != null)
                { 
                    Java.IO.File dir = context.CacheDir;
                    if ( (dir != null) && dir.IsDirectory)
                    { 
                        FileUtils.RecursiveDeleteDirectory(dir);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
