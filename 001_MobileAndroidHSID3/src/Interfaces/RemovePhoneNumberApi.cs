using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for removing a previously stored phone number against a user's account.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/RemovePhoneNumberApi", "", "Com.Synevan.Healthsafeid.Interfaces.IRemovePhoneNumberApiInvoker")]
    public interface IRemovePhoneNumberApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Remove Phone Number 
        /// </summary>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("removePhoneNumber", "()Lretrofit2/Call;", "GetRemovePhoneNumberHandler:Com.Synevan.Healthsafeid.Interfaces.IRemovePhoneNumberApiInvoker, AndroidHSIDLibrary")]
        ICall RemovePhoneNumber();
    }
}
