/*
 * Maps a Java fragment class that listens for two account-update results: one after a phone number
 * is removed and one after the security questions are updated. C# can create the fragment and call
 * or override either callback. Both callbacks carry the same Java response type and a boolean.
 * Each has its own cached delegate, handler method and n_ entry point that forwards a Java call to
 * the matching virtual method. Calls from C# pass the response's existing handle and invoke the
 * Java method by name and signature through _members.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Synevan.Healthsafeid.Models;

#nullable restore

namespace Com.Synevan.Healthsafeid.Fragments
{
    [Register("com/synevan/healthsafeid/Fragments/HSIDRegistrationSetupAccountRecoveryQuestionsFragment", DoNotGenerateAcw = true)]
    public class HSIDRegistrationSetupAccountRecoveryQuestionsFragment : Android.Support.V4.App.Fragment, global::Com.Synevan.Healthsafeid.Tasks.RemovePhoneNumber.IRemovePhoneNumberResponseListener, global::Com.Synevan.Healthsafeid.Tasks.UpdateSecurityQuestions.IUpdateSecurityQuestionsResponseListener
    {
        /// <summary>
        /// A single static lookup table for the Java class, shared by both callbacks and the
        /// constructor.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDRegistrationSetupAccountRecoveryQuestionsFragment", typeof(HSIDRegistrationSetupAccountRecoveryQuestionsFragment));

        /// <summary>
        /// The two delegates are filled independently, each the first time its own handler is asked
        /// for.
        /// </summary>
        static Delegate cb_removePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
        static Delegate cb_updateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;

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
        /// Wraps a Java fragment that already exists. The ownership flag decides whether the
        /// wrapper takes over the reference.
        /// </summary>
        protected HSIDRegistrationSetupAccountRecoveryQuestionsFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDRegistrationSetupAccountRecoveryQuestionsFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java object already backs this instance, no new one is created.
            if (Handle != IntPtr.Zero)
                return;

            // Creates the Java object for the runtime type, then stores its handle before
            // FinishCreateInstance runs the Java constructor with this.
            JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// The Register attribute on RemovePhoneNumberResponse names this handler. Swapping it with
        /// the other handler would send each Java callback to the wrong managed method.
        /// </summary>
        static Delegate GetRemovePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler()
        {
            if (cb_removePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z == null)
                cb_removePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_RemovePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z));
            return cb_removePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
        }

        static void n_RemovePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            // Both handles belong to the Java caller, so DoNotTransfer leaves them untouched.
            var __this = global::Java.Lang.Object.GetObject<HSIDRegistrationSetupAccountRecoveryQuestionsFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.RemovePhoneNumberResponse(p0, p1);
        }

        [Register("removePhoneNumberResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", "GetRemovePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler")]
        public virtual unsafe void RemovePhoneNumberResponse(global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse? p0, bool p1)
        {
            const string __id = "removePhoneNumberResponse.(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V";
            // The response is already a Java object, unlike a string or list argument, so its own
            // handle is passed and no local reference is created or deleted here.
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }

        /// <summary>
        /// Follows the same pattern as the remove-phone handler, but is bound to the Java method
        /// updateSecurityQuestionsResponse.
        /// </summary>
        static Delegate GetUpdateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler()
        {
            if (cb_updateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z == null)
                cb_updateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_UpdateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z));
            return cb_updateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
        }

        static void n_UpdateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var __this = global::Java.Lang.Object.GetObject<HSIDRegistrationSetupAccountRecoveryQuestionsFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            // Dispatches through the virtual method, so an override in a managed subclass handles
            // the Java call.
            __this.UpdateSecurityQuestionsResponse(p0, p1);
        }

        [Register("updateSecurityQuestionsResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", "GetUpdateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler")]
        public virtual unsafe void UpdateSecurityQuestionsResponse(global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse? p0, bool p1)
        {
            const string __id = "updateSecurityQuestionsResponse.(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V";
            JniArgumentValue* __args = stackalloc JniArgumentValue[2];
            // A missing response is passed as Java null. The boolean goes in the second slot,
            // matching the signature ending ;Z)V.
            __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            __args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }
    }
}
