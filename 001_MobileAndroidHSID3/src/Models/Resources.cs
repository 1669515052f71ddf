/*
 * Wraps a Java com/synevan/healthsafeid/Models/Resources whose single property is a
 * java.util.ArrayList of Resource objects, shown in C# as IList<Resource>. The getter wraps the
 * returned Java list with JavaList<Resource>. The setter converts the managed list into a Java
 * list handle before calling setResource. The n_ callbacks do the same conversions in the other
 * direction when Java calls getResource or setResource.
 */
using Android.Runtime;
using Com.Synevan.Healthsafeid.Models;
using Java.Interop;
using System;
using System.Collections.Generic;

namespace Com.Synevan.Healthsafeid.Models
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='Resources']"
    [global::Android.Runtime.RegisterAttribute("com/synevan/healthsafeid/Models/Resources", DoNotGenerateAcw = true)]
    public partial class Resources : global::Java.Lang.Object
    {

        /// <summary>
        /// Creates a Java Resources object unless a handle is already attached.
        /// </summary>
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe Resources() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(reference.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Cached delegate for Java's getResource; null until first requested.
        /// </summary>
        static Delegate cb_getResource;
#pragma warning disable 0169
        static Delegate GetGetResourceHandler()
        {
            if (cb_getResource == null)
                cb_getResource = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_L)n_GetResource);
            return cb_getResource;
        }

        static IntPtr n_GetResource(IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.Resources>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaList<Resource>.ToLocalJniHandle turns the C# list into a Java list local
            // reference that Java receives as the return value.
            return global::Android.Runtime.JavaList<Com.Synevan.Healthsafeid.Models.Resource>.ToLocalJniHandle(__this.Resource);
        }
#pragma warning restore 0169
        static Delegate cb_setResource_Ljava_util_ArrayList_;
#pragma warning disable 0169
        static Delegate GetSetResource_Ljava_util_ArrayList_Handler()
        {
            if (cb_setResource_Ljava_util_ArrayList_ == null)
                cb_setResource_Ljava_util_ArrayList_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V)n_SetResource_Ljava_util_ArrayList_);
            return cb_setResource_Ljava_util_ArrayList_;
        }

        static void n_SetResource_Ljava_util_ArrayList_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.Resources>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The incoming ArrayList reference is borrowed (DoNotTransfer) and wrapped as a
            // JavaList<Resource> before assignment.
            var p0 = global::Android.Runtime.JavaList<Com.Synevan.Healthsafeid.Models.Resource>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Resource = p0;
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='Resources']/method[@name='getResource' and count(parameter)=0]"
        [Register("getResource", "()Ljava/util/ArrayList;", "GetGetResourceHandler")]
        [global::Java.Interop.JavaTypeParameters(new global::System.Type[] {typeof(global::Com.Synevan.Healthsafeid.Models.Resource)})]
        public unsafe virtual global::System.Collections.Generic.IList<global::Com.Synevan.Healthsafeid.Models.Resource> Resource
        {
            get
            {
                const string __id = "getResource.()Ljava/util/ArrayList;";
                try
                {
                    var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                    // The returned ArrayList reference is handed to the JavaList wrapper
                    // (TransferLocalRef), which owns it from then on.
                    return global::Android.Runtime.JavaList<Com.Synevan.Healthsafeid.Models.Resource>.FromJniHandle(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                }
            }
            [Register("setResource", "(Ljava/util/ArrayList;)V", "GetSetResource_Ljava_util_ArrayList_Handler")]
            set
            {
                const string __id = "setResource.(Ljava/util/ArrayList;)V";
                // Converts the IList to a Java list local reference owned by this setter; it is
                // made outside the try so the finally block always has it to delete.
                var native_value = global::Android.Runtime.JavaList<Com.Synevan.Healthsafeid.Models.Resource>.ToLocalJniHandle(value);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
                }
                finally
                {
                    // Deletes the temporary list reference once setResource returns or throws.
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Resolves getResource and setResource against the JNI class
        /// com/synevan/healthsafeid/Models/Resources.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Models/Resources", typeof(Resources));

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
        /// Wraps an existing Java Resources reference, with transfer deciding whether this peer
        /// takes ownership of it.
        /// </summary>
        protected Resources(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
