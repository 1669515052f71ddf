using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for verifying Captcha.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/VerifyCaptchaWithUsernameApi", "", "Com.Synevan.Healthsafeid.Interfaces.IVerifyCaptchaWithUsernameApiInvoker")]
    public interface IVerifyCaptchaWithUsernameApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// verify captcha 
        /// </summary>
        /// <param name="username"> required </param>
        /// <param name="answer"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("verifyCaptcha", "(Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetVerifyCaptcha_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IVerifyCaptchaWithUsernameApiInvoker, AndroidHSIDLibrary")]
        ICall VerifyCaptcha(string username, string answer);
    }
}
