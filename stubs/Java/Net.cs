// Stand-in for the Java libraries the HSID binding names: java.util, java.security.cert, javax.net.ssl,
// and the Retrofit2 / OkHttp3 runtime types (Retrofit2.Response, Square.OkHttp3.Request / RequestBody).
// The HSID SDK's own HTTP is not done here: its tasks answer through HsidSdk.
using System;
using Android.Runtime;

namespace Java.Util
{
    public class ArrayList : JavaList<object>, Java.IO.ISerializable
    {
        public ArrayList () { }
    }
}

namespace Java.Security.Cert
{
    public class X509Certificate : Java.Lang.Object
    {
        protected X509Certificate (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}

namespace Javax.Net.Ssl
{
    public interface IX509TrustManager : IJavaObject
    {
    }
}

namespace Square.OkHttp3
{
    [Register ("okhttp3/Request", DoNotGenerateAcw = true)]
    public sealed class Request : Java.Lang.Object
    {
        Request (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }

    [Register ("okhttp3/RequestBody", DoNotGenerateAcw = true)]
    public abstract class RequestBody : Java.Lang.Object
    {
        protected RequestBody (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}

namespace Retrofit2
{
    [Register ("retrofit2/Response", DoNotGenerateAcw = true)]
    public sealed class Response : Java.Lang.Object
    {
        Response (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
    }
}
