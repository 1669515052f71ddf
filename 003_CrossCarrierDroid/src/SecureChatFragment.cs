using Android.OS;
using Android.Views;
using Android.Webkit;

namespace CrossCarrier.Droid
{
    // The secure chat page of Contact Us (ContactFragment): NewInstance(chatUrl) opens the chat address the SSO service
    // gave; NewInstance("") goes back to the chat that is already open (SharedPreferencesUtil.IsSecureChatWebViewOpen).
    public class SecureChatFragment : Android.Support.V4.App.Fragment
    {
        const string CHAT_URL_KEY = "chatUrl";

        static string openChatUrl;

        WebView webView;

        public static SecureChatFragment NewInstance(string chatUrl)
        {
            var fragment = new SecureChatFragment { Arguments = new Bundle() };
            fragment.Arguments.PutString(CHAT_URL_KEY, chatUrl);
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.WebPageFragment, container, false);
            webView = view.FindViewById<WebView>(Resource.Id.webView1);
            webView.Settings.JavaScriptEnabled = true;
            webView.Settings.DomStorageEnabled = true;
            webView.SetWebViewClient(SecureChatWebViewClient.GetInstanceForLogout() ?? new SecureChatWebViewClient());

            string chatUrl = Arguments.GetString(CHAT_URL_KEY);
            if (!string.IsNullOrEmpty(chatUrl))
            {
                openChatUrl = chatUrl;
                SharedPreferencesUtil.SaveIsSecureChatWebviewOpen(Activity, true);
            }
            if (!string.IsNullOrEmpty(openChatUrl))
            {
                webView.LoadUrl(openChatUrl);
            }
            return view;
        }
    }
}
