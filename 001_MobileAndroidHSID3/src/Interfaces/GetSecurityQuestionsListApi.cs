/*
 * Binds a Java Retrofit service whose one method takes a member id string and returns an
 * unexecuted call for a security-question list.
 */
using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Retrofit2;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
    /// <summary>
    /// Ties this interface to its Java type and to the invoker used for Java-side instances.
    /// </summary>
    [Register("com/synevan/healthsafeid/Interfaces/GetSecurityQuestionsListApi", "", "Com.Synevan.Healthsafeid.Interfaces.IGetSecurityQuestionsListApiInvoker")]
    public interface IGetSecurityQuestionsListApi : IJavaObject, IDisposable, IJavaPeerable
    {
        [Register("getList", "(Ljava/lang/String;)Lretrofit2/Call;", "GetGetList_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IGetSecurityQuestionsListApiInvoker, AndroidHSIDLibrary")]
        ICall GetList(string memberId);
    }
}
