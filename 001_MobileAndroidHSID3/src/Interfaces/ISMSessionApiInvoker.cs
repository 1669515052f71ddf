/*
 * Lets managed code call a Java object implementing the SMSessionApi interface and lets Java call
 * a managed implementation of it. The constructor validates the handle and holds a global
 * reference to the object's runtime class until Dispose. GetSMSession resolves and caches the JNI
 * method ID from that class, passes its single request object and wraps the returned retrofit2
 * Call. n_GetSMSession, reached through the cached handler delegate, goes the other way by
 * wrapping the JNI handles as managed objects before calling the interface.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Synevan.Healthsafeid.Interfaces {
	/// <summary>
	/// Maps this class onto the existing Java interface, and DoNotGenerateAcw keeps the build from
	/// emitting a Java wrapper for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/SMSessionApi", DoNotGenerateAcw=true)]
	internal class ISMSessionApiInvoker : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Interfaces.ISMSessionApi {

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/synevan/healthsafeid/Interfaces/SMSessionApi", typeof (ISMSessionApiInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IntPtr class_ref;

		public static new global::Com.Synevan.Healthsafeid.Interfaces.ISMSessionApi GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.ISMSessionApi> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Checked before the base constructor stores the handle, so an object of another Java
			// class throws InvalidCastException with both class names.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Interfaces.SMSessionApi"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Resetting the field to zero after deleting it lets Dispose run again without freeing
			// the reference a second time.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISMSessionApiInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class reference from GetObjectClass is local to this JNI frame; the global copy
			// stays valid for later method lookups.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_;
#pragma warning disable 0169
		static Delegate GetGetSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_Handler ()
		{
			// The delegate is created once and cached in the static field.
			if (cb_getSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_ == null)
				cb_getSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_);
			return cb_getSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_;
		}

		/// <summary>
		/// DoNotTransfer means the Java caller still owns the instance and argument handles;
		/// ToLocalJniHandle returns the managed result as a local reference.
		/// </summary>
		static IntPtr n_GetSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.ISMSessionApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.ISMSessionApi> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLRequest p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLRequest> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Retrofit2.ICall __ret = __this.GetSMSession (p0);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_;
		public unsafe global::Retrofit2.ICall GetSMSession (global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLRequest p0)
		{
			// The method ID comes from the runtime class, not the interface, and is cached after
			// the first lookup.
			if (id_getSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_ == IntPtr.Zero)
				id_getSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_ = JNIEnv.GetMethodID (class_ref, "getSMSession", "(Lcom/synevan/healthsafeid/Models/HSIDSiteminderXMLRequest;)Lretrofit2/Call;");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			// The request object needs no cleanup here, unlike string arguments; TransferLocalRef
			// makes the wrapper free the returned reference.
			return global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (JNIEnv.CallObjectMethod  (Handle, id_getSMSession_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLRequest_, __args), JniHandleOwnership.TransferLocalRef);
		}

	}
}
