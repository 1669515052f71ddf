using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for resetting a password for a valid user.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/ResetPasswordApi", "", "Com.Synevan.Healthsafeid.Interfaces.IResetPasswordApiInvoker")]
    public interface IResetPasswordApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Reset Password 
        /// </summary>
        /// <param name="authorization"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("resetPassword", "(Ljava/lang/String;Lcom/synevan/healthsafeid/Models/ResetPasswordRequest;)Lretrofit2/Call;", "GetResetPassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_ResetPasswordRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.IResetPasswordApiInvoker, AndroidHSIDLibrary")]
        ICall ResetPassword(string authorization, ResetPasswordRequest body);
    }
}
