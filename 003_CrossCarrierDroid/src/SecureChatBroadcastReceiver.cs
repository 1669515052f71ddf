/*
 * Broadcast receiver that turns an intent with action ACTION_CLOSE_WEBVIEW into the
 * CloseWebviewEvent C# event, while other actions are only logged. A handler must be subscribed to
 * the event before such a broadcast arrives.
 */
using System;

using Android.Content;
using Android.Util;

namespace CrossCarrier.Droid
{
    public class SecureChatBroadcastReceiver : BroadcastReceiver
    {
        public const String TAG = "SecureChatBroadcastReceiver";

        public const String ACTION_CLOSE_WEBVIEW = "actionCloseWebView";

        public delegate void WebviewCloseEventHandler();

        public event WebviewCloseEventHandler CloseWebviewEvent;

        public override void OnReceive(Context context, Intent intent)
        {
            String action = intent.Action;
            Log.Debug(TAG, "SecureChatBroadcastReceiver receiver called..");
            Log.Debug(TAG, "Action: " + action);
            if (action.Equals(ACTION_CLOSE_WEBVIEW))
                CloseWebviewEvent();
        }
    }
}
