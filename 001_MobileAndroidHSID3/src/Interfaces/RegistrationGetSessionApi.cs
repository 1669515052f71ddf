using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// The username, password and hIDCapability are three Java strings in that order. Because they
    /// share one type, a reordered call still compiles and binds, so callers must keep this order.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/RegistrationGetSessionApi", "", "Com.Synevan.Healthsafeid.Interfaces.IRegistrationGetSessionApiInvoker")]
    public interface IRegistrationGetSessionApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Request session cookie using registration credentials 
        /// </summary>
        /// <param name="username"> required </param>
        /// <param name="password"> required </param>
        /// <param name="hIDCapability"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("getSessionCookie", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetGetSessionCookie_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IRegistrationGetSessionApiInvoker, AndroidHSIDLibrary")]
        ICall GetSessionCookie(string username, string password, string hIDCapability);
    }
}
