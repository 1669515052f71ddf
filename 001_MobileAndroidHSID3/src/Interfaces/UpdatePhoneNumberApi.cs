using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for updating phone number for a logged in user.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/UpdatePhoneNumberApi", "", "Com.Synevan.Healthsafeid.Interfaces.IUpdatePhoneNumberApiInvoker")]
    public interface IUpdatePhoneNumberApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Update Phone Number 
        /// </summary>
        /// <param name="authorization"> required </param>
        /// <param name="cookie"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("updatePhoneNumber", "(Ljava/lang/String;Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdatePhoneNumberRequest;)Lretrofit2/Call;", "GetUpdatePhoneNumber_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePhoneNumberRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.IUpdatePhoneNumberApiInvoker, AndroidHSIDLibrary")]
        ICall UpdatePhoneNumber(string authorization, string cookie, UpdatePhoneNumberRequest body);
    }
}
