/*
 * Binds an existing Java fragment for the SMS-code sending step to managed code and routes its
 * single sendSmsCodeResponse callback. Java calls the native entry, which recovers the managed
 * fragment and SMSResponse and calls the virtual method, which marshals them into the Java method
 * through _members.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Com.Synevan.Healthsafeid.Models;
using static Com.Synevan.Healthsafeid.Tasks.SendSMSCode;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Fragments
{
    [Register("com/synevan/healthsafeid/Fragments/HSIDForgotPasswordPhoneSendSMSFragment", DoNotGenerateAcw = true)]
    public class HSIDForgotPasswordPhoneSendSMSFragment : Fragment, ISendSmsCodeResponseListener
    {
        /// <summary>
        /// Per-class table for this Java type; the class handle, the constructor and the callback
        /// invocation below all go through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDForgotPasswordPhoneSendSMSFragment", typeof(HSIDForgotPasswordPhoneSendSMSFragment));

        /// <summary>
        /// The only callback delegate, built on first request and then reused for later calls.
        /// </summary>
        static Delegate cb_sendSmsCodeResponse;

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

        protected HSIDForgotPasswordPhoneSendSMSFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDForgotPasswordPhoneSendSMSFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // No Java object is created when the runtime has already attached one to this
            // instance.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle is set before FinishCreateInstance, which runs the Java constructor
            // through it.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        static Delegate GetSendSmsCodeResponse_Lcom_synevan_healthsafeid_Models_SMSResponse_ZHandler()
        {
            if (cb_sendSmsCodeResponse == null)
                cb_sendSmsCodeResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_SendSmsCodeResponse));
            return cb_sendSmsCodeResponse;
        }

        /// <summary>
        /// References from Java are borrowed (DoNotTransfer); the response may be null, and the
        /// boolean already arrives as a C# bool.
        /// </summary>
        static void n_SendSmsCodeResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordPhoneSendSMSFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<SMSResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.SendSmsCodeResponse(response, p1);
        }

        [Register("sendSmsCodeResponse", "(Lcom/synevan/healthsafeid/Models/SMSResponse;Z)V", "GetSendSmsCodeResponse_Lcom_synevan_healthsafeid_Models_SMSResponse_ZHandler")]
        public virtual unsafe void SendSmsCodeResponse(SMSResponse p0, bool p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // A null SMSResponse is sent to Java as a null reference.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("sendSmsCodeResponse.(Lcom/synevan/healthsafeid/Models/SMSResponse;Z)V", this, args);
        }
    }
}
