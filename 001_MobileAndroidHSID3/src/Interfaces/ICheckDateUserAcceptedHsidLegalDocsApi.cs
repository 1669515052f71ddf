/*
 * Binds a Java interface with one method that takes a request model object and returns a Retrofit
 * Call. Calls from managed code go through the invoker, which holds a global reference to the
 * interface class, resolves the method ID on first use and passes the request's handle as the only
 * argument. Calls from Java go through the static callback, which wraps both the target and the
 * request without taking ownership of either, and returns the managed result as a local handle.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Interfaces
{
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Interfaces']/interface[@name='CheckDateUserAcceptedHsidLegalDocsApi']"
	[Register ("com/synevan/healthsafeid/Interfaces/CheckDateUserAcceptedHsidLegalDocsApi", "", "Com.Synevan.Healthsafeid.Interfaces.ICheckDateUserAcceptedHsidLegalDocsApiInvoker")]
	public interface ICheckDateUserAcceptedHsidLegalDocsApi : IJavaObject
	{

		[global::Android.Runtime.Register ("getEULADate", "(Lcom/synevan/healthsafeid/Models/HsidLegalUserDateAcceptedRequest;)Lretrofit2/Call;", "GetGetEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_Handler:Com.Synevan.Healthsafeid.Interfaces.ICheckDateUserAcceptedHsidLegalDocsApiInvoker, AndroidHSIDLibrary")]
		global::Retrofit2.ICall GetEULADate (global::Com.Synevan.Healthsafeid.Models.HsidLegalUserDateAcceptedRequest p0);

	}

	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Interfaces/CheckDateUserAcceptedHsidLegalDocsApi", DoNotGenerateAcw=true)]
	public class ICheckDateUserAcceptedHsidLegalDocsApiInvoker : global::Java.Lang.Object, ICheckDateUserAcceptedHsidLegalDocsApi
	{
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Interfaces/CheckDateUserAcceptedHsidLegalDocsApi", typeof (ICheckDateUserAcceptedHsidLegalDocsApiInvoker));

		/// <summary>
		/// Global reference to the interface class for this invoker. The constructor sets it and
		/// ThresholdClass returns it.
		/// </summary>
		IntPtr class_ref;

		public static ICheckDateUserAcceptedHsidLegalDocsApi GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<ICheckDateUserAcceptedHsidLegalDocsApi> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Rejects a handle whose object is not an instance of the interface class. The
			// InvalidCastException names the actual class and the expected class.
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

		ICheckDateUserAcceptedHsidLegalDocsApiInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The class is looked up by its JNI name, kept as a global reference, and the local
			// reference is freed in finally.
			IntPtr local_ref = JNIEnv.FindClass ("com/synevan/healthsafeid/Interfaces/CheckDateUserAcceptedHsidLegalDocsApi");
			try {
				class_ref = JNIEnv.NewGlobalRef (local_ref);
			} finally {
				JNIEnv.DeleteLocalRef (local_ref);
			}
		}

		static Delegate cb_getEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_;
#pragma warning disable 0169
		static Delegate GetGetEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_Handler ()
		{
			if (cb_getEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_ == null)
				cb_getEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_);
			return cb_getEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_;
		}

		static IntPtr n_GetEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Interfaces.ICheckDateUserAcceptedHsidLegalDocsApi __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Interfaces.ICheckDateUserAcceptedHsidLegalDocsApi> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The request handle still belongs to the JNI caller, so it is wrapped with
			// DoNotTransfer.
			global::Com.Synevan.Healthsafeid.Models.HsidLegalUserDateAcceptedRequest p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.HsidLegalUserDateAcceptedRequest> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Retrofit2.ICall __ret = __this.GetEULADate (p0);
			return JNIEnv.ToLocalJniHandle (__ret);
		}
#pragma warning restore 0169

		IntPtr id_getEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_;
		public unsafe global::Retrofit2.ICall GetEULADate (global::Com.Synevan.Healthsafeid.Models.HsidLegalUserDateAcceptedRequest p0)
		{
			// The ID is resolved on the first call only and cached in the field for later calls on
			// this invoker.
			if (id_getEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_ == IntPtr.Zero)
				id_getEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_ = JNIEnv.GetMethodID (class_ref, "getEULADate", "(Lcom/synevan/healthsafeid/Models/HsidLegalUserDateAcceptedRequest;)Lretrofit2/Call;");
			JValue* __args = stackalloc JValue [1];
			// A null request is sent as a null Java reference; otherwise the request's own handle
			// is passed as it is. Unlike the methods that take strings, no temporary reference is
			// created, so there is no try/finally cleanup.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = JNIEnv.CallObjectMethod (((global::Java.Lang.Object) this).Handle, id_getEULADate_Lcom_synevan_healthsafeid_Models_HsidLegalUserDateAcceptedRequest_, __args);
			// TransferLocalRef hands the returned local reference to GetObject, which owns and
			// releases it.
			return global::Java.Lang.Object.GetObject<global::Retrofit2.ICall> (__rm, JniHandleOwnership.TransferLocalRef);
		}

	}
}
