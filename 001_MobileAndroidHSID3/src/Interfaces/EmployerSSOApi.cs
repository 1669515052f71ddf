using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for signing in the user through employer SSO.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/EmployerSSOApi", "", "Com.Synevan.Healthsafeid.Interfaces.IEmployerSSOApiInvoker")]
    public interface IEmployerSSOApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// SSO Login 
        /// </summary>
        /// <param name="cookie"> required </param>
        /// <param name="ssoToken"> required </param>
        /// <param name="cobrand"> required </param>
        /// <param name="domain"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("ssoLogin", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetSsoLogin_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IEmployerSSOApiInvoker, AndroidHSIDLibrary")]
        ICall SsoLogin(string cookie, string ssoToken, string cobrand, string domain);
    }
}
