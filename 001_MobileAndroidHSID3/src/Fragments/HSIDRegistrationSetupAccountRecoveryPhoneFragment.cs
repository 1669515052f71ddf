/*
 * Maps a Java fragment class that receives security-question lists through one listener callback,
 * so C# can create it and call or override that callback. Java calls come in at
 * n_GetSecurityQuestionsListResponse, which wraps the ArrayList handle as a managed list and
 * forwards it to the virtual method. C# calls turn the list into a Java list and invoke the Java
 * method by name and signature through the shared _members table.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;
using Com.Synevan.Healthsafeid.Models;

#nullable restore

namespace Com.Synevan.Healthsafeid.Fragments
{
    [Register("com/synevan/healthsafeid/Fragments/HSIDRegistrationSetupAccountRecoveryPhoneFragment", DoNotGenerateAcw = true)]
    public class HSIDRegistrationSetupAccountRecoveryPhoneFragment : Android.Support.V4.App.Fragment, global::Com.Synevan.Healthsafeid.Tasks.GetSecurityQuestionsList.IGetSecurityQuestionsListResponseListener
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDRegistrationSetupAccountRecoveryPhoneFragment", typeof(HSIDRegistrationSetupAccountRecoveryPhoneFragment));

        /// <summary>
        /// The handler below builds this delegate the first time it is asked for, and reuses it
        /// after that.
        /// </summary>
        static Delegate cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z;

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java fragment that already exists, for example when a callback arrives from
        /// Java.
        /// </summary>
        protected HSIDRegistrationSetupAccountRecoveryPhoneFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDRegistrationSetupAccountRecoveryPhoneFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips creating a Java object when one already backs this instance, as happens when
            // Java constructs a managed subclass.
            if (Handle != IntPtr.Zero)
                return;

            // Creates the Java object for the runtime type, then stores its handle before
            // FinishCreateInstance runs the Java constructor with this.
            JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// _JniMarshal_PPLZ_V describes the native shape: the environment and this pointers, one
        /// object reference for the list, one boolean, and a void return.
        /// </summary>
        static Delegate GetGetSecurityQuestionsListResponse_Ljava_util_ArrayList_ZHandler()
        {
            if (cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z == null)
                cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_GetSecurityQuestionsListResponse_Ljava_util_ArrayList_Z));
            return cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z;
        }

        static void n_GetSecurityQuestionsListResponse_Ljava_util_ArrayList_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var __this = global::Java.Lang.Object.GetObject<HSIDRegistrationSetupAccountRecoveryPhoneFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The list is wrapped, not copied, and DoNotTransfer is used because the caller owns
            // the handle. Reading the list later still goes through JNI to the Java ArrayList.
            var p0 = JavaList<global::Com.Synevan.Healthsafeid.Models.SecurityQuestionAndAnswer>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.GetSecurityQuestionsListResponse(p0, p1);
        }

        /// <summary>
        /// The attribute carries the Java method name, which starts with a lower-case letter.
        /// Renaming the C# method does not change which Java method is bound.
        /// </summary>
        [Register("getSecurityQuestionsListResponse", "(Ljava/util/ArrayList;Z)V", "GetGetSecurityQuestionsListResponse_Ljava_util_ArrayList_ZHandler")]
        public virtual unsafe void GetSecurityQuestionsListResponse(global::System.Collections.Generic.IList<global::Com.Synevan.Healthsafeid.Models.SecurityQuestionAndAnswer>? p0, bool p1)
        {
            const string __id = "getSecurityQuestionsListResponse.(Ljava/util/ArrayList;Z)V";
            // ToLocalJniHandle produces a local reference to a Java list for the managed one,
            // matching the ArrayList in the signature. The finally block deletes it even if the
            // Java method throws.
            IntPtr native_p0 = JavaList<global::Com.Synevan.Healthsafeid.Models.SecurityQuestionAndAnswer>.ToLocalJniHandle(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }
    }
}
