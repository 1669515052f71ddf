using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations getting a siteminder session for logged-in users.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/SMSessionApi", "", "Com.Synevan.Healthsafeid.Interfaces.ISMSessionApiInvoker")]
    public interface ISMSessionApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Get SMSession 
        /// </summary>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("getSMSession", "(Lcom/synevan/healthsafeid/Models/HSIDSiteminderXMLRequest;)Lretrofit2/Call;", "GetGetSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.ISMSessionApiInvoker, AndroidHSIDLibrary")]
        ICall GetSMSession(HSIDSiteminderXMLRequest body);
    }
}
