/*
 * Acts on session alarm broadcasts by action name. "sessionEnding" shows the timeout warning
 * dialog, and "sessionEnded" logs the user out.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Util;


namespace CrossCarrier.Droid
{
    public class SessionReceiver : BroadcastReceiver
    {
        public const string TAG = "Session Receiver";

        public override void OnReceive(Context context, Intent intent)
        {
            Bundle extras = intent.Extras;
            String action = intent.Action;

            Log.Debug(TAG, "Session receiver called..");

            Log.Debug(TAG, "Action: " + action);

            if (action.Equals("sessionEnding"))
            {
                SessionUtils.ShowSessionTimeoutDialog(context);
            }

            if (action.Equals("sessionEnded"))
            {
                // Cleanup runs before the login screen opens, and the session service is stopped
                // last.
                SessionUtils.LogoutCleanup(context);

                SessionUtils.OpenLoginScreenAfterLogout(context);

                SessionUtils.StopSessionService(context);
            }
        }
    }
}
