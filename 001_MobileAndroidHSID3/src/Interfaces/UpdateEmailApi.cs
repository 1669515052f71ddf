using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// In this non-OIDC update, only an authorization string and a cookie accompany the body.
    /// IOIDCUpdateEmailApi also needs the app version, ID token, access token, client ID, nonce and
    /// state.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/UpdateEmailApi", "", "Com.Synevan.Healthsafeid.Interfaces.IUpdateEmailApiInvoker")]
    public interface IUpdateEmailApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Change customer email 
        /// </summary>
        /// <param name="authorization"> required </param>
        /// <param name="cookie"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("updateEmail", "(Ljava/lang/String;Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdateEmailRequest;)Lretrofit2/Call;", "GetUpdateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.IUpdateEmailApiInvoker, AndroidHSIDLibrary")]
        ICall UpdateEmail(string authorization, string cookie, UpdateEmailRequest body);
    }
}
