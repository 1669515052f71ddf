/*
 * Binds a Java interface whose one method takes four strings and returns a Retrofit Call, so
 * managed code can call a Java implementation and Java can call a managed one. IAuthApiInvoker
 * checks the class of the Java object it wraps, then forwards GetCacheId by a method ID resolved
 * against a globally referenced interface class. The static n_ callback handles calls in the other
 * direction: it converts the four string handles to managed strings and returns the resulting call
 * object as a local JNI handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Interfaces']/interface[@name='AuthApi']"
	[Register ("com/synevan/healthsafeid/Interfaces/AuthApi", "", "Com.Synevan.Healthsafeid.Interfaces.IAuthApiInvoker")]
	public interface IAuthApi : IJavaObject
	{

		[global::Android.Runtime.Register ("getCacheId", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;", "GetGetCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Interfaces.IAuthApiInvoker, AndroidHSIDLibrary")]
		global::Retrofit2.ICall GetCacheId (string p0, string p1, string p2, string p3);

	}

	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/AuthApi", DoNotGenerateAcw=true)]
	public class IAuthApiInvoker : global::Java.Lang.Object, IAuthApi
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Interfaces/AuthApi", typeof (IAuthApiInvoker));

		/// <summary>
		/// Global reference to the interface class for this invoker. The constructor sets it, and
		/// ThresholdClass and the method-ID lookup both use it.
		/// </summary>
		IntPtr class_ref;

		public static IAuthApi GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IAuthApi> (handle, transfer);
		}

		/// <summary>
		/// Checks the handle against the AuthApi class before construction goes on. On a mismatch,
		/// the exception names the object's actual class and the expected one.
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

		IAuthApiInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local reference from FindClass is promoted to a global one and deleted in
			// finally, so the lookup leaves no local reference behind.
			IntPtr local_ref = JNIEnv.FindClass ("com/synevan/healthsafeid/Interfaces/AuthApi");
			try {
				class_ref = JNIEnv.NewGlobalRef (local_ref);
			} finally {
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		static Delegate cb_getCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLLL_L) n_GetCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_getCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts all four string handles without taking ownership, because the JNI caller still
		/// owns them.
		/// </summary>
		static IntPtr n_GetCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.IAuthApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.IAuthApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			global::Retrofit2.ICall __ret = __this.GetCacheId (p0, p1, p2, p3);
			// ToLocalJniHandle gives Java a new local reference to the Java object behind the
			// managed result, and ownership passes to the caller.
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		public unsafe global::Retrofit2.ICall GetCacheId (string p0, string p1, string p2, string p3)
		{
			// Zero means the ID is not yet resolved. It is fetched against class_ref on the first
			// call and reused by the same invoker.
			if (id_getCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_getCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "getCacheId", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lretrofit2/Call;");
			// All four arguments become Java string local references before the try, and the
			// finally block deletes each one after the call, whether it returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			try {
				// Slots 0 to 3 carry p0 to p3 in descriptor order. All four have the same type, so
				// swapping two slots would silently swap the strings Java receives.
				JValue* __args = stackalloc JValue [4];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				var __rm = JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getCacheId_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
				// The returned Call arrives as a local reference. GetObject with TransferLocalRef
				// takes ownership and releases it after finding or creating the managed wrapper.
				return global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (__rm, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
			}
		}

	}
}
