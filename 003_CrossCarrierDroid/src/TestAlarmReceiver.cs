/*
 * Receives a broadcast that carries a "message" extra, logs it, and posts it as a notification
 * that opens LoginActivity when tapped.
 */
using Android.App;
using Android.Content;
using Android.Util;

namespace CrossCarrier.Droid
{
    [BroadcastReceiver]
    public class TestAlarmReceiver : BroadcastReceiver
    {
        public const string TAG = "TestAlarmReceiver";
        public override void OnReceive(Context context, Intent intent)
        {
            string message = intent.Extras.GetString("message");
            Log.Info(TAG, "message: " + message);
            SendNotification(message);
        }

        void SendNotification(string message)
        {
                // The tap intent marks that it came from a notification and uses ClearTop, and the
                // pending intent is one-shot with request code 0. Because the notification id is
                // 0, each new message replaces the previous notification, and auto-cancel removes
                // it once tapped.
                Intent intent = new Intent(Application.Context, typeof(LoginActivity));
                intent.PutExtra("fromNotificationIntent", true);
                intent.AddFlags(ActivityFlags.ClearTop);
                PendingIntent pendingIntent = PendingIntent.GetActivity(Android.App.Application.Context, 0, intent, PendingIntentFlags.OneShot);
                var builder = new Notification.Builder(Android.App.Application.Context)
                                    .SetSmallIcon(Resource.Drawable.ic_logo)
                                    .SetContentTitle("Health4Me")
                                    .SetContentText(message)
                                    .SetAutoCancel(true)
                                    .SetContentIntent(pendingIntent);

                NotificationManager notificationManager = (NotificationManager)Android.App.Application.Context.GetSystemService(Context.NotificationService);
                notificationManager.Notify(0, builder.Build());
        }
    }
}
