using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using System.Security.Cryptography.X509Certificates;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Defines operations for showing forgot username.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/LookUpUsernameApi", "", "Com.Synevan.Healthsafeid.Interfaces.ILookUpUsernameApiInvoker")]
    public interface ILookUpUsernameApi : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// User can look up username 
        /// </summary>
        /// <param name="firstName"> required </param>
        /// <param name="lastName"> required </param>
        /// <param name="dob"> required </param>
        /// <param name="body"> required </param>
        /// <returns>
        /// Result of this operation.
        /// </returns>
        [Register("getUserName", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Lcom/synevan/healthsafeid/Models/LookUpUsernameRequest;)Lretrofit2/Call;", "GetGetUserName_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_LookUpUsernameRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.ILookUpUsernameApiInvoker, AndroidHSIDLibrary")]
        ICall GetUserName(string firstName, string lastName, string dob, LookUpUsernameRequest body);
    }
}
