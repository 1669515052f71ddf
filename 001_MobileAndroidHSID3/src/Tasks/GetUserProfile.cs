/*
 * Exposes a Java task class and its response-listener interface to managed code through JNI. The
 * public constructor turns five strings and a listener into JNI arguments and has the Java side
 * build the peer object. Callbacks run both ways. Java objects that implement the listener are
 * wrapped by the invoker class, which calls into Java by method ID. Java calls into a managed
 * listener arrive through a static callback that looks up the managed object and forwards the
 * arguments. The implementor class turns each callback into an EventArgs object and passes it to
 * an attached handler.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
    /// <summary>
    /// DoNotGenerateAcw marks this as a wrapper over an existing Java class, so no Java-side
    /// callable wrapper is produced for it.
    /// </summary>
    [global::Android.Runtime.Register("com/synevan/healthsafeid/Tasks/GetUserProfile", DoNotGenerateAcw = true)]
    public class GetUserProfile : global::Java.Lang.Object
    {
        /// <summary>
        /// Handle of the Java class object that _members resolves from the registered class name.
        /// </summary>
        internal static new IntPtr class_ref
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType tell the runtime which Java class and managed type this
        /// binding stops at when deciding whether a call must go through virtual dispatch.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap an existing Java object; transfer says whether this wrapper
        /// takes over the given reference.
        /// </summary>
        protected GetUserProfile(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// The JNI signature here must match the Java constructor exactly, including the nested
        /// listener type written with '$'.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/synevan/healthsafeid/Tasks/GetUserProfile$GetUserProfileResponseListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe GetUserProfile (string p0, global::Com.Synevan.Healthsafeid.Tasks.GetUserProfile.IGetUserProfileResponseListener p1, string p2, string p3, string p4, string p5) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java peer already exists, for example when the object was
            // created from the Java side, so no second Java object is made.
            if (Handle != IntPtr.Zero)
                return;

            // Each string becomes a JNI local reference that must be released. The finally block
            // below frees all five even if construction throws.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
            IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
            IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
            IntPtr native_p4 = global::Android.Runtime.JNIEnv.NewString (p4);
            IntPtr native_p5 = global::Android.Runtime.JNIEnv.NewString (p5);
            try {
                // The six slots follow the Java parameter order, so p1 (the listener) sits at
                // index 1 between the strings.
                JniArgumentValue* __args = stackalloc JniArgumentValue [6];
                __args [0] = new JniArgumentValue (native_p0);
                // A null listener is passed to Java as a null reference rather than failing here.
                __args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                __args [2] = new JniArgumentValue (native_p2);
                __args [3] = new JniArgumentValue (native_p3);
                __args [4] = new JniArgumentValue (native_p4);
                __args [5] = new JniArgumentValue (native_p5);
                // Creation is split into a start and a finish step, so the managed object can be
                // bound to the new Java object before construction completes.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/synevan/healthsafeid/Tasks/GetUserProfile$GetUserProfileResponseListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
                // Takes ownership of the local reference from the start step. After this, Handle
                // is non-zero and the Java object is tied to this instance.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Passes the same signature and arguments as the start step, so the same
                // constructor is used.
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/synevan/healthsafeid/Tasks/GetUserProfile$GetUserProfileResponseListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                // Only the string references are deleted. The listener handle belongs to the
                // listener object and is not released here.
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p4);
                global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p5);
            }
        }

        /// <summary>
        /// Shared per-type cache of the Java class and its member IDs. All property getters above
        /// read through it.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/synevan/healthsafeid/Tasks/GetUserProfile", typeof (GetUserProfile));

        /// <summary>
        /// Wraps a Java object that implements the listener interface, so managed code can call it
        /// as an IGetUserProfileResponseListener.
        /// </summary>
        [global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetUserProfile$GetUserProfileResponseListener", DoNotGenerateAcw = true)]
        internal class IGetUserProfileResponseListenerInvoker : global::Java.Lang.Object, IGetUserProfileResponseListener {
            static readonly global::Java.Interop.JniPeerMembers _members =  new XAPeerMembers ("com/synevan/healthsafeid/Tasks/GetUserProfile$GetUserProfileResponseListener", typeof (IGetUserProfileResponseListenerInvoker));

            /// <summary>
            /// The Java interface type, used only by Validate to check that a handle really
            /// implements the listener.
            /// </summary>
            static IntPtr java_class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get {
                    return _members;
                }
            }

            /// <summary>
            /// Returns the runtime class of the wrapped object rather than the interface, because
            /// method IDs are looked up on that class.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get {
                    return class_ref;
                }
            }

            protected override global::System.Type ThresholdType {
                get {
                    return _members.ManagedPeerType;
                }
            }

            /// <summary>
            /// Global reference to the wrapped object's concrete class. It is created in the
            /// constructor and released in Dispose.
            /// </summary>
            IntPtr class_ref;

            /// <summary>
            /// Returns the managed object for a Java handle, reusing an existing wrapper when one
            /// is already registered for it.
            /// </summary>
            public static IGetUserProfileResponseListener GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IGetUserProfileResponseListener> (handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor, so a handle that does not implement the interface
            /// fails with InvalidCastException before any wrapper state exists.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
                            global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Tasks.GetUserProfile.GetUserProfileResponseListener"));
                return handle;
            }

            /// <summary>
            /// Deletes the cached class global reference once and zeroes it, so a repeated Dispose
            /// does not delete it twice.
            /// </summary>
            protected override void Dispose (bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    global::Android.Runtime.JNIEnv.DeleteGlobalRef (class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }

            /// <summary>
            /// Gets the object's class as a local reference, promotes it to a global one that
            /// outlives this call, then frees the local reference.
            /// </summary>
            public IGetUserProfileResponseListenerInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (local_ref);
                JNIEnv.DeleteLocalRef (local_ref);
            }

            /// <summary>
            /// Cached delegate for the Java-to-managed callback. It is built on first request and
            /// reused after that.
            /// </summary>
            static Delegate cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;
#pragma warning disable 0169
            /// <summary>
            /// Found by name through the Register attribute on the interface method. Wrapping with
            /// JNINativeWrapper routes managed exceptions through the runtime's handling instead of
            /// letting them cross into Java raw.
            /// </summary>
            static Delegate GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler ()
            {
                if (cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z == null)
                    cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_V) n_GetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z);
                return cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;
            }

            /// <summary>
            /// Entry point when Java calls getUserProfileResponse on a managed listener. It turns
            /// raw JNI handles back into managed values and calls the interface method.
            /// </summary>
            static void n_GetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
            {
                // DoNotTransfer: the handles belong to the Java caller, so no references are taken
                // over or released here.
                global::Com.Synevan.Healthsafeid.Tasks.GetUserProfile.IGetUserProfileResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.GetUserProfile.IGetUserProfileResponseListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
                global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
                // Copies the Java string into a managed string. A null handle is expected to yield
                // null.
                string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
                __this.GetUserProfileResponse (p0, p1, p2);
            }
#pragma warning restore 0169

            /// <summary>
            /// Method ID cached per instance, looked up lazily against class_ref on the first call.
            /// </summary>
            IntPtr id_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;
            public unsafe void GetUserProfileResponse (global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0, string p1, bool p2)
            {
                if (id_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z == IntPtr.Zero)
                    id_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z = JNIEnv.GetMethodID (class_ref, "getUserProfileResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V");
                // p1 becomes a Java string local reference. It is deleted after the call returns.
                IntPtr native_p1 = JNIEnv.NewString (p1);
                JValue* __args = stackalloc JValue [3];
                // A null response object is passed to Java as a null reference.
                __args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                __args [1] = new JValue (native_p1);
                __args [2] = new JValue (p2);
                JNIEnv.CallVoidMethod (Handle, id_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z, __args);
                JNIEnv.DeleteLocalRef (native_p1);
            }

        }

        /// <summary>
        /// Immutable carrier for one callback's three arguments, exposed as P0 to P2 in the same
        /// order as the listener method.
        /// </summary>
        public class GetUserProfileResponseEventArgs : global::System.EventArgs
        {

            public GetUserProfileResponseEventArgs (global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0, string p1, bool p2)
            {
                this.p0 = p0;
                this.p1 = p1;
                this.p2 = p2;
            }

            global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0;
            public global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse P0 {
                get { return p0; }
            }

            string p1;
            public string P1 {
                get { return p1; }
            }

            bool p2;
            public bool P2 {
                get { return p2; }
            }
        }

        /// <summary>
        /// Managed listener backed by a separate Java class. Java calls on that class reach
        /// GetUserProfileResponse here, which raises Handler with the stored sender.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/synevan/healthsafeid/Tasks/GetUserProfile_GetUserProfileResponseListenerImplementor")]
        internal sealed class IGetUserProfileResponseListenerImplementor : global::Java.Lang.Object, IGetUserProfileResponseListener {

            object sender;

            /// <summary>
            /// Public delegate field that callers combine or remove handlers on. If it is null,
            /// callbacks are dropped.
            /// </summary>
            public EventHandler<GetUserProfileResponseEventArgs> Handler;

            /// <summary>
            /// Creates the Java side with its no-argument constructor and takes ownership of the
            /// returned local reference before finishing construction.
            /// </summary>
            public IGetUserProfileResponseListenerImplementor (object sender) :
                base (
                    global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/synevan/healthsafeid/Tasks/GetUserProfile_GetUserProfileResponseListenerImplementor", "()V"),
                    JniHandleOwnership.TransferLocalRef)
            {
                global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
                this.sender = sender;
            }

            public void GetUserProfileResponse (global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0, string p1, bool p2)
            {
                // The handler is copied to a local first, so it cannot turn null between the check
                // and the call if another thread removes it.
                var __h = Handler;
                if (__h != null)
                    __h (sender, new GetUserProfileResponseEventArgs (p0, p1, p2));
            }

            /// <summary>
            /// True when no handler is attached.
            /// </summary>
            internal static bool __IsEmpty (IGetUserProfileResponseListenerImplementor value)
            {
                return value.Handler == null;
            }
        }

        /// <summary>
        /// The third Register argument names the invoker type. The runtime uses it to wrap Java
        /// objects that implement this interface.
        /// </summary>
        [global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetUserProfile$GetUserProfileResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.GetUserProfile/IGetUserProfileResponseListenerInvoker")]
        public interface IGetUserProfileResponseListener : global::Android.Runtime.IJavaObject, global::Java.Interop.IJavaPeerable {

            /// <summary>
            /// The last Register value names the handler getter and its assembly. The runtime
            /// resolves the native callback from it when a managed class implements this method.
            /// </summary>
            [global::Android.Runtime.Register ("getUserProfileResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V", "GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler:Com.Synevan.Healthsafeid.Tasks.GetUserProfile/IGetUserProfileResponseListenerInvoker, AndroidHSIDLibrary")]
            void GetUserProfileResponse (global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0, string p1, bool p2);

        }
    }
}
