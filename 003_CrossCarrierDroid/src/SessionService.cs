/*
 * Schedules the session timeout each time the service starts. It sets two one-shot RTC alarms that
 * broadcast to IntermediateAlarmReceiver: a warning at 27 minutes and the end at 29 minutes, using
 * the action names SessionReceiver checks. Each start recomputes both times from now, so starting
 * it again pushes the deadline back.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Util;
using Java.Util;

namespace CrossCarrier.Droid
{
    [Service(Exported = false)]
    public class SessionService : Service
    {
        public const string TAG = "SessionService";

        AlarmManager am = null;

        Intent intent_timeout_dialog = null, intent_timeout = null;

        PendingIntent pi_timeout_dialog = null, pi_timeout = null;

        public SessionService()
        {
        }

        public override StartCommandResult OnStartCommand(Android.Content.Intent intent, StartCommandFlags flags, int startId)
        {
            base.OnStartCommand(intent, flags, startId);

            Log.Debug(TAG, "Service started");

            am = (AlarmManager)GetSystemService(Context.AlarmService);

            // This leaves a two-minute gap between the warning and the forced logout.
            Calendar cal = Calendar.Instance;
            //27 minutes
            cal.Add(CalendarField.Second, 1620);

            Calendar time = Calendar.Instance;
            //29 minutes
            time.Add(CalendarField.Second, 1740);

            intent_timeout_dialog = new Intent(this, typeof(IntermediateAlarmReceiver));

            //1. show timeout dialog. 27 mins.
            intent_timeout_dialog.SetAction("sessionEnding");
            intent_timeout_dialog.PutExtra("message", "sessionEnding");

            intent_timeout = new Intent(this, typeof(IntermediateAlarmReceiver));

            //2. Timeout out session! 29 mins.
            intent_timeout.SetAction("sessionEnded");
            intent_timeout.PutExtra("message", "sessionEnded");

            // Both use request code 0 but stay distinct because their actions differ.
            // UpdateCurrent reuses an existing match, so Set replaces its earlier alarm.
            pi_timeout_dialog = PendingIntent.GetBroadcast(this, 0, intent_timeout_dialog, PendingIntentFlags.UpdateCurrent);
            pi_timeout = PendingIntent.GetBroadcast(this, 0, intent_timeout, PendingIntentFlags.UpdateCurrent);

            am.Set(AlarmType.Rtc, cal.TimeInMillis, pi_timeout_dialog);
            am.Set(AlarmType.Rtc, time.TimeInMillis, pi_timeout);

            // If the process is killed, the service is restarted with the last intent and
            // schedules both alarms again from that moment.
            return StartCommandResult.RedeliverIntent;
        }


        public override void OnDestroy()
        {
            base.OnDestroy();
        }

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }
    }
}
