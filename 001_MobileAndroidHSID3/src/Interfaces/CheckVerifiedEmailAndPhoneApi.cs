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
    /// Defines operations for checking whether a verifed email and phone exist.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/CheckVerifiedEmailAndPhoneApi", "", "Com.Synevan.Healthsafeid.Interfaces.ICheckVerifiedEmailAndPhoneApiInvoker")]
    public interface ICheckVerifiedEmailAndPhoneApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Check whether a verified email and phone exist
        /// </summary>
        /// <param name="username"> required </param>
        /// <param name="password"> required </param>
        /// <param name="sessionTokenHeader"> required </param>
        /// <param name="clientId"> required </param>
        /// <param name="accessToken"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("checkForValidation", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetCheckForValidation_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.ICheckVerifiedEmailAndPhoneApiInvoker, AndroidHSIDLibrary")]
        ICall CheckForValidation(string username, string password, string sessionTokenHeader, string clientId, string accessToken);
    }
}
