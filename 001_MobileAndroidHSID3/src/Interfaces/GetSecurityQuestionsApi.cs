using System;
using System.Linq;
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
    /// Defines operations for getting security questions of a provided username from the server.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/GetSecurityQuestionsApi", "", "Com.Synevan.Healthsafeid.Interfaces.IGetSecurityQuestionsApiInvoker")]
    public interface IGetSecurityQuestionsApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Get Security Questions based on username 
        /// </summary>
        /// <param name="username"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("getSecurityQuestions", "(Ljava/lang/String;)Lretrofit2/Call;", "GetGetSecurityQuestions_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IGetSecurityQuestionsApiInvoker, AndroidHSIDLibrary")]
        ICall GetSecurityQuestions(string username);
    }
}
