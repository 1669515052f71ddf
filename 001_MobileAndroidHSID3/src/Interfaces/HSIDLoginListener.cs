/*
 * Declares the callbacks the SDK uses to report login outcomes to the host app. These cover a
 * finished login with its tokens and ids, a switch to employer SSO or Dorlezo user login, and a
 * request to show plan selection. Every method returns void, so data reaches the app only through
 * the string arguments.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// HealthSafe ID interface for listening to login events from SDK
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/HSIDLoginListener", "", "Com.Synevan.Healthsafeid.Interfaces.IHSIDLoginListenerInvoker")]
    public interface IHSIDLoginListener : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Receives eight strings in exactly this order. The JNI signature lists eight String
        /// parameters, so reordering or adding a parameter in C# alone breaks the mapping to Java.
        /// </summary>
        [Register("loginFinished", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetLoginFinished_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IHSIDLoginListenerInvoker, AndroidHSIDLibrary")]
        void LoginFinished(string sessionCookie, string securityTokenHeader, string oIdCIDToken, string accessToken, string clientId, string clientSecret, string cookieValue, string memberId);

        /// <summary>
        /// This callback and the next carry no data, since the signature ()V means no arguments and
        /// no return value.
        /// </summary>
        [Register("loginWithEmployerSSO", "()V", "GetLoginWithEmployerSSOHandler:Com.Synevan.Healthsafeid.Interfaces.IHSIDLoginListenerInvoker, AndroidHSIDLibrary")]
        void LoginWithEmployerSSO();

        [Register("loginWithDorlezoUser", "()V", "GetLoginWithDorlezoUserHandler:Com.Synevan.Healthsafeid.Interfaces.IHSIDLoginListenerInvoker, AndroidHSIDLibrary")]
        void LoginWithDorlezoUser();

        /// <summary>
        /// Carries seven strings with o_this first, followed by the login values minus the OIDC id
        /// token and access token that LoginFinished passes.
        /// </summary>
        [Register("showMultiplePlanSelection", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetShowMultiplePlanSelection_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IHSIDLoginListenerInvoker, AndroidHSIDLibrary")]
        void ShowMultiplePlanSelection(string o_this, string sessionCookie, string securityTokenHeader, string clientId, string clientSecret, string cookieValue, string memberId);
    }
}
