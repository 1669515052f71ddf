/*
 * Wraps a Java object of class com/synevan/healthsafeid/Models/RegisterNewUserResponse so C# code
 * can read and write its Entity and Status. Calls go both ways. The property getters and setters
 * call the Java getEntity/setEntity/getStatus/setStatus methods through the shared static
 * _members. The static n_ callbacks let Java reach the C# properties, and their Get...Handler
 * methods build the delegates. An instance either creates a new Java object through the
 * no-argument constructor or wraps an existing Java reference through the protected constructor.
 */
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Java.Interop;
using System;

namespace Com.Synevan.Healthsafeid.Models
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='RegisterNewUserResponse']"
    [global::Android.Runtime.RegisterAttribute("com/synevan/healthsafeid/Models/RegisterNewUserResponse", DoNotGenerateAcw = true)]
    public partial class RegisterNewUserResponse : global::Java.Lang.Object
    {

        /// <summary>
        /// The base call passes IntPtr.Zero, so Handle is normally still zero here; the early
        /// return keeps an already-attached Java peer from being replaced by a second Java object.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe RegisterNewUserResponse() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // The order is required. StartCreateInstance allocates a Java object for GetType(), so
            // a subclass gets its own Java class. SetHandle takes over that local reference.
            // FinishCreateInstance then runs the Java ()V constructor on the object now bound to
            // this peer.
            global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Cached callback delegate, null until GetGetEntityHandler first runs; there is no lock,
        /// so the check-then-assign may build it more than once under concurrent first calls.
        /// </summary>
        static Delegate cb_getEntity;
#pragma warning disable 0169
        /// <summary>
        /// The Register attribute on Entity names this method, which is how the runtime finds the
        /// delegate that routes Java's getEntity into n_GetEntity.
        /// </summary>
        static Delegate GetGetEntityHandler()
        {
            if (cb_getEntity == null)
                cb_getEntity = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetEntity);
            return cb_getEntity;
        }

        /// <summary>
        /// Looks up the managed peer for the Java handle without taking ownership of it, reads
        /// Entity (which may be overridden in C#), and hands Java a new local reference to the
        /// result.
        /// </summary>
        static IntPtr n_GetEntity(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.RegisterNewUserResponse>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.Entity);
        }
#pragma warning restore 0169
        static Delegate cb_setEntity_Lcom_synevan_healthsafeid_Models_Entity_;
#pragma warning disable 0169
        static Delegate GetSetEntity_Lcom_synevan_healthsafeid_Models_Entity_Handler()
        {
            if (cb_setEntity_Lcom_synevan_healthsafeid_Models_Entity_ == null)
                cb_setEntity_Lcom_synevan_healthsafeid_Models_Entity_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetEntity_Lcom_synevan_healthsafeid_Models_Entity_);
            return cb_setEntity_Lcom_synevan_healthsafeid_Models_Entity_;
        }

        /// <summary>
        /// Both the target and the argument arrive as borrowed Java references, so both are wrapped
        /// with DoNotTransfer before the managed setter runs.
        /// </summary>
        static void n_SetEntity_Lcom_synevan_healthsafeid_Models_Entity_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.RegisterNewUserResponse>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.Entity>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Entity = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='RegisterNewUserResponse']/method[@name='getEntity' and count(parameter)=0]"
        [Register("getEntity", "()Lcom/synevan/healthsafeid/Models/Entity;", "GetGetEntityHandler")]
        public unsafe virtual global::Com.Synevan.Healthsafeid.Models.Entity Entity
        {
            get
            {
                const string __id = "getEntity.()Lcom/synevan/healthsafeid/Models/Entity;";
                try
                {
                    // Virtual invocation means a Java override of getEntity is honoured; the
                    // returned local reference is given to GetObject (TransferLocalRef), which
                    // takes over releasing it.
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.Entity>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            // A null value is sent as IntPtr.Zero, i.e. Java null. The peer's existing handle is
            // passed directly and no new reference is created, so there is nothing to delete
            // afterwards, unlike the Status setter.
            [Register("setEntity", "(Lcom/synevan/healthsafeid/Models/Entity;)V", "GetSetEntity_Lcom_synevan_healthsafeid_Models_Entity_Handler")]
            set
            {
                const string __id = "setEntity.(Lcom/synevan/healthsafeid/Models/Entity;)V";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                }
            }
        }

        static Delegate cb_getStatus;
#pragma warning disable 0169
        static Delegate GetGetStatusHandler()
        {
            if (cb_getStatus == null)
                cb_getStatus = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetStatus);
            return cb_getStatus;
        }

        static IntPtr n_GetStatus(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.RegisterNewUserResponse>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // NewString makes a fresh Java string local reference from the managed value, and that
            // reference goes back to Java as the return value.
            return JNIEnv.NewString(__this.Status);
        }
#pragma warning restore 0169
        static Delegate cb_setStatus_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetStatus_Ljava_lang_String_Handler()
        {
            if (cb_setStatus_Ljava_lang_String_ == null)
                cb_setStatus_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetStatus_Ljava_lang_String_);
            return cb_setStatus_Ljava_lang_String_;
        }

        static void n_SetStatus_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.RegisterNewUserResponse>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Status = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='RegisterNewUserResponse']/method[@name='getStatus' and count(parameter)=0]"
        [Register("getStatus", "()Ljava/lang/String;", "GetGetStatusHandler")]
        public unsafe virtual string Status
        {
            get
            {
                const string __id = "getStatus.()Ljava/lang/String;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // TransferLocalRef lets GetString release the Java string reference after
                    // copying it into a .NET string.
                    return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            [Register("setStatus", "(Ljava/lang/String;)V", "GetSetStatus_Ljava_lang_String_Handler")]
            set
            {
                const string __id = "setStatus.(Ljava/lang/String;)V";
                // NewString creates a local reference owned by this setter; the finally block
                // deletes it even if the Java call throws, so repeated sets don't pile up local
                // references.
                var native_value = JNIEnv.NewString(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Resolves and caches the Java class and method IDs by the JNI class name; every instance
        /// and every __id lookup in this class goes through this one object.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Models/RegisterNewUserResponse", typeof(RegisterNewUserResponse));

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

        /// <summary>
        /// Wraps an existing Java reference; transfer decides whether this peer takes over that
        /// reference or leaves it with the caller.
        /// </summary>
        protected RegisterNewUserResponse(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
