// Stand-in for Android.Net.Http.SslError: the certificate problem a WebView reports to OnReceivedSslError
// (the stand-in WebView loads nothing over the network, so it never reports one).
using System;
using Android.Runtime;

namespace Android.Net.Http
{
    public partial class SslError : Java.Lang.Object
    {
        protected SslError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
