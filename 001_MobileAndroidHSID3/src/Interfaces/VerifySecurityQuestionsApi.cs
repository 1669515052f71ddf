using System;
using System.Collections.Generic;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for verifying security questions for a valid username.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/VerifySecurityQuestionsApi", "", "Com.Synevan.Healthsafeid.Interfaces.IVerifySecurityQuestionsApiInvoker")]
    public interface IVerifySecurityQuestionsApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Verify Security Questions 
        /// </summary>
        /// <param name="cookie"> required </param>
        /// <param name="verifySecurityQuestions"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("verifySecurityQuestions", "(Ljava/lang/String;Ljava/util/HashMap;)Lretrofit2/Call;", "GetVerifySecurityQuestions_Ljava_lang_String_Ljava_util_HashMap_Handler:Com.Synevan.Healthsafeid.Interfaces.IVerifySecurityQuestionsApiInvoker, AndroidHSIDLibrary")]
        ICall VerifySecurityQuestions(string cookie, IDictionary<string, VerifySecurityQuestionRequest> verifySecurityQuestions);
    }
}
