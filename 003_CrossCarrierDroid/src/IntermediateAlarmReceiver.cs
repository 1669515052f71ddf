using Android.App;
using Android.Content;

namespace CrossCarrier.Droid
{
    // The session alarms of SessionService: at 27 minutes the member is to be asked "Are you still there?"
    // (shown by the next signed-in screen that comes up), at 29 minutes SessionReceiver signs the member out.
    [BroadcastReceiver(Exported = false)]
    public class IntermediateAlarmReceiver : BroadcastReceiver
    {
        public override void OnReceive(Context context, Intent intent)
        {
            if (intent.Action == "sessionEnding")
            {
                SharedPreferencesUtil.SetSessionTimeoutToBeShownFlag(context, true);
            }
            else if (intent.Action == "sessionEnded")
            {
                new SessionReceiver().OnReceive(context, intent);
            }
        }
    }
}
