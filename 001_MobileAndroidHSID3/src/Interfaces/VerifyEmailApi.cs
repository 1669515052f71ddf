using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for verifying an email.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/VerifyEmailApi", "", "Com.Synevan.Healthsafeid.Interfaces.IVerifyEmailApiInvoker")]
    public interface IVerifyEmailApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Verify Email 
        /// </summary>
        /// <param name="cookie"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("verifyEmail", "(Ljava/lang/String;Lcom/synevan/healthsafeid/Models/VerifyEmailModel;)Lretrofit2/Call;", "GetVerifyEmail_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_VerifyEmailModel_Handler:Com.Synevan.Healthsafeid.Interfaces.IVerifyEmailApiInvoker, AndroidHSIDLibrary")]
        ICall VerifyEmail(string cookie, VerifyEmailModel body);
    }
}
