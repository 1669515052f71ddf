/*
 * Binds a Java interface whose one method takes a username string and returns a Retrofit Call.
 * IAdapterCallbackInvoker-style wrapping applies: the invoker checks the Java object's class,
 * keeps a global reference to the interface class and calls VerifyUsername through a method ID
 * resolved once. In the other direction, the static callback turns the Java string into a managed
 * string, calls the managed implementation and hands its result back as a local handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Interfaces']/interface[@name='CheckUsernameAvailabilityApi']"
	[Register ("com/synevan/healthsafeid/Interfaces/CheckUsernameAvailabilityApi", "", "Com.Synevan.Healthsafeid.Interfaces.ICheckUsernameAvailabilityApiInvoker")]
	public interface ICheckUsernameAvailabilityApi : IJavaObject
	{

		[global::Android.Runtime.Register ("verifyUsername", "(Ljava/lang/String;)Lretrofit2/Call;", "GetVerifyUsername_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.ICheckUsernameAvailabilityApiInvoker, AndroidHSIDLibrary")]
		global::Retrofit2.ICall VerifyUsername (string p0);

	}

	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/CheckUsernameAvailabilityApi", DoNotGenerateAcw=true)]
	public class ICheckUsernameAvailabilityApiInvoker : global::Java.Lang.Object, ICheckUsernameAvailabilityApi
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Interfaces/CheckUsernameAvailabilityApi", typeof (ICheckUsernameAvailabilityApiInvoker));

		/// <summary>
		/// Global reference to the interface class, used for ThresholdClass and for resolving the
		/// method ID.
		/// </summary>
		IntPtr class_ref;

		public static ICheckUsernameAvailabilityApi GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICheckUsernameAvailabilityApi> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// A handle to an object of another class raises an InvalidCastException before any
			// wrapper state is set up.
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

		ICheckUsernameAvailabilityApiInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class lookup yields a local reference, which is promoted to a global one and
			// then deleted in finally.
			IntPtr local_ref = JNIEnv.FindClass ("com/synevan/healthsafeid/Interfaces/CheckUsernameAvailabilityApi");
			try {
				class_ref = JNIEnv.NewGlobalRef (local_ref);
			} finally {
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		static Delegate cb_verifyUsername_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetVerifyUsername_Ljava_lang_String_Handler ()
		{
			if (cb_verifyUsername_Ljava_lang_String_ == null)
				cb_verifyUsername_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_VerifyUsername_Ljava_lang_String_);
			return cb_verifyUsername_Ljava_lang_String_;
		}

		static IntPtr n_VerifyUsername_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.ICheckUsernameAvailabilityApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.ICheckUsernameAvailabilityApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string handle stays owned by the JNI caller, so it is converted with
			// DoNotTransfer.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Retrofit2.ICall __ret = __this.VerifyUsername (p0);
			// The managed result's Java object is returned as a new local reference that the
			// caller owns.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_verifyUsername_Ljava_lang_String_;
		public unsafe global::Retrofit2.ICall VerifyUsername (string p0)
		{
			// The method ID is looked up on the first call only and reused by this invoker
			// afterwards.
			if (id_verifyUsername_Ljava_lang_String_ == IntPtr.Zero)
				id_verifyUsername_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "verifyUsername", "(Ljava/lang/String;)Lretrofit2/Call;");
			// The username becomes a Java string local reference, and the finally block deletes it
			// after the call even if Java throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				var __rm = JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_verifyUsername_Ljava_lang_String_, __args);
				// The returned Call's local reference is handed to GetObject with
				// TransferLocalRef, which takes ownership and releases it.
				return global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (__rm, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
