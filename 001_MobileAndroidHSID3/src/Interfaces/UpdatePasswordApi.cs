using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for updating a password for a valid user.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/UpdatePasswordApi", "", "Com.Synevan.Healthsafeid.Interfaces.IUpdatePasswordApiInvoker")]
    public interface IUpdatePasswordApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Change customer Password 
        /// </summary>
        /// <param name="cookie"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("updatePassword", "(Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdatePasswordRequest;)Lretrofit2/Call;", "GetUpdatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.IUpdatePasswordApiInvoker, AndroidHSIDLibrary")]
        ICall UpdatePassword(string cookie, UpdatePasswordRequest body);
    }
}
