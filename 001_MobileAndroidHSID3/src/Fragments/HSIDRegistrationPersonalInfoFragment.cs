/*
 * Maps a Java Android support fragment class onto a managed type, so C# can create the fragment
 * and exchange one listener callback with it across JNI. The static _members table finds the Java
 * class, constructor, methods and fields by name and JNI signature, and every call below goes
 * through it. Java calls come in at the static n_ method, which wraps the raw handles and forwards
 * them to the virtual managed method. C# calls go the other way through InvokeVirtualVoidMethod,
 * so a Java override still runs. The nested ErrorResponse type exposes a Java enum of five
 * constants in the same way.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Com.Synevan.Healthsafeid.Models;

#nullable restore

namespace Com.Synevan.Healthsafeid.Fragments
{
    [Register("com/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment", DoNotGenerateAcw = true)]
    public class HSIDRegistrationPersonalInfoFragment : Android.Support.V4.App.Fragment, global::Com.Synevan.Healthsafeid.Tasks.MDMChallenge.IMDMChallengeResponseListener
    {
        /// <summary>
        /// Keyed by the Java class name written with slashes. If this string and the Java class do
        /// not match, every lookup below fails at run time. It is static, so every instance shares
        /// it.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment", typeof(HSIDRegistrationPersonalInfoFragment));

        /// <summary>
        /// Holds the JNI-callable delegate for the listener callback. It stays null until the
        /// handler method below first builds it, and is reused after that.
        /// </summary>
        static Delegate cb_MDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_Z;

        /// <summary>
        /// Handle of the Java class itself, not of any instance. Other code in this assembly can
        /// read it.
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
        /// ThresholdClass and ThresholdType give the base Java object machinery this binding's Java
        /// class and managed type, which it compares with an instance's runtime type.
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
        /// The runtime uses this to wrap a Java instance that already exists, for example when
        /// n_MDMChallengeResponse calls GetObject on a handle. The ownership flag says whether the
        /// wrapper takes over that reference.
        /// </summary>
        protected HSIDRegistrationPersonalInfoFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        [Register(".ctor", "()V", "")]
        public unsafe HSIDRegistrationPersonalInfoFragment() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // When Java constructs a managed subclass, the handle is already set before this body
            // runs, so a second Java object must not be created.
            if (Handle != IntPtr.Zero)
                return;

            // GetType() is passed instead of this class so that a managed subclass is created as
            // its own Java class. The handle must be stored before FinishCreateInstance runs the
            // Java no-argument constructor, because that call is passed this.
            JniObjectReference __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // TransferLocalRef gives the local reference to the wrapper, which holds onto the
            // object beyond the current JNI frame.
            SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// The third argument of the Register attribute on MDMChallengeResponse names this method,
        /// and the runtime calls it by that name when it binds the Java method. _JniMarshal_PPLLZ_V
        /// gives the native shape in JNI letters: two pointers for the environment and the Java
        /// this, two object references for the response and the string, one boolean, and a void
        /// return.
        /// </summary>
        static Delegate GetMDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_ZHandler()
        {
            if (cb_MDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_Z == null)
                cb_MDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPLLZ_V(n_MDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_Z));
            return cb_MDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_Z;
        }

        /// <summary>
        /// Entry point for calls from Java. Each argument handle is borrowed from the caller's JNI
        /// frame, which is why DoNotTransfer is used: the wrappers must not free it. The string is
        /// turned into a managed string before the virtual call, so a managed override in a
        /// subclass receives the Java call.
        /// </summary>
        static void n_MDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_Z(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
        {
            var __this = global::Java.Lang.Object.GetObject<HSIDRegistrationPersonalInfoFragment>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.HSIDAuthApiResponse>(native_p0, JniHandleOwnership.DoNotTransfer);
            var p1 = JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer);
            __this.MDMChallengeResponse(p0, p1, p2);
        }

        [Register("MDMChallengeResponse", "(Lcom/synevan/healthsafeid/Models/HSIDAuthApiResponse;Ljava/lang/String;Z)V", "GetMDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_ZHandler")]
        public virtual unsafe void MDMChallengeResponse(global::Com.Synevan.Healthsafeid.Models.HSIDAuthApiResponse? p0, string? p1, bool p2)
        {
            // Holds the method name and the JNI signature together. If it does not match the Java
            // method, the lookup fails on the first call.
            const string __id = "MDMChallengeResponse.(Lcom/synevan/healthsafeid/Models/HSIDAuthApiResponse;Ljava/lang/String;Z)V";
            // This local reference is created here, so the finally block must delete it whether or
            // not the Java method throws. Otherwise repeated calls on a long-lived thread would
            // fill the JNI local reference table.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                // Arguments go in the Java parameter order. A null response becomes IntPtr.Zero,
                // which Java receives as null.
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2);
                // The call uses virtual dispatch, so an override in a Java subclass runs instead
                // of the base method.
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        /// <summary>
        /// Wraps a Java enum nested in the fragment class. The $ in its name is how Java names
        /// nested classes. The only constructor is internal and wraps an existing handle, so
        /// instances come from the Java side, through the constant properties, ValueOf or Values.
        /// </summary>
        [Register("com/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse", DoNotGenerateAcw = true)]
        public sealed class ErrorResponse : global::Java.Lang.Enum
        {
            static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse", typeof(ErrorResponse));

            [Register("ELIGIBILITY_PROV_MULTIPLE_RECORD_ERROR")]
            public static ErrorResponse? EligibilityProvMultipleRecordError
            {
                // Each read fetches the Java static field again and wraps it. The key is the
                // constant's name, a dot, and the JNI type descriptor of the enum.
                get { return GetField("ELIGIBILITY_PROV_MULTIPLE_RECORD_ERROR.Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;"); }
            }

            [Register("GE_HUB_ELIGIBILITY_ERROR")]
            public static ErrorResponse? GeHubEligibilityError
            {
                get { return GetField("GE_HUB_ELIGIBILITY_ERROR.Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;"); }
            }

            [Register("HEADLESS_ID_EXISTS_FOR_USER")]
            public static ErrorResponse? HeadlessIdExistsForUser
            {
                get { return GetField("HEADLESS_ID_EXISTS_FOR_USER.Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;"); }
            }

            [Register("HEALTHSAFE_ALREADY_EXISTS_FOR_USER")]
            public static ErrorResponse? HealthsafeAlreadyExistsForUser
            {
                get { return GetField("HEALTHSAFE_ALREADY_EXISTS_FOR_USER.Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;"); }
            }

            [Register("MULTIPLE_UUID_FOUND_ERROR")]
            public static ErrorResponse? MultipleUuidFoundError
            {
                get { return GetField("MULTIPLE_UUID_FOUND_ERROR.Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;"); }
            }

            /// <summary>
            /// GetObjectValue returns a new local reference. TransferLocalRef passes it to
            /// GetObject, which takes charge of releasing it.
            /// </summary>
            static ErrorResponse? GetField(string id)
            {
                var __v = _members.StaticFields.GetObjectValue(id);
                return global::Java.Lang.Object.GetObject<ErrorResponse>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }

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

            internal ErrorResponse(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Calls the Java valueOf. As with any Java enum, it needs the exact constant name,
            /// such as MULTIPLE_UUID_FOUND_ERROR; any other name makes the Java call throw
            /// IllegalArgumentException.
            /// </summary>
            [Register("valueOf", "(Ljava/lang/String;)Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;", "")]
            public static unsafe ErrorResponse? ValueOf(string? p0)
            {
                const string __id = "valueOf.(Ljava/lang/String;)Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;";
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.StaticMethods.InvokeObjectMethod(__id, __args);
                    return global::Java.Lang.Object.GetObject<ErrorResponse>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    // The local reference for the name string is freed even when valueOf throws.
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Each call converts the Java array into a new managed array through JNIEnv.GetArray,
            /// wrapping every element as ErrorResponse.
            /// </summary>
            [Register("values", "()[Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;", "")]
            public static unsafe ErrorResponse[]? Values()
            {
                const string __id = "values.()[Lcom/synevan/healthsafeid/Fragments/HSIDRegistrationPersonalInfoFragment$ErrorResponse;";
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                return (ErrorResponse[]?)JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(ErrorResponse));
            }
        }
    }
}
