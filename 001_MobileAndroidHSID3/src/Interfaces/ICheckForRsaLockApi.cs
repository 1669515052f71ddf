/*
 * Binds a Java interface with one method that takes no arguments and returns a Retrofit Call. The
 * invoker checks and wraps a Java implementation, keeps a global reference to the interface class
 * and forwards CheckForLock by a method ID resolved on first use. The static callback serves calls
 * from Java into a managed implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Interfaces']/interface[@name='CheckForRsaLockApi']"
	[Register ("com/synevan/healthsafeid/Interfaces/CheckForRsaLockApi", "", "Com.Synevan.Healthsafeid.Interfaces.ICheckForRsaLockApiInvoker")]
	public interface ICheckForRsaLockApi : IJavaObject
	{

		[global::Android.Runtime.Register ("checkForLock", "()Lretrofit2/Call;", "GetCheckForLockHandler:Com.Synevan.Healthsafeid.Interfaces.ICheckForRsaLockApiInvoker, AndroidHSIDLibrary")]
		global::Retrofit2.ICall CheckForLock ();

	}

	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/CheckForRsaLockApi", DoNotGenerateAcw=true)]
	public class ICheckForRsaLockApiInvoker : global::Java.Lang.Object, ICheckForRsaLockApi
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Interfaces/CheckForRsaLockApi", typeof (ICheckForRsaLockApiInvoker));

		IntPtr class_ref;

		public static ICheckForRsaLockApi GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICheckForRsaLockApi> (handle, transfer);
		}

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

		ICheckForRsaLockApiInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Keeps a global reference to the interface class for this invoker and deletes the
			// temporary local reference right away.
			IntPtr local_ref = JNIEnv.FindClass ("com/synevan/healthsafeid/Interfaces/CheckForRsaLockApi");
			try {
				class_ref = JNIEnv.NewGlobalRef (local_ref);
			} finally {
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		static Delegate cb_checkForLock;
#pragma warning disable 0169
		static Delegate GetCheckForLockHandler ()
		{
			if (cb_checkForLock == null)
				cb_checkForLock = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_CheckForLock);
			return cb_checkForLock;
		}

		/// <summary>
		/// Recovers the managed implementation without taking ownership of the incoming reference,
		/// then returns its result to Java as a new local handle.
		/// </summary>
		static IntPtr n_CheckForLock (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.ICheckForRsaLockApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.ICheckForRsaLockApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Retrofit2.ICall __ret = __this.CheckForLock ();
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_checkForLock;
		public unsafe global::Retrofit2.ICall CheckForLock ()
		{
			// A zero ID means the lookup has not happened yet; after the first call the cached ID
			// is reused.
			if (id_checkForLock == IntPtr.Zero)
				id_checkForLock = JNIEnv.GetMethodID (class_ref, "checkForLock", "()Lretrofit2/Call;");
			// The method takes no arguments, so the call uses the overload without an argument
			// array. The result's local reference then goes to GetObject, which takes ownership of
			// it.
			var __rm = JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_checkForLock);
			return global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (__rm, JniHandleOwnership.TransferLocalRef);
		}

	}
}
