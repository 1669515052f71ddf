/*
 * Lets managed code call sendSMS on a Java object implementing the SendSMSApi interface, and lets
 * Java call a managed implementation. The constructor validates the handle and keeps a global
 * reference to the runtime class, which SendSMS uses to find and cache the method ID before
 * calling it with no arguments. n_SendSMS is the reverse entry point, and Dispose frees the class
 * reference.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace Com.Synevan.Healthsafeid.Interfaces {
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/SendSMSApi", DoNotGenerateAcw=true)]
	internal class ISendSMSApiInvoker : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Interfaces.ISendSMSApi {

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/synevan/healthsafeid/Interfaces/SendSMSApi", typeof (ISendSMSApiInvoker));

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

		public static new global::Com.Synevan.Healthsafeid.Interfaces.ISendSMSApi GetObject (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.ISendSMSApi> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Fails with InvalidCastException, before the base constructor runs, when the object
			// is not an instance of the interface.
			if (!global::Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new global::System.InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Interfaces.SendSMSApi"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field keeps repeated Dispose calls from deleting the global reference
			// twice.
			if (this.class_ref != IntPtr.Zero)
				global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public ISendSMSApiInvoker (IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local class reference is freed once promoted to a global one, which outlives
			// this JNI frame.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_sendSMS;
#pragma warning disable 0169
		static Delegate GetSendSMSHandler ()
		{
			// Creates the marshalling delegate on first use and returns the same cached instance
			// afterwards.
			if (cb_sendSMS == null)
				cb_sendSMS = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_SendSMS);
			return cb_sendSMS;
		}

		/// <summary>
		/// Wraps the Java instance without taking ownership of its handle, calls the managed
		/// implementation, and returns its Call as a local reference.
		/// </summary>
		static IntPtr n_SendSMS (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.ISendSMSApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.ISendSMSApi> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			global::Retrofit2.ICall __ret = __this.SendSMS ();
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_sendSMS;
		public global::Retrofit2.ICall SendSMS ()
		{
			// The descriptor takes no parameters and returns retrofit2.Call; the ID is resolved
			// once and cached.
			if (id_sendSMS == IntPtr.Zero)
				id_sendSMS = JNIEnv.GetMethodID (class_ref, "sendSMS", "()Lretrofit2/Call;");
			// No argument array is needed, and TransferLocalRef gives the wrapper ownership of the
			// returned reference.
			return global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (JNIEnv.CallObjectMethod  (Handle, id_sendSMS), JniHandleOwnership.TransferLocalRef);
		}

	}
}
