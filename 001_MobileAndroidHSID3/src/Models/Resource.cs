/*
 * Wraps a Java com/synevan/healthsafeid/Models/Resource whose two properties,
 * UserIdentificationData and UserPayload, are themselves Java-backed objects. Each getter asks the
 * Java object for the current reference and wraps it as the matching C# type. Each setter passes
 * the peer's handle, or Java null, back to Java. The two pairs of n_ callbacks and their cached
 * delegates let Java calls reach the C# properties. All lookups go through the single static
 * _members for this class.
 */
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Java.Interop;
using System;

namespace Com.Synevan.Healthsafeid.Models
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='Resource']"
    [global::Android.Runtime.RegisterAttribute("com/synevan/healthsafeid/Models/Resource", DoNotGenerateAcw = true)]
    public partial class Resource : global::Java.Lang.Object
    {

        /// <summary>
        /// Zero handle means no Java object yet: one is created with the ()V constructor; otherwise
        /// construction ends here.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe Resource() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // GetType() rather than typeof(Resource) lets a C# subclass get a Java object of its
            // own registered class.
            global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Stays null until the handler method first runs, then is reused for every later
        /// registration request.
        /// </summary>
        static Delegate cb_getUserIdentificationData;
#pragma warning disable 0169
        static Delegate GetGetUserIdentificationDataHandler()
        {
            if (cb_getUserIdentificationData == null)
                cb_getUserIdentificationData = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetUserIdentificationData);
            return cb_getUserIdentificationData;
        }

        /// <summary>
        /// Converts the C# UserIdentificationData to a new local reference for Java; the managed
        /// peer found for native__this is only borrowed.
        /// </summary>
        static IntPtr n_GetUserIdentificationData(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.Resource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.UserIdentificationData);
        }
#pragma warning restore 0169
        /// <summary>
        /// Cached delegate for Java's setUserIdentificationData, created on first use by the
        /// handler below.
        /// </summary>
        static Delegate cb_setUserIdentificationData_Lcom_synevan_healthsafeid_Models_UserIdentificationData_;
#pragma warning disable 0169
        static Delegate GetSetUserIdentificationData_Lcom_synevan_healthsafeid_Models_UserIdentificationData_Handler()
        {
            if (cb_setUserIdentificationData_Lcom_synevan_healthsafeid_Models_UserIdentificationData_ == null)
                cb_setUserIdentificationData_Lcom_synevan_healthsafeid_Models_UserIdentificationData_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetUserIdentificationData_Lcom_synevan_healthsafeid_Models_UserIdentificationData_);
            return cb_setUserIdentificationData_Lcom_synevan_healthsafeid_Models_UserIdentificationData_;
        }

        /// <summary>
        /// Wraps the Java argument as a UserIdentificationData peer without taking ownership, then
        /// assigns it through the C# property so any override runs.
        /// </summary>
        static void n_SetUserIdentificationData_Lcom_synevan_healthsafeid_Models_UserIdentificationData_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.Resource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.UserIdentificationData>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.UserIdentificationData = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='Resource']/method[@name='getUserIdentificationData' and count(parameter)=0]"
        [Register("getUserIdentificationData", "()Lcom/synevan/healthsafeid/Models/UserIdentificationData;", "GetGetUserIdentificationDataHandler")]
        public unsafe virtual global::Com.Synevan.Healthsafeid.Models.UserIdentificationData UserIdentificationData
        {
            get
            {
                const string __id = "getUserIdentificationData.()Lcom/synevan/healthsafeid/Models/UserIdentificationData;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // GetObject takes over the returned local reference; a Java null result gives
                    // a C# null.
                    return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.UserIdentificationData>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            [Register("setUserIdentificationData", "(Lcom/synevan/healthsafeid/Models/UserIdentificationData;)V", "GetSetUserIdentificationData_Lcom_synevan_healthsafeid_Models_UserIdentificationData_Handler")]
            set
            {
                const string __id = "setUserIdentificationData.(Lcom/synevan/healthsafeid/Models/UserIdentificationData;)V";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // A null value is sent as IntPtr.Zero; otherwise the cast to Java.Lang.Object
                    // exposes the existing Handle, so no temporary reference needs freeing.
                    __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                    // InvokeVirtualVoidMethod uses virtual dispatch, so a Java override of
                    // setUserIdentificationData runs if one exists.
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Delegate cache for Java's getUserPayload, filled on first request.
        /// </summary>
        static Delegate cb_getUserPayload;
#pragma warning disable 0169
        static Delegate GetGetUserPayloadHandler()
        {
            if (cb_getUserPayload == null)
                cb_getUserPayload = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetUserPayload);
            return cb_getUserPayload;
        }

        /// <summary>
        /// Same route as n_GetUserIdentificationData: borrow the peer, read the property, give Java
        /// a fresh local reference.
        /// </summary>
        static IntPtr n_GetUserPayload(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.Resource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.UserPayload);
        }
#pragma warning restore 0169
        static Delegate cb_setUserPayload_Lcom_synevan_healthsafeid_Models_UserPayload_;
#pragma warning disable 0169
        static Delegate GetSetUserPayload_Lcom_synevan_healthsafeid_Models_UserPayload_Handler()
        {
            if (cb_setUserPayload_Lcom_synevan_healthsafeid_Models_UserPayload_ == null)
                cb_setUserPayload_Lcom_synevan_healthsafeid_Models_UserPayload_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetUserPayload_Lcom_synevan_healthsafeid_Models_UserPayload_);
            return cb_setUserPayload_Lcom_synevan_healthsafeid_Models_UserPayload_;
        }

        /// <summary>
        /// The target and the payload are both borrowed references, wrapped without transfer before
        /// assignment.
        /// </summary>
        static void n_SetUserPayload_Lcom_synevan_healthsafeid_Models_UserPayload_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.Resource>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.UserPayload>(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.UserPayload = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='Resource']/method[@name='getUserPayload' and count(parameter)=0]"
        [Register("getUserPayload", "()Lcom/synevan/healthsafeid/Models/UserPayload;", "GetGetUserPayloadHandler")]
        public unsafe virtual global::Com.Synevan.Healthsafeid.Models.UserPayload UserPayload
        {
            get
            {
                const string __id = "getUserPayload.()Lcom/synevan/healthsafeid/Models/UserPayload;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // The Java result is wrapped as a UserPayload peer, and the local reference is
                    // handed over for release.
                    return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.UserPayload>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            [Register("setUserPayload", "(Lcom/synevan/healthsafeid/Models/UserPayload;)V", "GetSetUserPayload_Lcom_synevan_healthsafeid_Models_UserPayload_Handler")]
            set
            {
                const string __id = "setUserPayload.(Lcom/synevan/healthsafeid/Models/UserPayload;)V";
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    // Same null handling as the other setter: null becomes IntPtr.Zero, and a
                    // non-null value's own handle is passed without creating a copy.
                    __args[0] = new JniArgumentValue(value == null ? IntPtr.Zero : ((global::Java.Lang.Object)value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// Shared by both properties; every __id string above is resolved against this class's JNI
        /// name.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Models/Resource", typeof(Resource));

        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Reports this binding's Java class handle, the same value as class_ref.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used when a Java Resource reaches C# and has no managed peer yet; transfer says whether
        /// the peer owns the reference.
        /// </summary>
        protected Resource(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
