using Android.App;
using Android.Content;

namespace CrossCarrier.Droid
{
    // A global (travelling) member's location is sent every LOCATION_UPDATE_TIMER_LENGTH seconds while signed in:
    // a repeating alarm broadcasts ACTION_LOCATION_UPDATE; signing out stops it.
    public static class GlobalSendLocationUpdateUtils
    {
        static PendingIntent LocationUpdateIntent(Context context)
        {
            return PendingIntent.GetBroadcast(context, 0, new Intent(GlobalLocationUpdateConstants.ACTION_LOCATION_UPDATE), PendingIntentFlags.UpdateCurrent);
        }

        public static void StartGlobalLocationUpdateService(Context context)
        {
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            long interval = GlobalLocationUpdateConstants.LOCATION_UPDATE_TIMER_LENGTH * 1000L;
            alarmManager.SetRepeating(AlarmType.Rtc, Java.Lang.JavaSystem.CurrentTimeMillis(), interval, LocationUpdateIntent(context));
        }

        public static void StopGlobalLocationUpdateService(Context context)
        {
            var alarmManager = (AlarmManager)context.GetSystemService(Context.AlarmService);
            alarmManager.Cancel(LocationUpdateIntent(context));
        }
    }
}
