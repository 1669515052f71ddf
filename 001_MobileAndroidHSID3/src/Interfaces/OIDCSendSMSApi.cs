using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for sending code for verifying phone number.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/OIDCSendSMSApi", "", "Com.Synevan.Healthsafeid.Interfaces.IOIDCSendSMSApiInvoker")]
    public interface IOIDCSendSMSApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Send SMS 
        /// </summary>
        /// <param name="appVersion"> required </param>
        /// <param name="oidcIdToken"> required </param>
        /// <param name="accessToken"> required </param>
        /// <param name="clientId"> required </param>
        /// <param name="cookie"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("sendSMS", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetSendSMS_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IOIDCSendSMSApiInvoker, AndroidHSIDLibrary")]
        ICall SendSMS(string appVersion, string oidcIdToken, string accessToken, string clientId, string cookie);
    }
}
