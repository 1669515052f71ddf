using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for creating a registering a new account for the user into HealthSafe ID ecosystem.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/RegisterNewUserApi", "", "Com.Synevan.Healthsafeid.Interfaces.IRegisterNewUserApiInvoker")]
    public interface IRegisterNewUserApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// Register a new user 
        /// </summary>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("registerNewUser", "(Lcom/synevan/healthsafeid/Models/RegisterNewUserRequest;)Lretrofit2/Call;", "GetRegisterNewUser_Lcom_synevan_healthsafeid_Models_RegisterNewUserRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.IRegisterNewUserApiInvoker, AndroidHSIDLibrary")]
        ICall RegisterNewUser(RegisterNewUserRequest body);
    }
}
