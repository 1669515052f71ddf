using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// All seven arguments are Java strings, so the compiler cannot catch a swapped pair. The order
    /// must follow this declaration, which the JNI signature mirrors. Both an authorization value
    /// and a separate access token are passed.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/MDMChallengeApi", "", "Com.Synevan.Healthsafeid.Interfaces.IMDMChallengeApiInvoker")]
    public interface IMDMChallengeApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Request mdm token 
        /// </summary>
        /// <param name="authorization"> required </param>
        /// <param name="clientId"> required </param>
        /// <param name="deviceBrand"> required </param>
        /// <param name="deviceId"> required </param>
        /// <param name="accessToken"> required </param>
        /// <param name="appName"> required </param>
        /// <param name="appVersion"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("checkMDM", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetCheckMDM_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IMDMChallengeApiInvoker, AndroidHSIDLibrary")]
        ICall CheckMDM(string authorization, string clientId, string deviceBrand, string deviceId, string accessToken, string appName, string appVersion);
    }
}
