// Stand-in for Android.Webkit.CookieManager and CookieSyncManager: one process-wide cookie store that SetCookie fills (one Set-Cookie value per call, as Android takes it) and GetCookie reads back for a URL.
using System;
using System.Net;
using Android.Content;
using Android.Runtime;

namespace Android.Webkit
{
    public partial class CookieManager : Java.Lang.Object
    {
        static readonly CookieManager instance = new CookieManager();
        CookieContainer cookies = new CookieContainer();

        CookieManager() { }
        protected CookieManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static CookieManager Instance => instance;

        public virtual void SetAcceptCookie(bool accept) { }

        // url may lack the scheme ("www.example.com") or start with a dot (".example.com": the cookie is for the domain).
        public virtual void SetCookie(string url, string value)
        {
            var uri = ToUri(url);
            if (uri == null || string.IsNullOrEmpty(value)) return;
            var parts = value.Split(';');
            int eq = parts[0].IndexOf('=');
            if (eq <= 0) return;
            var path = uri.AbsolutePath;
            var cookie = new Cookie { Name = parts[0].Substring(0, eq).Trim(), Path = path.Length > 1 && path.LastIndexOf('/') > 0 ? path.Substring(0, path.LastIndexOf('/')) : "/" };
            if (url.TrimStart().StartsWith(".")) cookie.Domain = "." + uri.Host;
            try
            {
                cookie.Value = parts[0].Substring(eq + 1).Trim();
                for (int i = 1; i < parts.Length; i++)
                {
                    var attr = parts[i].Trim();
                    int aeq = attr.IndexOf('=');
                    var name = (aeq < 0 ? attr : attr.Substring(0, aeq)).Trim().ToLowerInvariant();
                    var val = aeq < 0 ? "" : attr.Substring(aeq + 1).Trim();
                    if (name == "path" && val.StartsWith("/")) cookie.Path = val;
                    else if (name == "domain" && val.Length > 0) cookie.Domain = val.StartsWith(".") ? val : "." + val;
                    else if (name == "secure") cookie.Secure = true;
                    else if (name == "httponly") cookie.HttpOnly = true;
                    else if (name == "max-age" && int.TryParse(val, out var secs)) cookie.Expires = DateTime.Now.AddSeconds(secs);
                    else if (name == "expires" && DateTime.TryParse(val, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.AdjustToUniversal, out var when)) cookie.Expires = when.ToLocalTime();
                }
                lock (this) cookies.Add(uri, cookie);
            }
            catch (CookieException) { }
        }

        public virtual string GetCookie(string url)
        {
            var uri = ToUri(url);
            if (uri == null) return null;
            string header;
            lock (this) header = cookies.GetCookieHeader(uri);
            return string.IsNullOrEmpty(header) ? null : header;
        }

        public virtual void RemoveAllCookie() { lock (this) cookies = new CookieContainer(); }

        static System.Uri ToUri(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return null;
            url = url.Trim();
            if (!url.Contains("://")) url = "http://" + url.TrimStart('.');
            return System.Uri.TryCreate(url, UriKind.Absolute, out var uri) ? uri : null;
        }
    }

    public partial class CookieSyncManager : Java.Lang.Object
    {
        static CookieSyncManager instance;

        CookieSyncManager() { }
        protected CookieSyncManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public static CookieSyncManager Instance => CreateInstance(null);
        public static CookieSyncManager CreateInstance(Context context) => instance ?? (instance = new CookieSyncManager());
        public void Sync() { }
    }
}
