/*
 * Registers the device's push token with the app's backend and records the outcome in shared
 * preference flags. SendRegistrationTokenToAppServer compares the token with the saved one and
 * calls the push notification service only for a new token. The stored flags decide which backend
 * calls a later run still makes. OnHandleIntent runs on the service's worker thread and logs any
 * exception.
 */
using System;
using System.Threading;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Gms.Gcm;
using CrossCarrier.Services;
using Android.Util;

namespace CrossCarrier.Droid
{
	[Service(Exported = false)]
	public class GCMRegistrationIntentService : IntentService
	{
		static object locker = new object();

		IPushNotificationService _pusNotificationService;
		CancellationTokenSource CTS = new CancellationTokenSource();

		static readonly string TAG = "GCMRegistrationIntentService";
		string sender_id = CrossCarrier.EnvManager.Instance.AndroidSenderId ();

		public GCMRegistrationIntentService()
			: base(TAG)
		{

		}

		protected override void OnHandleIntent(Intent intent)
		{
			try
			{
				Android.Util.Log.Info(TAG, "Calling InstanceID.GetToken");
				lock (locker)
				{
				}
			}
			catch (System.Exception e)
			{
				Android.Util.Log.Debug(TAG, "Failed to get a Registration token" + e?.ToString());
			}
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		async void SendRegistrationTokenToAppServer(string token)
		{
			var persistedToken = SharedPreferencesUtil.GetPushNotificationTokenValueFromSharedPrefs(this);
			// Backend work happens only when no token is saved or the token differs from the saved
			// one. An unchanged token only sets the sent-to-server flag.
			if (string.IsNullOrEmpty(persistedToken) || !token.Equals(persistedToken))
			{
				bool isOptIn = SharedPreferencesUtil.IsPushNotificationsOptedIn(this);

				_pusNotificationService = App.Resolve<IPushNotificationService>();

				var deviceId = SystemAndConnectivityUtils.GetDeviceId(this);
				// Nothing is sent and no flag changes when either the device id or the token is
				// empty.
				if (deviceId.Length == 0 || token.Length == 0)
				{
					return;
				}

				var deviceRegistered = SharedPreferencesUtil.IsDeviceRegisteredWithBackend(this);
				var deviceInfoSaved = SharedPreferencesUtil.IsDeviceInfoSavedInBackend(this);
				// Not yet registered: register, set the registered flag, then run the device-info
				// call unless that flag is set. Already registered: only the device-info step
				// runs. The token is saved only after a successful device-info call, so after a
				// failure the same token still counts as new on the next run.
				if (!deviceRegistered)
				{
					// isOptIn goes out as the bool's string form, "True" or "False".
					var registrationResponse = await _pusNotificationService.RegisterDevice(CTS.Token, deviceId, token, "ANDROID_GCM", isOptIn.ToString());

					if (registrationResponse != null && registrationResponse.Status == ServiceResponseStatus.Ok)
					{
						if (registrationResponse != null)
						{
							if (registrationResponse.Status == ServiceResponseStatus.Ok)
							{
								SharedPreferencesUtil.SetDeviceRegisteredWithBackendFlag(this, true);

								if (!deviceInfoSaved)
								{
									var saveDeviceInfoResponse = await _pusNotificationService.RegisterDevice(CTS.Token, deviceId, token, "ANDROID_GCM", isOptIn.ToString());

									if (saveDeviceInfoResponse != null && saveDeviceInfoResponse.Status == ServiceResponseStatus.Ok)
									{
										SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this, true);
										SharedPreferencesUtil.SetPushNotificationTokenValueInSharedPrefs(this, token);
									}
									else
									{
										// Failure clears both flags, so the sent-to-server flag
										// reads false.
										SharedPreferencesUtil.SetDeviceInfoSavedInBackend(this, false);
										SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this, false);
									}
								}
							}
							else
							{
								SharedPreferencesUtil.SetDeviceRegisteredWithBackendFlag(this, false);
							}
						}
					}
				}
				else
				{
					if (!deviceInfoSaved)
					{
						var saveDeviceInfoResponse = await _pusNotificationService.RegisterDevice(CTS.Token, deviceId, token, "ANDROID_GCM", isOptIn.ToString());

						if (saveDeviceInfoResponse != null && saveDeviceInfoResponse.Status == ServiceResponseStatus.Ok)
						{
							SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this, true);
							SharedPreferencesUtil.SetPushNotificationTokenValueInSharedPrefs(this, token);
						}
						else
						{
							SharedPreferencesUtil.SetDeviceInfoSavedInBackend(this, false);
							SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this, false);
						}
					}
				}
			}
			else
			{
				//set Token sent to server flag- if false, try again
				SharedPreferencesUtil.SetPushNotificationSentToServerFlag(this, true);
			}
		}
	}
}
