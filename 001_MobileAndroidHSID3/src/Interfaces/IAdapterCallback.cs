/*
 * Maps a Java callback interface with one string-to-string method onto a managed interface, in
 * both directions. When Java passes an object that implements the interface only on the Java side,
 * IAdapterCallbackInvoker wraps it and forwards GetEnviroment to Java. When Java calls a managed
 * implementation, n_GetEnviroment converts the argument, calls it and returns the result as a new
 * Java string.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Interfaces']/interface[@name='AdapterCallback']"
	[Register ("com/synevan/healthsafeid/Interfaces/AdapterCallback", "", "Com.Synevan.Healthsafeid.Interfaces.IAdapterCallbackInvoker")]
	public interface IAdapterCallback : IJavaObject
	{

		[global::Android.Runtime.Register ("getEnviroment", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetEnviroment_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IAdapterCallbackInvoker, AndroidHSIDLibrary")]
		string GetEnviroment (string p0);

	}

	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/AdapterCallback", DoNotGenerateAcw=true)]
	public class IAdapterCallbackInvoker : global::Java.Lang.Object, IAdapterCallback
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Interfaces/AdapterCallback", typeof (IAdapterCallbackInvoker));

		IntPtr class_ref;

		public static IAdapterCallback GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAdapterCallback> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor takes the handle. A reference to an object of another
		/// class is rejected with an InvalidCastException that names both classes, instead of being
		/// wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, _members.JniPeerType.PeerReference.Handle))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), _members.JniPeerType.Name));
			return handle;
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		IAdapterCallbackInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Each invoker looks up the interface class and keeps a global reference to it,
			// deleting the temporary local reference at once. ThresholdClass returns this global
			// reference, and method IDs are resolved against it.
			IntPtr local_ref = JNIEnv.FindClass ("com/synevan/healthsafeid/Interfaces/AdapterCallback");
			try {
				class_ref = JNIEnv.NewGlobalRef (local_ref);
			} finally {
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		static Delegate cb_getEnviroment_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetEnviroment_Ljava_lang_String_Handler ()
		{
			if (cb_getEnviroment_Ljava_lang_String_ == null)
				cb_getEnviroment_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetEnviroment_Ljava_lang_String_);
			return cb_getEnviroment_Ljava_lang_String_;
		}

		static IntPtr n_GetEnviroment_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.IAdapterCallback __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.IAdapterCallback> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetEnviroment (p0);
			// The managed result becomes a new local reference that is returned to the JNI caller,
			// which owns it from then on.
			return JNIEnv.NewString (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getEnviroment_Ljava_lang_String_;
		public unsafe string GetEnviroment (string p0)
		{
			// The method ID is resolved once for each invoker, on the first call, and reused
			// afterwards.
			if (id_getEnviroment_Ljava_lang_String_ == IntPtr.Zero)
				id_getEnviroment_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getEnviroment", "(Ljava/lang/String;)Ljava/lang/String;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				var __rm = JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getEnviroment_Ljava_lang_String_, __args);
				// TransferLocalRef lets GetString release the returned local reference after
				// copying the text. The argument's local reference is deleted in finally.
				return JNIEnv.GetString (__rm, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
