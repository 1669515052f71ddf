/*
 * Wraps a Java com/synevan/healthsafeid/Models/ResetPasswordRequest whose one property,
 * NewPassword, is a string copied across JNI on every access. No value is held on the C# side: the
 * getter reads from the Java object and the setter writes to it, both through the static _members.
 * The n_ callbacks carry Java's getNewPassword/setNewPassword calls into the C# property.
 */
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Java.Interop;
using System;

namespace Com.Synevan.Healthsafeid.Models
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='ResetPasswordRequest']"
    [global::Android.Runtime.RegisterAttribute("com/synevan/healthsafeid/Models/ResetPasswordRequest", DoNotGenerateAcw = true)]
    public partial class ResetPasswordRequest : global::Java.Lang.Object
    {

        /// <summary>
        /// Creates and binds a new Java object only if no handle is attached yet; the early return
        /// skips that.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe ResetPasswordRequest() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // SetHandle must come before FinishCreateInstance so the Java constructor runs against
            // the object this peer already owns.
            global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Lazily built delegate for Java's getNewPassword; it is null until first requested.
        /// </summary>
        static Delegate cb_getNewPassword;
#pragma warning disable 0169
        static Delegate GetGetNewPasswordHandler()
        {
            if (cb_getNewPassword == null)
                cb_getNewPassword = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetNewPassword);
            return cb_getNewPassword;
        }

        /// <summary>
        /// Returns a new Java string built from the C# property, so Java gets its own copy rather
        /// than a shared reference.
        /// </summary>
        static IntPtr n_GetNewPassword(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.ResetPasswordRequest>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString(__this.NewPassword);
        }
#pragma warning restore 0169
        static Delegate cb_setNewPassword_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetNewPassword_Ljava_lang_String_Handler()
        {
            if (cb_setNewPassword_Ljava_lang_String_ == null)
                cb_setNewPassword_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetNewPassword_Ljava_lang_String_);
            return cb_setNewPassword_Ljava_lang_String_;
        }

        static void n_SetNewPassword_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.ResetPasswordRequest>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // DoNotTransfer leaves the incoming string reference with Java; only its characters
            // are copied into p0.
            var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.NewPassword = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='ResetPasswordRequest']/method[@name='getNewPassword' and count(parameter)=0]"
        [Register("getNewPassword", "()Ljava/lang/String;", "GetGetNewPasswordHandler")]
        public unsafe virtual string NewPassword
        {
            get
            {
                const string __id = "getNewPassword.()Ljava/lang/String;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // The returned Java string's local reference is freed after conversion because
                    // ownership is transferred to GetString.
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            [Register("setNewPassword", "(Ljava/lang/String;)V", "GetSetNewPassword_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setNewPassword.(Ljava/lang/String;)V";
                // The value is converted to a Java string up front, outside the try, so the
                // finally block always has a reference to delete.
                var native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Frees the temporary Java string; without this each set would leak one local
                    // reference.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Binds all method lookups for this class to the JNI name
        /// com/synevan/healthsafeid/Models/ResetPasswordRequest.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Models/ResetPasswordRequest", typeof(ResetPasswordRequest));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected ResetPasswordRequest(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
