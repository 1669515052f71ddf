/*
 * Listens for Firebase instance-ID token refreshes, saves the new token in shared preferences and
 * tries to register the device with the backend push-notification service. OnTokenRefresh reads
 * the token under a static lock and passes it to SendRegistrationTokenToAppServer. That method is
 * async void, so it returns to OnTokenRefresh at its first await, and the lock and the try/catch
 * only cover the work done before the network call. Static flags, shared by every instance in the
 * process, keep a second registration request from starting while one is pending.
 */
using System;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Util;
using CrossCarrier.Services;
using Firebase.Iid;

using Android.Net;
using Android.OS;

namespace CrossCarrier.Droid
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.INSTANCE_ID_EVENT" })]
    public class AppFirebaseIIDService : FirebaseInstanceIdService
    {
        private static readonly string TAG = "AppFirebaseIIDService";
        // Static, so it lasts only as long as the process; a restart clears it even if a request
        // was still pending.
        public static bool isRegisterDeviceRequestMade = false;
        public static bool isRegisterDeviceRequestCompleted = false;
        // One source per service instance; its token is passed to RegisterDevice.
        private CancellationTokenSource CTS = new CancellationTokenSource();
        private string sender_id = EnvManager.Instance.AndroidSenderId();
        IPushNotificationService _pusNotificationService;

        // Static, so token refreshes on different service instances are also serialized.
        private static object locker = new object();

        public override void OnTokenRefresh()
        {
            try
            {
                Log.Info(TAG, "Calling Firebase InstanceID.GetToken");
                lock (locker)
                {

                    // Get updated InstanceID token.
                    string refreshedToken = FirebaseInstanceId.Instance.Token;
                    Log.Debug(TAG, "Refreshed token received");
                    // If you want to send messages to this application instance or
                    // manage this apps subscriptions on the server side, send the
                    // Instance ID token to your app server.
                    SendRegistrationTokenToAppServer(refreshedToken);
                    // This must run after SendRegistrationTokenToAppServer. That method compares
                    // the new token with the stored one before its first await, so it still sees
                    // the old value. If the new token were stored first, the tokens would match
                    // and registration would be skipped.
                    SharedPreferencesUtil.SetPushNotificationTokenValueInSharedPrefs(this, refreshedToken);
                }
            }
            catch (Exception ex)
            {
                Log.Debug(TAG, "Failed to get a Registration token" + ex);
            }
        }

        async void SendRegistrationTokenToAppServer(string token)
        {
            var appFirebaseIIDServiceToken = SharedPreferencesUtil.GetPushNotificationTokenValueFromSharedPrefs(this);

            // Registration is attempted only when no token is stored or the stored token differs.
            // An unchanged token only re-marks the token as sent to the server.
            if (string.IsNullOrEmpty(appFirebaseIIDServiceToken) || !token.Equals(appFirebaseIIDServiceToken))
            {
                if (PermissionUtils.HasPhoneReadState(this))
                {
                    bool isPushNotificationsOptedIn = SharedPreferencesUtil.IsPushNotificationsOptedIn(this);
                    this._pusNotificationService = App.Resolve<IPushNotificationService>();
                    string deviceId = SystemAndConnectivityUtils.GetDeviceId(this);

                    // Skip the registration request if it was already made,
                    // or if there is no device id or registration token.
                    if (deviceId.Length == 0 || token.Length == 0 || isRegisterDeviceRequestMade)
                    {
                        // The flag is checked here, before it is set below, so a refresh that
                        // arrives while a request is pending exits without sending a second
                        // request.
                        return;
                    }

                    bool isDeviceRegisteredWithBackend = SharedPreferencesUtil.IsDeviceRegisteredWithBackend(this);
                    bool isDeviceInfoSavedInBackend = SharedPreferencesUtil.IsDeviceInfoSavedInBackend(this);
                    // A request is sent unless both backend flags are already true, so a device
                    // that registered but did not save its info is sent again.
                    if (!isDeviceRegisteredWithBackend || !isDeviceInfoSavedInBackend)
                    {
                        // Set before the await so that overlapping calls see it at the guard
                        // above.
                        isRegisterDeviceRequestMade = true;

                        // The opt-in flag is sent as bool.ToString, which is "True" or "False".
                        var response = await _pusNotificationService.RegisterDevice(this.CTS.Token, deviceId, token, "ANDROID_GCM", isPushNotificationsOptedIn.ToString());

                        // A null response is treated as a failure, the same as any status other
                        // than Success.
                        if (response != null && response.Status == Services.ServiceResponseStatus.Success)
                        {
                            SharedPreferencesUtil.SetDeviceRegisteredWithBackendFlag(this, true);
                            SharedPreferencesUtil.SetDeviceInfoSavedInBackend(this, true);
                            SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this, true);
                            SharedPreferencesUtil.SetPushNotificationTokenUpgradedToV2(this, true);
                            SharedPreferencesUtil.SetPushNotificationTokenValueInSharedPrefs(this, token);
                        }
                        else
                        {
                            // Clearing the flag and every backend flag lets the next token refresh
                            // retry the registration.
                            isRegisterDeviceRequestMade = false;
                            SharedPreferencesUtil.SetDeviceRegisteredWithBackendFlag(this, false);
                            SharedPreferencesUtil.SetDeviceInfoSavedInBackend(this, false);
                            SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this, false);
                            SharedPreferencesUtil.SetPushNotificationTokenUpgradedToV2(this, false);
                        }
                    }
                }
            }
            else
            {
                SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this, true);
            }
        }
    }
}
