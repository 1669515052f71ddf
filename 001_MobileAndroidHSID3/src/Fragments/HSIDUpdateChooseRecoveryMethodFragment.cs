/*
 * Wraps four Java fragment classes so managed code can hold instances of them and reach their
 * listener methods across JNI. Each class keeps one static JniPeerMembers that names its Java
 * class and resolves methods by JNI name and signature. Calls from managed code pack their
 * arguments into a stack-allocated JniArgumentValue array and invoke the Java method virtually.
 * Calls coming from Java arrive at static n_ methods, whose delegates are built on first request
 * and cached in static fields. Those n_ methods look up the managed peer, convert the raw
 * arguments and call the matching virtual managed method.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Android.Support.V4.App;
using Java.Interop;
using Com.Synevan.Healthsafeid.Models;
using static Com.Synevan.Healthsafeid.Tasks.GetSecurityQuestionsList;
using static Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber;

namespace Com.Synevan.Healthsafeid.Fragments
{
    /// <summary>
    /// DoNotGenerateAcw keeps the build from emitting a Java wrapper class for this type, because
    /// the Java class named in the attribute already exists and this type only mirrors it.
    /// </summary>
    [Register("com/synevan/healthsafeid/Fragments/HSIDUpdateChooseRecoveryMethodFragment", DoNotGenerateAcw = true)]
    public class HSIDUpdateChooseRecoveryMethodFragment : Fragment, IGetSecurityQuestionsListResponseListener, IUpdatePhoneNumberResponseListener
    {
        /// <summary>
        /// Cached native callback for getSecurityQuestionsListResponse. It stays null until its
        /// connector method first runs, and is then reused for every later registration.
        /// </summary>
        static Delegate cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z;
        /// <summary>
        /// Cached native callback for updatePhoneNumberResponse, built lazily like the field above
        /// it.
        /// </summary>
        static Delegate cb_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;

        /// <summary>
        /// Raw jclass handle of the bound Java class. It is taken from the shared _members, so it
        /// is valid only once that static field has been initialized.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// The base Java.Lang.Object code uses these members to resolve constructors and methods
        /// for this exact Java class.
        /// </summary>
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
        /// binding stands for. This lets it tell an instance of this type apart from a managed
        /// subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Activation constructor, used when the runtime wraps an existing Java instance. The
        /// transfer argument decides whether this peer takes ownership of the incoming reference.
        /// </summary>
        protected HSIDUpdateChooseRecoveryMethodFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDUpdateChooseRecoveryMethodFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero handle means a Java object is already attached to this peer. Building a
            // second one here would leave the first without its managed side.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() rather than the literal type means that a managed subclass gets
            // its own Java class instantiated, not this base class.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // TransferLocalRef hands the new local reference to the peer, which then owns it. The
            // handle must be set before FinishCreateInstance, because that step invokes the Java
            // constructor on this instance.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java no-argument constructor on the object allocated by
            // StartCreateInstance. Until this call the Java side exists but has not been
            // constructed.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Connector method named in the Register attribute below. The runtime asks it for the
        /// native delegate when Java code must call into a managed override.
        /// </summary>
        static Delegate GetGetSecurityQuestionsListResponse_Ljava_util_ArrayList_ZHandler()
        {
            // Lazy fill with no lock. If two threads race, each may build a delegate, but both
            // wrap the same static method, so either one works.
            if (cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z == null)
                cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_GetSecurityQuestionsListResponse_Ljava_util_ArrayList_Z));
            return cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z;
        }

        /// <summary>
        /// The parameters follow the JNI native method shape: environment, Java this, the list
        /// reference and the boolean flag. This matches the PPLZ_V delegate type used above.
        /// </summary>
        static void n_GetSecurityQuestionsListResponse_Ljava_util_ArrayList_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            // DoNotTransfer is used because these references belong to the calling JNI frame. The
            // peer lookup must not take ownership of them or release them.
            var fragment = Java.Lang.Object.GetObject<HSIDUpdateChooseRecoveryMethodFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming java.util.ArrayList as an IList view without taking ownership of
            // the reference.
            var list = JavaList<SecurityQuestionAndAnswer>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            // Dispatches virtually, so a managed subclass that overrides
            // GetSecurityQuestionsListResponse receives the Java-originated call.
            fragment.GetSecurityQuestionsListResponse(list, p1);
        }

        /// <summary>
        /// The JNI signature takes an ArrayList and a boolean and returns void. The Java method
        /// must keep exactly this signature, or resolution fails at call time.
        /// </summary>
        [Register("getSecurityQuestionsListResponse", "(Ljava/util/ArrayList;Z)V", "GetGetSecurityQuestionsListResponse_Ljava_util_ArrayList_ZHandler")]
        public virtual unsafe void GetSecurityQuestionsListResponse(IList<SecurityQuestionAndAnswer> p0, bool p1)
        {
            // Converts the managed list into a local Java reference that this method owns, so it
            // has to be released whatever happens afterwards.
            IntPtr nativeList = JavaList<SecurityQuestionAndAnswer>.ToLocalJniHandle(p0);
            try
            {
                // The argument slots follow the Java parameter order: slot 0 holds the list
                // reference and slot 1 holds the boolean.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeList);
                args[1] = new JniArgumentValue(p1);
                // The invocation is virtual, so a Java subclass override of this method runs
                // instead of the base implementation.
                _members.InstanceMethods.InvokeVirtualVoidMethod("getSecurityQuestionsListResponse.(Ljava/util/ArrayList;Z)V", this, args);
            }
            finally
            {
                // Released in finally so that a Java exception raised during the call does not
                // leak a local reference. Leaked local references accumulate until the JNI local
                // table fills.
                JNIEnv.DeleteLocalRef(nativeList);
            }
        }

        /// <summary>
        /// Connector for updatePhoneNumberResponse. Its caching and lazy creation work the same way
        /// as the security-questions connector above.
        /// </summary>
        static Delegate GetUpdatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler()
        {
            if (cb_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z == null)
                cb_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_UpdatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z));
            return cb_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
        }

        /// <summary>
        /// The same native shape as the list callback, environment, this, one object reference and
        /// a boolean, so it reuses the PPLZ_V delegate type.
        /// </summary>
        static void n_UpdatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDUpdateChooseRecoveryMethodFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Resolves or creates the managed wrapper for the response object. It borrows the
            // reference rather than taking ownership of it.
            var response = Java.Lang.Object.GetObject<UpdateAccountResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.UpdatePhoneNumberResponse(response, p1);
        }

        [Register("updatePhoneNumberResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", "GetUpdatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler")]
        public virtual unsafe void UpdatePhoneNumberResponse(UpdateAccountResponse p0, bool p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // A null managed response is passed to Java as a null reference instead of throwing on
            // p0.Handle.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("updatePhoneNumberResponse.(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", this, args);
        }

        /// <summary>
        /// The only static initializer in this class. It binds the Java class name to this managed
        /// type once, and every property and method above reads it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDUpdateChooseRecoveryMethodFragment", typeof(HSIDUpdateChooseRecoveryMethodFragment));
    }

    /// <summary>
    /// Binds the Java password-update fragment. Its lone listener callback follows the same pattern
    /// as updatePhoneNumberResponse in the class above.
    /// </summary>
    [Register("com/synevan/healthsafeid/Fragments/HSIDUpdatePasswordFragment", DoNotGenerateAcw = true)]
    public class HSIDUpdatePasswordFragment : Fragment, Tasks.UpdatePassword.IUpdatePasswordResponseListener
    {
        /// <summary>
        /// Lazily created callback delegate for updatePasswordResponse. It is held separately from
        /// the identically shaped phone-number field of the other class.
        /// </summary>
        static Delegate cb_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;

        /// <summary>
        /// Handle of this class's own Java class. It differs from the other wrappers' class_ref
        /// even though the property code is the same.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Reports this class's own Java class, so subclasses of this fragment are distinguished
        /// correctly.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Activation constructor used when Java creates or hands over the object first.
        /// </summary>
        protected HSIDUpdatePasswordFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDUpdatePasswordFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Skips Java allocation when a handle is already attached, for example when the peer
            // was activated from an existing Java instance.
            if (Handle != IntPtr.Zero)
                return;

            // Starts the no-argument construction for the runtime type, allocates the Java object
            // and returns a local reference.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Ownership of the local reference passes to the peer here, before the Java
            // constructor runs in the next step.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Connector registered for updatePasswordResponse. It returns the same delegate instance
        /// on every call after the first.
        /// </summary>
        static Delegate GetUpdatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler()
        {
            if (cb_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z == null)
                cb_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_UpdatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z));
            return cb_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
        }

        /// <summary>
        /// Bridges a Java call into managed code: it finds the peer, wraps the response and
        /// forwards the boolean unchanged.
        /// </summary>
        static void n_UpdatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDUpdatePasswordFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The response is borrowed from the caller's frame, so DoNotTransfer leaves its
            // lifetime to Java.
            var response = Java.Lang.Object.GetObject<UpdateAccountResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.UpdatePasswordResponse(response, p1);
        }

        [Register("updatePasswordResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", "GetUpdatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler")]
        public virtual unsafe void UpdatePasswordResponse(UpdateAccountResponse p0, bool p1)
        {
            // Two slots: the response handle, then the flag, in the order of the Java signature.
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // Null maps to a JNI null reference rather than failing on the missing handle.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("updatePasswordResponse.(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", this, args);
        }

        /// <summary>
        /// Links this wrapper to its Java class. The JniPeerMembers property and all method
        /// invocations in this class depend on it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDUpdatePasswordFragment", typeof(HSIDUpdatePasswordFragment));
    }

    /// <summary>
    /// Binds the Java email fragment. It carries two listener roles, updating the email and
    /// verifying it, and adds a verifyEmail method that takes only a string.
    /// </summary>
    [Register("com/synevan/healthsafeid/Fragments/HSIDUpdateEmailFragment", DoNotGenerateAcw = true)]
    public class HSIDUpdateEmailFragment : Fragment, Tasks.UpdateEmail.IUpdateEmailResponseListener, Tasks.VerifyEmail.IVerifyEmailResponseListener
    {
        /// <summary>
        /// Cached delegate for the three-argument updateEmailResponse callback.
        /// </summary>
        static Delegate cb_updateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_Z;
        /// <summary>
        /// Cached delegate for verifyEmail, which takes a single string argument.
        /// </summary>
        static Delegate cb_verifyEmail_Ljava_lang_String_;
        /// <summary>
        /// Cached delegate for verifyEmailResponse, which carries an account recovery response and
        /// a flag.
        /// </summary>
        static Delegate cb_verifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Z;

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
        /// Activation constructor used for Java-created instances of this fragment.
        /// </summary>
        protected HSIDUpdateEmailFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDUpdateEmailFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // An already attached handle means the Java side exists, so construction stops here.
            if (Handle != IntPtr.Zero)
                return;

            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// This connector uses the PPLLZ_V delegate type because the callback has two object
        /// references, the response and a string, before the boolean.
        /// </summary>
        static Delegate GetUpdateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_ZHandler()
        {
            if (cb_updateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_Z == null)
                cb_updateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLZ_V(n_UpdateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_Z));
            return cb_updateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_Z;
        }

        /// <summary>
        /// native_p1 is a java.lang.String reference. It is turned into a managed string before
        /// dispatch, so the managed method never sees raw handles.
        /// </summary>
        static void n_UpdateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDUpdateEmailFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<UpdateAccountResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            // GetString copies the Java characters into a managed string and leaves the reference
            // to the caller.
            string newEmail = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            fragment.UpdateEmailResponse(response, newEmail, p2);
        }

        [Register("updateEmailResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Ljava/lang/String;Z)V", "GetUpdateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_ZHandler")]
        public virtual unsafe void UpdateEmailResponse(UpdateAccountResponse p0, string p1, bool p2)
        {
            // Creates a local Java string that this method owns and must delete.
            IntPtr nativeEmail = JNIEnv.NewString(p1);
            try
            {
                // Three slots follow the signature: response, string, boolean.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(nativeEmail);
                args[2] = new JniArgumentValue(p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod("updateEmailResponse.(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Ljava/lang/String;Z)V", this, args);
            }
            finally
            {
                // Frees the Java string even if the Java call throws.
                JNIEnv.DeleteLocalRef(nativeEmail);
            }
        }

        /// <summary>
        /// Connector for verifyEmail. Its delegate shape, PPL_V, has one object reference and no
        /// flag.
        /// </summary>
        static Delegate GetVerifyEmail_Ljava_lang_String_Handler()
        {
            if (cb_verifyEmail_Ljava_lang_String_ == null)
                cb_verifyEmail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_VerifyEmail_Ljava_lang_String_));
            return cb_verifyEmail_Ljava_lang_String_;
        }

        /// <summary>
        /// The only callback in this file with no boolean: it forwards just the converted string.
        /// </summary>
        static void n_VerifyEmail_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDUpdateEmailFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string email = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.VerifyEmail(email);
        }

        [Register("verifyEmail", "(Ljava/lang/String;)V", "GetVerifyEmail_Ljava_lang_String_Handler")]
        public virtual unsafe void VerifyEmail(string p0)
        {
            // The string is converted to a local Java reference and released in the finally block
            // below.
            IntPtr nativeEmail = JNIEnv.NewString(p0);
            try
            {
                // A single slot, because verifyEmail takes only the string.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeEmail);
                _members.InstanceMethods.InvokeVirtualVoidMethod("verifyEmail.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeEmail);
            }
        }

        /// <summary>
        /// Connector for verifyEmailResponse. It uses the two-reference-free PPLZ_V shape with an
        /// object and a flag.
        /// </summary>
        static Delegate GetVerifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_ZHandler()
        {
            if (cb_verifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Z == null)
                cb_verifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_VerifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Z));
            return cb_verifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Z;
        }

        /// <summary>
        /// Converts the AccountRecoveryResponse reference into its managed wrapper and passes the
        /// flag through unchanged.
        /// </summary>
        static void n_VerifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDUpdateEmailFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<AccountRecoveryResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.VerifyEmailResponse(response, p1);
        }

        [Register("verifyEmailResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Z)V", "GetVerifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_ZHandler")]
        public virtual unsafe void VerifyEmailResponse(AccountRecoveryResponse p0, bool p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // Null maps to a JNI null reference rather than throwing on a missing handle.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("verifyEmailResponse.(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Z)V", this, args);
        }

        /// <summary>
        /// Ties this managed type to its Java class. Every property and invocation in this class
        /// resolves through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDUpdateEmailFragment", typeof(HSIDUpdateEmailFragment));
    }

    /// <summary>
    /// Binds the Java settings fragment. It shares the security-question callback shape with the
    /// recovery-method fragment and adds a user-profile callback that carries an account status
    /// string.
    /// </summary>
    [Register("com/synevan/healthsafeid/Fragments/HSIDUpdateSettingsFragment", DoNotGenerateAcw = true)]
    public class HSIDUpdateSettingsFragment : Fragment, Tasks.GetUserProfile.IGetUserProfileResponseListener, IGetSecurityQuestionsListResponseListener
    {
        /// <summary>
        /// A separate cache from the identically named field in the recovery-method class. Each
        /// class registers its own delegate.
        /// </summary>
        static Delegate cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z;
        /// <summary>
        /// Cached delegate for getUserProfileResponse, which takes two object references and a
        /// flag.
        /// </summary>
        static Delegate cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;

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
        /// Activation constructor for an existing Java instance.
        /// </summary>
        protected HSIDUpdateSettingsFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDUpdateSettingsFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Returns early when the peer is already bound to a Java object.
            if (Handle != IntPtr.Zero)
                return;

            // Allocation is based on GetType(), so a managed subclass receives its own Java class.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Same lazy delegate pattern as in the other fragment, bound here to this class's n_
        /// method.
        /// </summary>
        static Delegate GetGetSecurityQuestionsListResponse_Ljava_util_ArrayList_ZHandler()
        {
            if (cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z == null)
                cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_GetSecurityQuestionsListResponse_Ljava_util_ArrayList_Z));
            return cb_getSecurityQuestionsListResponse_Ljava_util_ArrayList_Z;
        }

        /// <summary>
        /// Resolves the peer as HSIDUpdateSettingsFragment, so the call reaches this class's
        /// override chain and not the recovery-method fragment's.
        /// </summary>
        static void n_GetSecurityQuestionsListResponse_Ljava_util_ArrayList_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDUpdateSettingsFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Presents the Java list as an IList without copying ownership of the reference.
            var list = JavaList<SecurityQuestionAndAnswer>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.GetSecurityQuestionsListResponse(list, p1);
        }

        [Register("getSecurityQuestionsListResponse", "(Ljava/util/ArrayList;Z)V", "GetGetSecurityQuestionsListResponse_Ljava_util_ArrayList_ZHandler")]
        public virtual unsafe void GetSecurityQuestionsListResponse(IList<SecurityQuestionAndAnswer> p0, bool p1)
        {
            // This local list reference must be deleted in the finally block below.
            IntPtr nativeList = JavaList<SecurityQuestionAndAnswer>.ToLocalJniHandle(p0);
            try
            {
                // The list comes first and the flag second, matching the Java signature.
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(nativeList);
                args[1] = new JniArgumentValue(p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod("getSecurityQuestionsListResponse.(Ljava/util/ArrayList;Z)V", this, args);
            }
            finally
            {
                // Releases the list reference whether or not the Java call succeeds.
                JNIEnv.DeleteLocalRef(nativeList);
            }
        }

        /// <summary>
        /// PPLZ_V would not fit here: the callback carries the response and the status string, so
        /// it needs the PPLLZ_V shape.
        /// </summary>
        static Delegate GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler()
        {
            if (cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z == null)
                cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLZ_V(n_GetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z));
            return cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;
        }

        /// <summary>
        /// Converts both references, the response wrapper and the status string, before dispatching
        /// to the managed virtual method.
        /// </summary>
        static void n_GetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDUpdateSettingsFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<AccountRecoveryResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The Java string is copied into managed memory, and the reference stays with the
            // caller.
            string accountStatus = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            fragment.GetUserProfileResponse(response, accountStatus, p2);
        }

        [Register("getUserProfileResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V", "GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler")]
        public virtual unsafe void GetUserProfileResponse(AccountRecoveryResponse p0, string p1, bool p2)
        {
            // The status string becomes a local Java reference owned by this method.
            IntPtr nativeStatus = JNIEnv.NewString(p1);
            try
            {
                // Three slots in signature order: response, status string, flag.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(nativeStatus);
                args[2] = new JniArgumentValue(p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod("getUserProfileResponse.(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V", this, args);
            }
            finally
            {
                // Deleted in finally so that repeated callbacks do not pile up local references.
                JNIEnv.DeleteLocalRef(nativeStatus);
            }
        }

        /// <summary>
        /// The static binding every member of this class uses to reach its Java counterpart.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDUpdateSettingsFragment", typeof(HSIDUpdateSettingsFragment));
    }
}
