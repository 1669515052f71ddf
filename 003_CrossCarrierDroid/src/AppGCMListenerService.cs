/*
 * Handles incoming push messages: the "message" value in the payload is logged and shown as an
 * expandable system notification, and tapping it reopens the login screen. Notification ids come
 * from a counter kept in shared preferences, so successive messages show as separate
 * notifications.
 */
using Android.App;
using Android.Content;
using Android.Gms.Gcm;
using Android.Media;
using Android.OS;
using Android.Util;

namespace CrossCarrier.Droid
{
	[Service(Exported = false), IntentFilter(new[] { "com.google.android.c2dm.intent.RECEIVE" })]
	public class AppGCMListenerService : GcmListenerService
	{
		public static readonly string TAG = "AppGCMListenerService";

		public override void OnMessageReceived(string from, Bundle data)
		{
			string message = data.GetString("message");
			Log.Info(TAG, "from: " + from);
			Log.Info(TAG, "message: " + message);
			SendNotification(message);
		}

		void SendNotification(string message)
		{
			int notificationId = SharedPreferencesUtil.GetNotificationNumber(this);

			// The counter cycles from 0 to 999. A stored 999 is used as the id and 1000 is saved,
			// so the next message resets to 0 and saves 1. After that wrap, a new notification
			// reuses an id and replaces any still shown with it.
			if (notificationId >= 1000)
			{
				notificationId = 0;
			}

			var intent = new Intent(this, typeof(LoginActivity));
			intent.PutExtra("fromNotificationIntent", true);
			intent.AddFlags(ActivityFlags.ClearTop);

			var pendingIntent = PendingIntent.GetActivity(this, 0, intent, PendingIntentFlags.OneShot);

			var notificationBuilder = new Notification.Builder(this)
				.SetSmallIcon(Resource.Drawable.icon_notification)
				.SetContentTitle("Health4Me")
				.SetContentText(message)
				.SetAutoCancel(true)
				.SetContentIntent(pendingIntent);

			notificationBuilder.SetStyle(new Notification.BigTextStyle().BigText(message));

			var notificationManager = (NotificationManager)GetSystemService(Context.NotificationService);
			notificationManager.Notify(notificationId, notificationBuilder.Build());

			notificationId++;
			SharedPreferencesUtil.SetNotificationNumber(this, notificationId);
		}
	}
}
