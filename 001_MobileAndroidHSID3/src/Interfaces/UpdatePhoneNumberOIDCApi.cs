using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for updating phone number using OIDC.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/UpdatePhoneNumberOIDCApi", "", "Com.Synevan.Healthsafeid.Interfaces.IUpdatePhoneNumberOIDCApiInvoker")]
    public interface IUpdatePhoneNumberOIDCApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Update Phone Number 
        /// </summary>
        /// <param name="appVersion"> required </param>
        /// <param name="cookie"> required </param>
        /// <param name="OIDCIdToken"> required </param>
        /// <param name="body"> required </param>
        /// <param name="accessToken"> required </param>
        /// <param name="clientId"> required </param>
        /// <param name="state"> required </param>
        /// <param name="nonce"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("updatePhoneNumber", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdatePhoneNumberRequest;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetUpdatePhoneNumber_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePhoneNumberRequest_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IUpdatePhoneNumberOIDCApiInvoker, AndroidHSIDLibrary")]
        ICall UpdatePhoneNumber(string appVersion, string cookie, string OIDCIdToken, UpdatePhoneNumberRequest body, string accessToken, string clientId, string state, string nonce);
    }
}
