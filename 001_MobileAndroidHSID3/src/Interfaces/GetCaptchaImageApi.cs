using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Square.OkHttp3;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for fetching Captcha.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/GetCaptchaImageApi", "", "Com.Synevan.Healthsafeid.Interfaces.IGetCaptchaImageApiInvoker")]
    public interface IGetCaptchaImageApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Fetch captcha
        /// </summary>
        ICall CaptchaImage { [Register("getCaptchaImage", "()Lretrofit2/Call;", "GetGetCaptchaImageHandler:Com.Synevan.Healthsafeid.Interfaces.IGetCaptchaImageApiInvoker, AndroidHSIDLibrary")]get; }

    }
}
