using System;
using Android.Runtime;
using Retrofit2;
using System.Security.Cryptography.X509Certificates;
using Javax.Net.Ssl;
using Square.OkHttp3;
using Java.Security.Cert;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// The body is an OkHttp RequestBody rather than a model class, so the caller builds and
    /// encodes the payload itself. Authorization is passed as a plain string.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/LoginOIDCApi", "", "Com.Synevan.Healthsafeid.Interfaces.ILoginOIDCApiInvoker")]
    public interface ILoginOIDCApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Request OIDC login 
        /// </summary>
        /// <param name="authorization"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("performLogin", "(Ljava/lang/String;Lokhttp3/RequestBody;)Lretrofit2/Call;", "GetPerformLogin_Ljava_lang_String_Lokhttp3_RequestBody_Handler:Com.Synevan.Healthsafeid.Interfaces.ILoginOIDCApiInvoker, AndroidHSIDLibrary")]
        ICall PerformLogin(string authorization, RequestBody body);
    }
}
