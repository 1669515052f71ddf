/*
 * Maps a Java fragment class that listens for the result of registering a new user, so C# can
 * create it and call or override that one callback. The callback takes a boolean, a response
 * object and a second boolean, in that order. Both directions of the bridge keep that order: the
 * n_ entry point for Java calls and the virtual method for C# calls.
 */
using System;
using Android.Runtime;
using Java.Interop;

#nullable restore

namespace Com.Synevan.Healthsafeid.Fragments
{
    [Register("com/synevan/healthsafeid/Fragments/HSIDRegistrationTermsAndConditionsFragment", DoNotGenerateAcw = true)]
    public class HSIDRegistrationTermsAndConditionsFragment : Android.Support.V4.App.Fragment, global::Com.Synevan.Healthsafeid.Tasks.RegisterNewUser.IRegisterNewUserResponseListener
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDRegistrationTermsAndConditionsFragment", typeof(HSIDRegistrationTermsAndConditionsFragment));

        /// <summary>
        /// The handler below fills this delegate on first request and reuses it after that.
        /// </summary>
        static Delegate cb_registerNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_Z;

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

        protected HSIDRegistrationTermsAndConditionsFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDRegistrationTermsAndConditionsFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // If a Java object already backs this instance, for example one Java created for a
            // managed subclass, no new one is made.
            if (Handle != IntPtr.Zero)
                return;

            // Creates the Java object for the runtime type and stores its handle before
            // FinishCreateInstance runs the Java constructor with this.
            JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// _JniMarshal_PPZLZ_V follows the signature (Z...RegisterNewUserResponse;Z)V: after the
        /// environment and this pointers come a boolean, an object reference and a boolean, with a
        /// void return. Reordering the n_ parameters without changing this type would misread the
        /// arguments.
        /// </summary>
        static Delegate GetRegisterNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_ZHandler()
        {
            if (cb_registerNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_Z == null)
                cb_registerNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZLZ_V(n_RegisterNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_Z));
            return cb_registerNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_Z;
        }

        static void n_RegisterNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_Z(IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1, bool p2)
        {
            // Only the middle argument is a handle that needs a wrapper. The two booleans arrive
            // as plain values.
            var __this = global::Java.Lang.Object.GetObject<HSIDRegistrationTermsAndConditionsFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p1 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.RegisterNewUserResponse>(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.RegisterNewUserResponse(p0, p1, p2);
        }

        [Register("registerNewUserResponse", "(ZLcom/synevan/healthsafeid/Models/RegisterNewUserResponse;Z)V", "GetRegisterNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_ZHandler")]
        public virtual unsafe void RegisterNewUserResponse(bool p0, global::Com.Synevan.Healthsafeid.Models.RegisterNewUserResponse? p1, bool p2)
        {
            const string __id = "registerNewUserResponse.(ZLcom/synevan/healthsafeid/Models/RegisterNewUserResponse;Z)V";
            // Three slots in Java order. Only slot 1 is a reference, with null mapped to
            // IntPtr.Zero. It reuses the object's own handle, so nothing has to be deleted
            // afterwards.
            JniArgumentValue* __args = stackalloc JniArgumentValue[3];
            __args[0] = new JniArgumentValue(p0);
            __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
            __args[2] = new JniArgumentValue(p2);
            _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
        }
    }
}
