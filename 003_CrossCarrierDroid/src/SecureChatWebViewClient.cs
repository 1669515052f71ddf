using Android.Webkit;

namespace CrossCarrier.Droid
{
    // The web view client of the secure chat page; signing out forgets the open chat.
    public class SecureChatWebViewClient : WebViewClient
    {
        static SecureChatWebViewClient current;

        public SecureChatWebViewClient()
        {
            current = this;
        }

        public static SecureChatWebViewClient GetInstanceForLogout()
        {
            return current;
        }

        public void SecureChatWebViewClientReset()
        {
            current = null;
        }
    }
}
