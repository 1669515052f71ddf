using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for updating an email using OIDC.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/OIDCUpdateEmailApi", "", "Com.Synevan.Healthsafeid.Interfaces.IOIDCUpdateEmailApiInvoker")]
    public interface IOIDCUpdateEmailApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Update Email 
        /// </summary>
        /// <param name="appVersion"> required </param>
        /// <param name="cookie"> required </param>
        /// <param name="OIDCIdToken"> required </param>
        /// <param name="body"> required </param>
        /// <param name="accessToken"> required </param>
        /// <param name="clientId"> required </param>
        /// <param name="nonce"> required </param>
        /// <param name="state"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("updateEmail", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdateEmailRequest;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetUpdateEmail_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IOIDCUpdateEmailApiInvoker, AndroidHSIDLibrary")]
        ICall UpdateEmail(string appVersion, string cookie, string OIDCIdToken, UpdateEmailRequest body, string accessToken, string clientId, string nonce, string state);
    }
}
