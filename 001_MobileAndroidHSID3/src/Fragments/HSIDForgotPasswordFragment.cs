/*
 * Exposes an existing Java forgot-password fragment to managed code and lets Java call back into
 * it for five task results (RSA lock, captcha image, security questions, user profile, captcha
 * verification with a username) plus a no-argument getQuestions. For each Java method, a connector
 * builds a delegate once and caches it, and Java reaches a static n_ entry through that delegate.
 * The entry recovers the managed fragment and its arguments, then calls the public virtual method,
 * which marshals them and invokes the Java method through the shared _members table. An instance
 * must hold a Java handle, set by either constructor, before any of these calls.
 */
using System;
using Android.Accounts;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Com.Synevan.Healthsafeid.Models;
using static Com.Synevan.Healthsafeid.Tasks.CheckForRsaLock;
using static Com.Synevan.Healthsafeid.Tasks.GetCaptchaImage;
using static Com.Synevan.Healthsafeid.Tasks.GetSecurityQuestions;
using static Com.Synevan.Healthsafeid.Tasks.GetUserProfile;
using static Com.Synevan.Healthsafeid.Tasks.VerifyCaptchaWithUsername;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace Com.Synevan.Healthsafeid.Fragments
{
    /// <summary>
    /// DoNotGenerateAcw = true tells the Android build not to emit a Java callable wrapper for this
    /// type, so a Java class with exactly this name must already exist; it must also match the name
    /// given to _members below.
    /// </summary>
    [Register("com/synevan/healthsafeid/Fragments/HSIDForgotPasswordFragment", DoNotGenerateAcw = true)]
    public class HSIDForgotPasswordFragment : Fragment, ICheckForRsaLockResponseListener, IGetCaptchaImageResponseListener, IGetSecurityQuestionsResponseListener, IGetUserProfileResponseListener, IVerifyCaptchaWithUsernameResponseListener
    {
        /// <summary>
        /// Single per-class table keyed by the Java class name; every constructor call, method
        /// invocation and class handle in this file goes through it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDForgotPasswordFragment", typeof(HSIDForgotPasswordFragment));

        /// <summary>
        /// Delegates handed to JNI, one for each Java callback, created on first request by the
        /// matching connector and then reused; static fields keep them reachable for as long as
        /// Java may call them.
        /// </summary>
        static Delegate cb_checkForRsaLockResponse;
        static Delegate cb_getCaptchaImageResponse;
        static Delegate cb_getQuestions;
        static Delegate cb_getSecurityQuestionsResponse;
        static Delegate cb_getUserProfileResponse;
        static Delegate cb_verifyCaptchaWithUsernameResponse;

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

        protected override System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists; transfer says whether
        /// this wrapper takes over the given reference, and no new Java instance is created.
        /// </summary>
        protected HSIDForgotPasswordFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Managed creation path: the base is given a null handle so that this body can build and
        /// attach the matching Java object.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe HSIDForgotPasswordFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle is already present when the runtime attached this object to an existing
            // Java instance, so construction stops here and no second Java object is made.
            if (Handle != IntPtr.Zero)
                return;

            // Starts a Java instance through the no-argument "()V" constructor signature; passing
            // GetType() rather than this class lets a managed subclass be created as its own Java
            // type.
            JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // Attaches the new reference to this object before the Java constructor runs, and
            // TransferLocalRef hands ownership of that local reference to the wrapper.
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java constructor on the object created above; it must follow SetHandle
            // because it works through this instance's handle.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Connector named in the Register attribute of CheckForRsaLockResponse; the runtime calls
        /// it to get the native entry point, and the delegate is built only on the first call.
        /// </summary>
        static Delegate GetCheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_Handler()
        {
            if (cb_checkForRsaLockResponse == null)
                cb_checkForRsaLockResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_CheckForRsaLockResponse));
            return cb_checkForRsaLockResponse;
        }

        /// <summary>
        /// Entry point Java calls: jnienv and native__this identify the JNI environment and the
        /// Java fragment, and native_p0 is the RsaLockResponse; DoNotTransfer leaves the caller
        /// owning these references, so nothing is released here.
        /// </summary>
        static void n_CheckForRsaLockResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.RsaLockResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.CheckForRsaLockResponse(response);
        }

        /// <summary>
        /// The name and signature bind this method to Java's checkForRsaLockResponse, which takes
        /// one RsaLockResponse and returns void; the third argument names the connector above.
        /// </summary>
        [Register("checkForRsaLockResponse", "(Lcom/synevan/healthsafeid/Models/RsaLockResponse;)V", "GetCheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_Handler")]
        public virtual unsafe void CheckForRsaLockResponse(Com.Synevan.Healthsafeid.Models.RsaLockResponse p0)
        {
            // One JNI argument slot per Java parameter, allocated on the stack for this call only.
            JniArgumentValue* args = stackalloc JniArgumentValue[1];
            // A null response is sent to Java as a null reference (IntPtr.Zero) instead of being
            // dereferenced.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod("checkForRsaLockResponse.(Lcom/synevan/healthsafeid/Models/RsaLockResponse;)V", this, args);
        }

        /// <summary>
        /// Connector for the captcha callback; its marshaller takes two object references and a
        /// boolean, matching the Bitmap, String, boolean Java signature.
        /// </summary>
        static Delegate GetGetCaptchaImageResponse_Landroid_graphics_Bitmap_Ljava_lang_String_ZHandler()
        {
            if (cb_getCaptchaImageResponse == null)
                cb_getCaptchaImageResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLZ_V(n_GetCaptchaImageResponse));
            return cb_getCaptchaImageResponse;
        }

        static void n_GetCaptchaImageResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var image = Java.Lang.Object.GetObject<Bitmap>(native_p0, JniHandleOwnership.DoNotTransfer);
            // The captcha text arrives as a JNI string reference and is read into a managed string
            // before the call, while the Bitmap stays a wrapper over the caller's reference.
            string text = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            fragment.GetCaptchaImageResponse(image, text, p2);
        }

        [Register("getCaptchaImageResponse", "(Landroid/graphics/Bitmap;Ljava/lang/String;Z)V", "GetGetCaptchaImageResponse_Landroid_graphics_Bitmap_Ljava_lang_String_ZHandler")]
        public virtual unsafe void GetCaptchaImageResponse(Bitmap p0, string p1, bool p2)
        {
            // A fresh Java string is created on each call so that the managed text can be passed
            // as a JNI reference.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                // Three slots in Java parameter order: the image (or null), the string reference
                // and the boolean flag unchanged.
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(native_p1);
                args[2] = new JniArgumentValue(p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod("getCaptchaImageResponse.(Landroid/graphics/Bitmap;Ljava/lang/String;Z)V", this, args);
            }
            finally
            {
                // Releases the string's local reference in finally, even when the Java call
                // throws, so repeated calls do not accumulate local references.
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Connector for getQuestions; its marshaller takes only the environment and the fragment,
        /// because the Java method has no parameters.
        /// </summary>
        static Delegate GetGetQuestionsHandler()
        {
            if (cb_getQuestions == null)
                cb_getQuestions = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_GetQuestions));
            return cb_getQuestions;
        }

        static void n_GetQuestions(IntPtr jnienv, IntPtr native__this)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            fragment.GetQuestions();
        }

        [Register("getQuestions", "()V", "GetGetQuestionsHandler")]
        public virtual unsafe void GetQuestions()
        {
            // No argument array is passed, since the "()V" signature takes no parameters.
            _members.InstanceMethods.InvokeVirtualVoidMethod("getQuestions.()V", this, null);
        }

        /// <summary>
        /// Connector for the security-questions callback, which pairs a list reference with a
        /// boolean.
        /// </summary>
        static Delegate GetGetSecurityQuestionsResponse_Ljava_util_ArrayList_ZHandler()
        {
            if (cb_getSecurityQuestionsResponse == null)
                cb_getSecurityQuestionsResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_GetSecurityQuestionsResponse));
            return cb_getSecurityQuestionsResponse;
        }

        static void n_GetSecurityQuestionsResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Wraps the incoming Java ArrayList as an IList of SecurityQuestionAndAnswer without
            // taking ownership of the reference.
            var questions = JavaList<SecurityQuestionAndAnswer>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.GetSecurityQuestionsResponse(questions, p1);
        }

        [Register("getSecurityQuestionsResponse", "(Ljava/util/ArrayList;Z)V", "GetGetSecurityQuestionsResponse_Ljava_util_ArrayList_ZHandler")]
        public virtual unsafe void GetSecurityQuestionsResponse(System.Collections.Generic.IList<SecurityQuestionAndAnswer> p0, bool p1)
        {
            // Converts the managed list into a local Java list reference for the ArrayList
            // parameter; it is deleted again in finally.
            IntPtr native_p0 = JavaList<SecurityQuestionAndAnswer>.ToLocalJniHandle(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[2];
                args[0] = new JniArgumentValue(native_p0);
                args[1] = new JniArgumentValue(p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod("getSecurityQuestionsResponse.(Ljava/util/ArrayList;Z)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Connector for the user-profile callback: an AccountRecoveryResponse, a string and a
        /// boolean.
        /// </summary>
        static Delegate GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler()
        {
            if (cb_getUserProfileResponse == null)
                cb_getUserProfileResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLZ_V(n_GetUserProfileResponse));
            return cb_getUserProfileResponse;
        }

        static void n_GetUserProfileResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<AccountRecoveryResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            string text = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            fragment.GetUserProfileResponse(response, text, p2);
        }

        [Register("getUserProfileResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V", "GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler")]
        public virtual unsafe void GetUserProfileResponse(AccountRecoveryResponse p0, string p1, bool p2)
        {
            // The string is handled the same way as in GetCaptchaImageResponse: a local Java
            // string is created here and deleted in finally.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                args[1] = new JniArgumentValue(native_p1);
                args[2] = new JniArgumentValue(p2);
                _members.InstanceMethods.InvokeVirtualVoidMethod("getUserProfileResponse.(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Connector for captcha verification with a username; it takes an AccountRecoveryResponse
        /// and a boolean and keeps its own cached delegate.
        /// </summary>
        static Delegate GetVerifyCaptchaWithUsernameResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_ZHandler()
        {
            if (cb_verifyCaptchaWithUsernameResponse == null)
                cb_verifyCaptchaWithUsernameResponse = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLZ_V(n_VerifyCaptchaWithUsernameResponse));
            return cb_verifyCaptchaWithUsernameResponse;
        }

        static void n_VerifyCaptchaWithUsernameResponse(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
        {
            var fragment = Java.Lang.Object.GetObject<HSIDForgotPasswordFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var response = Java.Lang.Object.GetObject<AccountRecoveryResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            fragment.VerifyCaptchaWithUsernameResponse(response, p1);
        }

        [Register("verifyCaptchaWithUsernameResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Z)V", "GetVerifyCaptchaWithUsernameResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_ZHandler")]
        public virtual unsafe void VerifyCaptchaWithUsernameResponse(AccountRecoveryResponse p0, bool p1)
        {
            JniArgumentValue* args = stackalloc JniArgumentValue[2];
            // A null response becomes a Java null, and the boolean is passed through as it is.
            args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
            args[1] = new JniArgumentValue(p1);
            _members.InstanceMethods.InvokeVirtualVoidMethod("verifyCaptchaWithUsernameResponse.(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Z)V", this, args);
        }
    }
}
