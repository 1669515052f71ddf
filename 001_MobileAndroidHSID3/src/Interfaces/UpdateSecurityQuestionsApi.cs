using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for updating a user's security questions.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/UpdateSecurityQuestionsApi", "", "Com.Synevan.Healthsafeid.Interfaces.IUpdateSecurityQuestionsApiInvoker")]
    public interface IUpdateSecurityQuestionsApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Update security questions 
        /// </summary>
        /// <param name="cookie"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("updateSecurityQuestions", "(Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdateSecurityQuestionsRequest;)Lretrofit2/Call;", "GetUpdateSecurityQuestions_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateSecurityQuestionsRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.IUpdateSecurityQuestionsApiInvoker, AndroidHSIDLibrary")]
        ICall UpdateSecurityQuestions(string cookie, UpdateSecurityQuestionsRequest body);
    }
}
