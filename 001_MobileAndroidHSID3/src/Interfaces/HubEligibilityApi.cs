using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for fetching information regarding member's hub eligibility.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/HubEligibilityApi", "", "Com.Synevan.Healthsafeid.Interfaces.IHubEligibilityApiInvoker")]
    public interface IHubEligibilityApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Get User's Hub Eligibility 
        /// </summary>
        /// <param name="cookie"> required </param>
        /// <param name="clientId"> required </param>
        /// <param name="accessToken"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("getHubEligibility", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetGetHubEligibility_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IHubEligibilityApiInvoker, AndroidHSIDLibrary")]
        ICall GetHubEligibility(string cookie, string clientId, string accessToken, string body);
    }
}
