using System;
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
    /// This takes no arguments, unlike IOIDCSendSMSApi.SendSMS, which passes the app version, ID
    /// token, access token, client ID and cookie.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/SendSMSApi", "", "Com.Synevan.Healthsafeid.Interfaces.ISendSMSApiInvoker")]
    public interface ISendSMSApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// send sms verification code for verifying phone number
        /// </summary>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("sendSMS", "()Lretrofit2/Call;", "GetSendSMSHandler:Com.Synevan.Healthsafeid.Interfaces.ISendSMSApiInvoker, AndroidHSIDLibrary")]
        ICall SendSMS();
    }
}
