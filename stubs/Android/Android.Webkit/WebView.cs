// Stand-in for Android.Webkit.WebView: no renderer. LoadUrl/PostUrl/LoadData record the address and, on the UI
// thread, call the WebViewClient's OnPageStarted and OnPageFinished; a navigation started by the page (HostNavigate)
// asks ShouldOverrideUrlLoading first. Keeps the back history and the scripts the app runs in the page (javascript: URLs).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Webkit
{
    public partial class WebView : ViewGroup
    {
        readonly List<string> history = new List<string>();
        readonly Dictionary<string, Java.Lang.Object> jsInterfaces = new Dictionary<string, Java.Lang.Object>();

        public WebView(Context context) : base(context) { }
        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }
        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public WebSettings Settings { get; } = new WebSettings();
        public WebViewClient WebViewClient { get; private set; }
        public string Url { get; private set; }
        // Stand-in only: what the last PostUrl sent, and the last LoadData content.
        public byte[] PostData { get; private set; }
        public string Data { get; private set; }
        public IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => jsInterfaces;
        // Stand-in only: the scripts the app ran in the page (LoadUrl("javascript:...")), in order; no page runs them.
        public IReadOnlyList<string> Scripts => scripts;
        readonly List<string> scripts = new List<string>();

        public virtual void SetWebViewClient(WebViewClient client) => WebViewClient = client;
        public virtual void AddJavascriptInterface(Java.Lang.Object @object, string name) => jsInterfaces[name] = @object;

        public virtual void LoadUrl(string url) => Load(url, null, null);
        public virtual void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders) => Load(url, null, null);
        public virtual void PostUrl(string url, byte[] postData) => Load(url, postData, null);
        public virtual void LoadData(string data, string mimeType, string encoding) => Load("data:" + mimeType + "," + data, null, data);

        // Stand-in only: the page the app last loaded or ran a script in, while the app holds it.
        public static WebView HostLastLoaded => lastLoaded != null && lastLoaded.TryGetTarget(out var w) ? w : null;
        static WeakReference<WebView> lastLoaded;

        void Load(string url, byte[] postData, string data)
        {
            lastLoaded = new WeakReference<WebView>(this);
            if (url != null && url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)) { scripts.Add(url.Substring("javascript:".Length)); return; }
            Url = url;
            PostData = postData;
            Data = data;
            if (history.Count == 0 || history[history.Count - 1] != url) history.Add(url);
            OnUiThread(() =>
            {
                if (Url != url) return;
                WebViewClient?.OnPageStarted(this, url, null);
                if (Url == url) WebViewClient?.OnPageFinished(this, url);
            });
        }

        // Stand-in only: the page itself goes to url (a link, a form or a redirect): the client may take it over. The
        // client sees the URL with its scheme in lower case, as the browser engine writes it.
        public void HostNavigate(string url)
        {
            int colon = url.IndexOf(':');
            if (colon > 0) url = url.Substring(0, colon).ToLowerInvariant() + url.Substring(colon);
            if (WebViewClient != null && WebViewClient.ShouldOverrideUrlLoading(this, url)) return;
            Load(url, null, null);
        }

        public virtual bool CanGoBack() => history.Count > 1;
        public virtual void GoBack()
        {
            if (!CanGoBack()) return;
            history.RemoveAt(history.Count - 1);
            var url = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
            Load(url, null, null);
        }
        public virtual void StopLoading() { }
        public virtual void ClearHistory() { if (history.Count > 1) history.RemoveRange(0, history.Count - 1); }
        public virtual void ClearCache(bool includeDiskFiles) { }
        public virtual void ClearFormData() { }

        static void OnUiThread(Action action)
        {
            var looper = Android.OS.Looper.MainLooper;
            if (looper != null) looper.Post(action); else action();
        }
    }

    public enum CacheModes { Default = -1, CacheElseNetwork = 1, NoCache = 2, CacheOnly = 3 }

    // Stand-in for Android.Webkit.WebSettings: keeps what the app sets.
    public partial class WebSettings : Java.Lang.Object
    {
        public enum PluginState { On = 0, OnDemand = 1, Off = 2 }

        public WebSettings() { }
        protected WebSettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public bool JavaScriptEnabled { get; set; }
        public bool JavaScriptCanOpenWindowsAutomatically { get; set; }
        public bool DomStorageEnabled { get; set; }
        public bool UseWideViewPort { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool BuiltInZoomControls { get; set; }
        public bool AllowFileAccess { get; set; } = true;
        public CacheModes CacheMode { get; set; } = CacheModes.Default;
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android) AppleWebKit/537.36 (KHTML, like Gecko) Version/4.0 Chrome Mobile Safari/537.36";
        public PluginState GetPluginState() => pluginState;
        PluginState pluginState = PluginState.Off;

        public void SetPluginState(PluginState state) => pluginState = state;
        public void SetAppCacheEnabled(bool flag) { }
    }
}
