/*
 * Binds an existing Java fragment for the SMS-code verification step to managed code and handles
 * three Java callbacks: the RSA lock check result, the result of sending an SMS code, and the
 * result of verifying it. Each follows one path: Java calls a static n_ entry obtained from a
 * connector whose delegate is built once and cached, the entry recovers the managed fragment and
 * response object, and the public virtual method marshals them back into the matching Java method
 * through _members. The send and verify callbacks share one signature shape, an SMSResponse and a
 * boolean, but are separate Java methods.
 */
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using static Com.Synevan.Healthsafeid.Tasks.VerifySMSCode;
using Com.Synevan.Healthsafeid.Models;
using static Com.Synevan.Healthsafeid.Tasks.SendSMSCode;
using static Com.Synevan.Healthsafeid.Tasks.CheckForRsaLock;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Fragments
{
    /// <summary>
    /// DoNotGenerateAcw = true means no Java wrapper is emitted for this type, so the named Java
    /// class must already exist.
    /// </summary>
    [Register("com/synevan/healthsafeid/Fragments/HSIDForgotPasswordPhoneVerifySMSFragment", DoNotGenerateAcw = true)]
    public class HSIDForgotPasswordPhoneVerifySMSFragment : Fragment, ICheckForRsaLockResponseListener, ISendSmsCodeResponseListener, IVerifySMSCodeResponseListener
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDForgotPasswordPhoneVerifySMSFragment", typeof(HSIDForgotPasswordPhoneVerifySMSFragment));

        /// <summary>
        /// One cached delegate per callback; each stays null until its connector is first asked for
        /// it.
        /// </summary>
        static Delegate cb_checkForRsaLockResponse;
        static Delegate cb_sendSmsCodeResponse;
        static Delegate cb_verifySMSCodeResponse;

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
        /// Wraps a Java object that already exists; no new Java instance is created.
        /// </summary>
        protected HSIDForgotPasswordPhoneVerifySMSFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDForgotPasswordPhoneVerifySMSFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // When a Java object is already attached, the body returns so that no second Java
            // instance is created for it.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() creates the Java instance for the actual runtime type, including a
            // managed subclass.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Connector for the RSA lock callback, whose marshaller takes one object reference after
        /// the environment and the fragment.
        /// </summary>
        static Delegate GetCheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_Handler()
        {
            if (cb_checkForRsaLockResponse == null)
                cb_checkForRsaLockResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_CheckForRsaLockResponse));
            return cb_checkForRsaLockResponse;
        }

        /// <summary>
        /// Recovers the managed fragment and RsaLockResponse from borrowed JNI references and
        /// forwards them to the virtual method.
        /// </summary>
        static void n_CheckForRsaLockResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordPhoneVerifySMSFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.RsaLockResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.CheckForRsaLockResponse(response);
        }

        [Register("checkForRsaLockResponse", "(Lcom/synevan/healthsafeid/Models/RsaLockResponse;)V", "GetCheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_Handler")]
        public virtual unsafe void CheckForRsaLockResponse(Com.Synevan.Healthsafeid.Models.RsaLockResponse p0)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("checkForRsaLockResponse.(Lcom/synevan/healthsafeid/Models/RsaLockResponse;)V", this, args);
        }

        /// <summary>
        /// Connector for the send-SMS callback, built once and cached in cb_sendSmsCodeResponse.
        /// </summary>
        static Delegate GetSendSmsCodeResponse_Lcom_synevan_healthsafeid_Models_SMSResponse_ZHandler()
        {
            if (cb_sendSmsCodeResponse == null)
                cb_sendSmsCodeResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_SendSmsCodeResponse));
            return cb_sendSmsCodeResponse;
        }

        static void n_SendSmsCodeResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordPhoneVerifySMSFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<SMSResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.SendSmsCodeResponse(response, p1);
        }

        [Register("sendSmsCodeResponse", "(Lcom/synevan/healthsafeid/Models/SMSResponse;Z)V", "GetSendSmsCodeResponse_Lcom_synevan_healthsafeid_Models_SMSResponse_ZHandler")]
        public virtual unsafe void SendSmsCodeResponse(SMSResponse p0, bool p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("sendSmsCodeResponse.(Lcom/synevan/healthsafeid/Models/SMSResponse;Z)V", this, args);
        }

        /// <summary>
        /// Connector for the verify-SMS callback; it uses the same marshaller shape as the send
        /// callback but its own cached delegate, so the two callbacks keep separate entry points.
        /// </summary>
        static Delegate GetVerifySMSCodeResponse_Lcom_synevan_healthsafeid_Models_SMSResponse_ZHandler()
        {
            if (cb_verifySMSCodeResponse == null)
                cb_verifySMSCodeResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_VerifySMSCodeResponse));
            return cb_verifySMSCodeResponse;
        }

        /// <summary>
        /// Unpacks its arguments the same way as n_SendSmsCodeResponse, but calls
        /// VerifySMSCodeResponse.
        /// </summary>
        static void n_VerifySMSCodeResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordPhoneVerifySMSFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<SMSResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.VerifySMSCodeResponse(response, p1);
        }

        /// <summary>
        /// The name and signature must stay identical to Java's verifySMSCodeResponse for the
        /// method lookup to find it.
        /// </summary>
        [Register("verifySMSCodeResponse", "(Lcom/synevan/healthsafeid/Models/SMSResponse;Z)V", "GetVerifySMSCodeResponse_Lcom_synevan_healthsafeid_Models_SMSResponse_ZHandler")]
        public virtual unsafe void VerifySMSCodeResponse(SMSResponse p0, bool p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // A null response becomes a Java null, and the boolean is passed unchanged.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("verifySMSCodeResponse.(Lcom/synevan/healthsafeid/Models/SMSResponse;Z)V", this, args);
        }
    }
}
