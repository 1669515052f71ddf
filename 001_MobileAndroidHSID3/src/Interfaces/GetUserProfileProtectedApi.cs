/*
 * Binds a Java Retrofit service whose getUserProfile method takes a cookie string and returns an
 * unexecuted call for the protected user profile.
 */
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
    /// Ties this interface to its Java type and to the invoker used for Java-side instances.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/GetUserProfileProtectedApi", "", "Com.Synevan.Healthsafeid.Interfaces.IGetUserProfileProtectedApiInvoker")]
    public interface IGetUserProfileProtectedApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Its signature of one String in and a retrofit2.Call out must match the C# parameters.
        /// </summary>
        [Register("getUserProfile", "(Ljava/lang/String;)Lretrofit2/Call;", "GetGetUserProfile_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IGetUserProfileProtectedApiInvoker, AndroidHSIDLibrary")]
        ICall GetUserProfile(string cookie);
    }
}
