/*
 * Lets managed code call updateEmail on a Java object implementing the UpdateEmailApi interface,
 * and lets Java call a managed implementation. The constructor validates the handle and keeps a
 * global reference to the runtime class until Dispose. UpdateEmail caches the JNI method ID, turns
 * both strings into Java string local references, passes them with the request object, wraps the
 * returned retrofit2 Call and then deletes the two string references. n_UpdateEmail, reached
 * through the cached handler delegate, converts the same three arguments the other way before
 * calling the interface.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Synevan.Healthsafeid.Interfaces {
	/// <summary>
	/// Attaches this class to the existing Java interface name, and DoNotGenerateAcw stops the
	/// build from emitting a Java wrapper for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/UpdateEmailApi", DoNotGenerateAcw=true)]
	internal class IUpdateEmailApiInvoker : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Interfaces.IUpdateEmailApi {

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/synevan/healthsafeid/Interfaces/UpdateEmailApi", typeof (IUpdateEmailApiInvoker));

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

		public static new global::Com.Synevan.Healthsafeid.Interfaces.IUpdateEmailApi GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.IUpdateEmailApi> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Called inside the base constructor argument, so a handle of the wrong Java class
			// throws InvalidCastException before any state is set.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Interfaces.UpdateEmailApi"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// The zero check and reset make Dispose safe to run twice without a second
			// DeleteGlobalRef.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IUpdateEmailApiInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// A local class reference dies with the current JNI frame; the global copy stays
			// usable by later UpdateEmail calls until Dispose.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_updateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_;
#pragma warning disable 0169
		static Delegate GetUpdateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_Handler ()
		{
			// Creates the delegate that Java-side registration binds to n_UpdateEmail on first
			// request, then reuses it.
			if (cb_updateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_ == null)
				cb_updateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_L) n_UpdateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_);
			return cb_updateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_;
		}

		/// <summary>
		/// Both strings are copied into managed strings and the request is wrapped, all with
		/// DoNotTransfer because the Java caller keeps ownership of these handles.
		/// </summary>
		static IntPtr n_UpdateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.IUpdateEmailApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.IUpdateEmailApi> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.UpdateEmailRequest p2 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.UpdateEmailRequest> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Retrofit2.ICall __ret = __this.UpdateEmail (p0, p1, p2);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_updateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_;
		public unsafe global::Retrofit2.ICall UpdateEmail (string p0, string p1, global::Com.Synevan.Healthsafeid.Models.UpdateEmailRequest p2)
		{
			// Looked up by name and a descriptor of two Strings then the request type, returning
			// retrofit2.Call; cached so later calls skip the lookup.
			if (id_updateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_ == IntPtr.Zero)
				id_updateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_ = JNIEnv.GetMethodID (class_ref, "updateEmail", "(Ljava/lang/String;Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdateEmailRequest;)Lretrofit2/Call;");
			// Each NewString creates a local reference that must stay live through the call; for
			// UpdateEmail("a", "b", req) the argument array holds the two string handles followed
			// by req.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			JValue* __args = stackalloc JValue [3];
			__args [0] = new JValue (native_p0);
			__args [1] = new JValue (native_p1);
			__args [2] = new JValue (p2);
			// TransferLocalRef gives the wrapper ownership of the returned reference, while the
			// two string references remain this method's to free.
			global::Retrofit2.ICall __ret = global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (JNIEnv.CallObjectMethod  (Handle, id_updateEmail_Ljava_lang_String_Ljava_lang_String_Lcom_synevan_healthsafeid_Models_UpdateEmailRequest_, __args), JniHandleOwnership.TransferLocalRef);
			// Deleting both string references after the call keeps local references from building
			// up across repeated calls.
			JNIEnv.DeleteLocalRef (native_p0);
			JNIEnv.DeleteLocalRef (native_p1);
			return __ret;
		}

	}
}
