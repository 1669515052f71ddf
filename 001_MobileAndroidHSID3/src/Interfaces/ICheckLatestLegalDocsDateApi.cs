/*
 * Binds a Java interface whose single getter, getLatestEULADate, returns a Retrofit Call, and
 * exposes that getter as a read-only managed property. The invoker validates and wraps a Java
 * implementation, caches the getter's method ID after the first read and converts each returned
 * reference into a managed wrapper. The static callback lets Java read the property of a managed
 * implementation.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Interfaces']/interface[@name='CheckLatestLegalDocsDateApi']"
	[Register ("com/synevan/healthsafeid/Interfaces/CheckLatestLegalDocsDateApi", "", "Com.Synevan.Healthsafeid.Interfaces.ICheckLatestLegalDocsDateApiInvoker")]
	public interface ICheckLatestLegalDocsDateApi : IJavaObject
	{

		/// <summary>
		/// Every read of this property makes a new call into Java rather than returning a stored
		/// value.
		/// </summary>
		global::Retrofit2.ICall LatestEULADate {
			[global::Android.Runtime.Register ("getLatestEULADate", "()Lretrofit2/Call;", "GetGetLatestEULADateHandler:Com.Synevan.Healthsafeid.Interfaces.ICheckLatestLegalDocsDateApiInvoker, AndroidHSIDLibrary")] get;
		}

	}

	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/CheckLatestLegalDocsDateApi", DoNotGenerateAcw=true)]
	public class ICheckLatestLegalDocsDateApiInvoker : global::Java.Lang.Object, ICheckLatestLegalDocsDateApi
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Interfaces/CheckLatestLegalDocsDateApi", typeof (ICheckLatestLegalDocsDateApiInvoker));

		IntPtr class_ref;

		public static ICheckLatestLegalDocsDateApi GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICheckLatestLegalDocsDateApi> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Refuses to wrap an object that is not an instance of the interface class, and throws
			// an InvalidCastException that names both classes.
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

		ICheckLatestLegalDocsDateApiInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// Each invoker holds its own global reference to the interface class; the local
			// reference from the lookup is deleted in finally.
			IntPtr local_ref = JNIEnv.FindClass ("com/synevan/healthsafeid/Interfaces/CheckLatestLegalDocsDateApi");
			try {
				class_ref = JNIEnv.NewGlobalRef (local_ref);
			} finally {
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		static Delegate cb_getLatestEULADate;
#pragma warning disable 0169
		static Delegate GetGetLatestEULADateHandler ()
		{
			if (cb_getLatestEULADate == null)
				cb_getLatestEULADate = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetLatestEULADate);
			return cb_getLatestEULADate;
		}

		static IntPtr n_GetLatestEULADate (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.ICheckLatestLegalDocsDateApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.ICheckLatestLegalDocsDateApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the managed property, so a managed implementation supplies the value through
			// its getter.
			global::Retrofit2.ICall __ret = __this.LatestEULADate;
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getLatestEULADate;
		public unsafe global::Retrofit2.ICall LatestEULADate {
			get {
				// Resolves the getter's method ID on the first read and keeps it for the rest of
				// this invoker's life.
				if (id_getLatestEULADate == IntPtr.Zero)
					id_getLatestEULADate = JNIEnv.GetMethodID (class_ref, "getLatestEULADate", "()Lretrofit2/Call;");
				var __rm = JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getLatestEULADate);
				// TransferLocalRef makes GetObject own the returned local reference and release
				// it.
				return global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (__rm, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
