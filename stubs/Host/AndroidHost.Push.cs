// The host as Google Play services and the notification shade: hands a push message to the app's messaging service,
// shows the notifications the app posted and taps one (sending its content intent).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using Android.App;
using Android.Content;
using Firebase.Messaging;

namespace Health4Me.Host
{
    public sealed partial class AndroidHost
    {
        // A push message "key=value key=value …" (a value runs to the next key=): "body" is the notification's text,
        // "from" the sender, any other pair is the message's data. False if the app has no messaging service.
        public bool Push(string message)
        {
            var service = app.GetTypes().FirstOrDefault(t => typeof(Service).IsAssignableFrom(t)
                && t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.Actions.Contains(FirebaseMessagingService.MessagingEvent)));
            if (service == null) return false;
            var intent = new Intent(ActivityThread.Application, service) { Action = FirebaseMessagingService.MessagingEvent };
            string key = null;
            foreach (var word in message.Split(' ', StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = word.IndexOf('=');
                if (eq > 0) { key = word.Substring(0, eq) == "body" ? "gcm.notification.body" : word.Substring(0, eq); intent.PutExtra(key, word.Substring(eq + 1)); }
                else if (key != null) intent.PutExtra(key, intent.GetStringExtra(key) + " " + word);
            }
            Run(() => ActivityThread.Application.StartService(intent));
            return true;
        }

        // Taps the last posted notification whose title or text holds the words given (the last one if none are):
        // its content intent is sent and, if it cancels itself, it goes.
        public bool OpenNotification(string words)
        {
            KeyValuePair<int, Notification> posted;
            lock (NotificationManager.Posted)
                posted = NotificationManager.Posted.LastOrDefault(p => string.IsNullOrEmpty(words)
                    || (p.Value.Title + " " + p.Value.Text).IndexOf(words, StringComparison.OrdinalIgnoreCase) >= 0);
            if (posted.Value == null) return false;
            Run(() =>
            {
                if (posted.Value.AutoCancel) NotificationManager.FromContext(ActivityThread.Application).Cancel(posted.Key);
                posted.Value.ContentIntent?.Send();
            });
            return true;
        }

        static void PrintNotifications(StringBuilder sb)
        {
            lock (NotificationManager.Posted)
                foreach (var n in NotificationManager.Posted.Values) sb.AppendLine("-- notification: " + n.Title + ": " + n.Text);
        }
    }
}
