using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for requesting the secure profile of logged-in user.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/OIDCGetUserProfileSecureApi", "", "Com.Synevan.Healthsafeid.Interfaces.IOIDCGetUserProfileSecureApiInvoker")]
    public interface IOIDCGetUserProfileSecureApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Get Secure user profile 
        /// </summary>
        /// <param name="appVersion"> required </param>
        /// <param name="oidcIdToken"> required </param>
        /// <param name="accessToken"> required </param>
        /// <param name="clientId"> required </param>
        /// <param name="cookie"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("getUserProfile", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetGetUserProfile_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IOIDCGetUserProfileSecureApiInvoker, AndroidHSIDLibrary")]
        ICall GetUserProfile(string appVersion, string oidcIdToken, string accessToken, string clientId, string cookie);
    }
}
