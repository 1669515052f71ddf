/*
 * Lets managed code call updatePassword on a Java object implementing the UpdatePasswordApi
 * interface, and lets Java call a managed implementation. The constructor checks the handle's type
 * and holds a global reference to the runtime class, freed in Dispose. UpdatePassword looks up and
 * caches the method ID, converts its string to a Java string, passes it with the request object,
 * wraps the retrofit2 Call result and deletes the string reference. n_UpdatePassword is the
 * reverse route, converting JNI handles to managed values before calling the interface.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Synevan.Healthsafeid.Interfaces {
	/// <summary>
	/// Ties this class to the existing Java interface name, and DoNotGenerateAcw stops the build
	/// from emitting a Java wrapper for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/UpdatePasswordApi", DoNotGenerateAcw=true)]
	internal class IUpdatePasswordApiInvoker : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Interfaces.IUpdatePasswordApi {

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/synevan/healthsafeid/Interfaces/UpdatePasswordApi", typeof (IUpdatePasswordApiInvoker));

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

		public static new global::Com.Synevan.Healthsafeid.Interfaces.IUpdatePasswordApi GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.IUpdatePasswordApi> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs ahead of the base constructor, so a handle of another Java class throws
			// InvalidCastException naming the actual and expected types.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Interfaces.UpdatePasswordApi"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after the delete makes a repeated Dispose skip the
			// DeleteGlobalRef.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IUpdatePasswordApiInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The runtime class comes back as a local reference, valid only in this JNI frame, so
			// a global copy is kept for method lookups and the local one is freed right away.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_updatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_;
#pragma warning disable 0169
		static Delegate GetUpdatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_Handler ()
		{
			// The marshalling delegate for n_UpdatePassword is built on first request and cached
			// in the static field.
			if (cb_updatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_ == null)
				cb_updatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_UpdatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_);
			return cb_updatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_;
		}

		/// <summary>
		/// Handles from Java are read with DoNotTransfer, so the caller keeps ownership; the result
		/// is returned as a local reference for Java to own.
		/// </summary>
		static IntPtr n_UpdatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.IUpdatePasswordApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.IUpdatePasswordApi> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.UpdatePasswordRequest p1 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.UpdatePasswordRequest> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Retrofit2.ICall __ret = __this.UpdatePassword (p0, p1);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_updatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_;
		public unsafe global::Retrofit2.ICall UpdatePassword (string p0, global::Com.Synevan.Healthsafeid.Models.UpdatePasswordRequest p1)
		{
			// The ID is resolved against the runtime class by name and a descriptor of String and
			// the request type, returning retrofit2.Call, and is cached after the first call.
			if (id_updatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_ == IntPtr.Zero)
				id_updatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_ = JNIEnv.GetMethodID (class_ref, "updatePassword", "(Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdatePasswordRequest;)Lretrofit2/Call;");
			// The Java string made here is a local reference this method owns; it has to stay
			// valid until CallObjectMethod returns.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [2];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (p1);
			// TransferLocalRef lets the wrapper own and free the returned reference.
			global::Retrofit2.ICall __ret = global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (JNIEnv.CallObjectMethod  (Handle, id_updatePassword_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdatePasswordRequest_, __args), JniHandleOwnership.TransferLocalRef);
			// Freed only after the Java method has returned, since the call still reads it.
			JNIEnv.DeleteLocalRef (native_p0);
			return __ret;
		}

	}
}
