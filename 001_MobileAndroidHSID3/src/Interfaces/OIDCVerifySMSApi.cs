using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for verifying code provided for verifying phone number.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/OIDCVerifySMSApi", "", "Com.Synevan.Healthsafeid.Interfaces.IOIDCVerifySMSApiInvoker")]
    public interface IOIDCVerifySMSApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Request verify SMS using OIDC
        /// </summary>
        /// <param name="appVersion"> required </param>
        /// <param name="oidcIdToken"> required </param>
        /// <param name="accessToken"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("verifySMS", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetVerifySMS_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IOIDCVerifySMSApiInvoker, AndroidHSIDLibrary")]
        ICall VerifySMS(string appVersion, string oidcIdToken, string accessToken, string clientId, string cookie, string code);
    }
}
