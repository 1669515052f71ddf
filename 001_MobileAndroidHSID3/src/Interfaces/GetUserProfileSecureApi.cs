/*
 * Binds a Java Retrofit service that exposes the secure user profile call as a read-only property
 * taking no arguments.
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
    [Register("com/synevan/healthsafeid/Interfaces/GetUserProfileSecureApi", "", "Com.Synevan.Healthsafeid.Interfaces.IGetUserProfileSecureApiInvoker")]
    public interface IGetUserProfileSecureApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// The getter is bound to the no-argument Java method getUserProfile, whose signature
        /// ()Lretrofit2/Call; returns a call that the caller must still execute or enqueue.
        /// </summary>
        ICall UserProfile { [Register("getUserProfile", "()Lretrofit2/Call;", "GetGetUserProfileHandler:Com.Synevan.Healthsafeid.Interfaces.IGetUserProfileSecureApiInvoker, AndroidHSIDLibrary")]get; }

    }
}
