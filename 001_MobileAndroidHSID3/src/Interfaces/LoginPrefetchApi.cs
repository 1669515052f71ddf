/*
 * Binds a Java Retrofit service that builds a login prefetch request from a client id and client
 * secret. The call comes back unexecuted, so the caller decides when to execute or enqueue it.
 */
using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using System.Security.Cryptography.X509Certificates;
using Javax.Net.Ssl;
using Square.OkHttp3;
using Java.Security.Cert;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// The Java type name and invoker given here must match the Java side for the binding to
    /// resolve this interface.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/LoginPrefetchApi", "", "Com.Synevan.Healthsafeid.Interfaces.ILoginPrefetchApiInvoker")]
    public interface ILoginPrefetchApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Request Login Prefetch token 
        /// </summary>
        /// <param name="clientId"> required </param>
        /// <param name="clientSecret"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("getLoginPrefetch", "(Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetGetLoginPrefetch_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.ILoginPrefetchApiInvoker, AndroidHSIDLibrary")]
        ICall GetLoginPrefetch(string clientId, string clientSecret);
    }
}
