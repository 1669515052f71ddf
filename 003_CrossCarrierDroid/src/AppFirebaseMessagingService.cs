/*
 * Turns each incoming Firebase message into a system notification that opens LoginActivity. The
 * message's data payload is copied into the launch intent as string extras. A counter kept in
 * shared preferences gives each notification its own id and PendingIntent request code.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Firebase.Messaging;
using Android.Util;

namespace CrossCarrier.Droid
{
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class AppFirebaseMessagingService : FirebaseMessagingService
    {
        const string TAG = "AppFirebaseMessagingService";

        public override void OnMessageReceived(RemoteMessage message)
        {
            Log.Debug(TAG, "From: " + message.From);
            Log.Debug(TAG, "Notification Message Body: " + message.GetNotification()?.Body);

            SendNotification(message.GetNotification()?.Body, message.Data);
        }

        void SendNotification(string messageBody, IDictionary<string, string> data)
        {
            // The number is used both as the notification id and as the PendingIntent request
            // code, so notifications do not replace each other's intents. Reading 1000 wraps it to
            // 0, so ids cycle through 0 to 999, and the thousand-and-first notification reuses id
            // 0.
            int notificationNumber = SharedPreferencesUtil.GetNotificationNumber(this);
            if (notificationNumber >= 1000)
            {
                notificationNumber = 0;
            }

            var intent = new Intent(this, typeof(LoginActivity));
            // This flag, together with every data key copied below, reaches LoginActivity as a
            // string extra.
            intent.PutExtra("fromNotificationIntent", true);
            intent.AddFlags(ActivityFlags.ClearTop);
            foreach (string key in data.Keys)
            {
                intent.PutExtra(key, data[key]);
            }
            // OneShot lets the intent fire only once. UpdateCurrent replaces the extras of any
            // earlier pending intent that has the same request code.
            var pendingIntent = PendingIntent.GetActivity(this, notificationNumber, intent, PendingIntentFlags.OneShot | PendingIntentFlags.UpdateCurrent);

            var notificationBuilder = new Notification.Builder(this)
                .SetSmallIcon(Resource.Drawable.ic_stat_ic_notification_symbol)
                .SetContentTitle("Health4Me")
                .SetContentText(messageBody)
                .SetAutoCancel(true)
                .SetContentIntent(pendingIntent)
                ;

            var notificationManager = NotificationManager.FromContext(this);

            notificationManager.Notify(notificationNumber, notificationBuilder.Build());
            // The number is increased after posting, so the next message gets the next id.
            notificationNumber++;
            SharedPreferencesUtil.SetNotificationNumber(this, notificationNumber);
        }
    }
}
