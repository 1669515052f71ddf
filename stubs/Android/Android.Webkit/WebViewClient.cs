// Stand-in for Android.Webkit.WebViewClient, IWebResourceRequest, WebResourceError,
// SslErrorHandler and [JavascriptInterface]: the callbacks the app overrides, called by the WebView stand-in.
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.Net.Http;
using Android.Runtime;

namespace Android.Webkit
{
    public partial class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }
        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }
        public virtual void OnPageFinished(WebView view, string url) { }
        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error) { }
        // Like Android's: the default cancels the load.
        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) => handler?.Cancel();
    }

    public partial interface IWebResourceRequest : IJavaObject
    {
        Android.Net.Uri Url { get; }
    }

    public partial class WebResourceError : Java.Lang.Object
    {
        protected WebResourceError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    // Stand-in for Android.Webkit.SslErrorHandler: remembers whether the app went on or cancelled.
    public partial class SslErrorHandler : Android.OS.Handler
    {
        public SslErrorHandler() { }
        protected SslErrorHandler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: true after Proceed, false after Cancel, null before either.
        public bool? Proceeded { get; private set; }
        public virtual void Proceed() => Proceeded = true;
        public virtual void Cancel() => Proceeded = false;
    }

    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor, AllowMultiple = false)]
    public partial class JavascriptInterfaceAttribute : Attribute
    {
    }
}
