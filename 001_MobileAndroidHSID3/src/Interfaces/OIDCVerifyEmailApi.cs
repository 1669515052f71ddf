using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for verifying an email using OIDC.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/OIDCVerifyEmailApi", "", "Com.Synevan.Healthsafeid.Interfaces.IOIDCVerifyEmailApiInvoker")]
    public interface IOIDCVerifyEmailApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Verify Email 
        /// </summary>
        /// <param name="appVersion"> required </param>
        /// <param name="accessToken"> required </param>
        /// <param name="cookie"> required </param>
        /// <param name="oidcIdToken"> required </param>
        /// <param name="clientId"> required </param>
        /// <param name="state"> required </param>
        /// <param name="nonce"> required </param>
        /// <param name="code"> required </param>
        /// <param name="timestamp"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("verifyEmail", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetVerifyEmail_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IOIDCVerifyEmailApiInvoker, AndroidHSIDLibrary")]
        ICall VerifyEmail(string appVersion, string accessToken, string cookie, string oidcIdToken, string clientId, string state, string nonce, string code, string timestamp);
    }
}
