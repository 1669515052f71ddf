using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for verifying code provided for verifying phone number.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/VerifySMSApi", "", "Com.Synevan.Healthsafeid.Interfaces.IVerifySMSApiInvoker")]
    public interface IVerifySMSApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// verify SMS 
        /// </summary>
        /// <param name="code"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("verifySMS", "(Ljava/lang/String;)Lretrofit2/Call;", "GetVerifySMS_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IVerifySMSApiInvoker, AndroidHSIDLibrary")]
        ICall VerifySMS(string code);
    }
}
