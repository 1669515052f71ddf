/*
 * Lets managed code create and drive a Java login object, and lets Java call back into managed
 * code, by passing every call across JNI. Managed calls to the public virtual methods turn strings
 * into Java local references and objects into their handles, invoke the Java method through one
 * shared peer-member table, and free the string references afterwards. Calls coming from Java
 * enter through static n_ callbacks, which the runtime finds by the handler names in each Register
 * attribute; they rebuild the managed arguments and call the virtual method, so a managed override
 * runs. The nested listener interface is carried two ways: an invoker wraps Java objects that
 * implement it, and an implementor turns its Java callbacks into managed events.
 */
using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Synevan.Healthsafeid.Tasks {
	/// <summary>
	/// Binds this type to the existing Java class of the same JNI name, and DoNotGenerateAcw keeps
	/// a second Java class from being made for it. The six response-listener interfaces let one
	/// object be handed to each task as the receiver of that task's result, which then arrives
	/// through the matching virtual method below.
	/// </summary>
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/HealthSafeIdLogin", DoNotGenerateAcw=true)]
	public class HealthSafeIdLogin : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Tasks.CheckAuthorization.ICheckAuthorizationResponseListener, global::Com.Synevan.Healthsafeid.Tasks.CheckForRsaLock.ICheckForRsaLockResponseListener, global::Com.Synevan.Healthsafeid.Tasks.GetHubEligiblePlans.IGetHubEligiblePlansResponseListener, global::Com.Synevan.Healthsafeid.Tasks.GetUserProfile.IGetUserProfileResponseListener, global::Com.Synevan.Healthsafeid.Tasks.VerifyHsidAccountConfirmation.IVerifyHsidAccountConfirmationResponseListener, global::Com.Synevan.Healthsafeid.Tasks.VerifyUsernameAndPassword.IVerifyUsernameAndPasswordResponseListener {

		/// <summary>
		/// Delegate for the Java-to-managed path of cancelLogin; it stays null until the runtime
		/// first asks for it, and is then reused for every later request.
		/// </summary>
		static Delegate cb_cancelLogin;
#pragma warning disable 0169
		/// <summary>
		/// Named by the third string of the Register attribute on CancelLogin, and reached only by
		/// that name at run time, which is why the unused-member warning is silenced around it. It
		/// hands the runtime a delegate over n_CancelLogin for use as the JNI native method.
		/// </summary>
		static Delegate GetCancelLoginHandler ()
		{
			// Lazy set-up with no lock: if two threads race here, each builds a delegate over the
			// same static method and either result does the same work.
			if (cb_cancelLogin == null)
				cb_cancelLogin = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelLogin);
			return cb_cancelLogin;
		}

		/// <summary>
		/// Entry point when Java calls cancelLogin on an object that has a managed peer. It looks
		/// the peer up from the raw receiver handle and calls the virtual method. DoNotTransfer
		/// leaves the reference with JNI, which frees its own argument references when the native
		/// call returns.
		/// </summary>
		static void n_CancelLogin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A virtual call, so a managed override runs; the base CancelLogin calls Java
			// non-virtually for subclasses, so this does not come straight back here.
			__this.CancelLogin ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for the checkAuthorizationResponse callback from Java, built once on first use.
		/// </summary>
		static Delegate cb_checkAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_;
#pragma warning disable 0169
		static Delegate GetCheckAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Handler ()
		{
			if (cb_checkAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_ == null)
				cb_checkAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CheckAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_);
			return cb_checkAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_;
		}

		/// <summary>
		/// Three IntPtr parameters: the JNI environment, the receiver, and the one Java object
		/// argument.
		/// </summary>
		static void n_CheckAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is wrapped with the overload that takes no environment pointer; like
			// the receiver, it is not owned by this method and is not released here.
			global::Com.Synevan.Healthsafeid.Models.HSIDAuthApiResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.HSIDAuthApiResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CheckAuthorizationResponse (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for the checkForRsaLockResponse callback, built once on first use.
		/// </summary>
		static Delegate cb_checkForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_;
#pragma warning disable 0169
		/// <summary>
		/// The method name here must equal the third string in the Register attribute on
		/// CheckForRsaLockResponse, or the runtime cannot find the handler.
		/// </summary>
		static Delegate GetCheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_Handler ()
		{
			if (cb_checkForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_ == null)
				cb_checkForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_CheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_);
			return cb_checkForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_;
		}

		/// <summary>
		/// Same shape as the authorization callback: receiver lookup, wrap of one response object,
		/// then the virtual call.
		/// </summary>
		static void n_CheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.RsaLockResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.RsaLockResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CheckForRsaLockResponse (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for the argument-free continueLogin callback.
		/// </summary>
		static Delegate cb_continueLogin;
#pragma warning disable 0169
		static Delegate GetContinueLoginHandler ()
		{
			if (cb_continueLogin == null)
				cb_continueLogin = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ContinueLogin);
			return cb_continueLogin;
		}

		/// <summary>
		/// Only the receiver needs converting, since continueLogin takes no arguments.
		/// </summary>
		static void n_ContinueLogin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ContinueLogin ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for getHubEligiblePlansResponse, whose Java signature is a response object
		/// followed by two Strings.
		/// </summary>
		static Delegate cb_getHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Five-parameter delegate type: environment, receiver, then the three Java arguments in
		/// signature order.
		/// </summary>
		static Delegate GetGetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_GetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_);
			return cb_getHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts each argument in signature order before one call to the virtual method.
		/// </summary>
		static void n_GetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.HubEligibilityResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.HubEligibilityResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.GetString copies the Java string into a new managed string; the Java
			// reference stays owned by JNI because of DoNotTransfer.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.GetHubEligiblePlansResponse (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for getOIDCRefreshTokenWithParam, whose only argument is a String.
		/// </summary>
		static Delegate cb_getOIDCRefreshTokenWithParam_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetGetOIDCRefreshTokenWithParam_Ljava_lang_String_Handler ()
		{
			if (cb_getOIDCRefreshTokenWithParam_Ljava_lang_String_ == null)
				cb_getOIDCRefreshTokenWithParam_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_GetOIDCRefreshTokenWithParam_Ljava_lang_String_);
			return cb_getOIDCRefreshTokenWithParam_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the one string argument and forwards it to the virtual method.
		/// </summary>
		static void n_GetOIDCRefreshTokenWithParam_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.GetOIDCRefreshTokenWithParam (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// The trailing Z is the JNI code for a Java boolean, which JNI passes by value rather than
		/// as a reference.
		/// </summary>
		static Delegate cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;
#pragma warning disable 0169
		static Delegate GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler ()
		{
			// The delegate type ends in bool because of that boolean, so p2 needs no conversion
			// step.
			if (cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z == null)
				cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, bool>) n_GetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z);
			return cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Only p0 and p1 are references needing conversion; p2 is handed on as it arrives.
		/// </summary>
		static void n_GetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.GetUserProfileResponse (p0, p1, p2);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for the argument-free invokeLoginPrefetch callback.
		/// </summary>
		static Delegate cb_invokeLoginPrefetch;
#pragma warning disable 0169
		static Delegate GetInvokeLoginPrefetchHandler ()
		{
			if (cb_invokeLoginPrefetch == null)
				cb_invokeLoginPrefetch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_InvokeLoginPrefetch);
			return cb_invokeLoginPrefetch;
		}

		/// <summary>
		/// Receiver lookup followed by the virtual call, with nothing else to convert.
		/// </summary>
		static void n_InvokeLoginPrefetch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.InvokeLoginPrefetch ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for performLoginWithUsername, which takes two Strings.
		/// </summary>
		static Delegate cb_performLoginWithUsername_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetPerformLoginWithUsername_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_performLoginWithUsername_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_performLoginWithUsername_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_PerformLoginWithUsername_Ljava_lang_String_Ljava_lang_String_);
			return cb_performLoginWithUsername_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// The first Java argument becomes p0 and the second p1, kept in that order for the virtual
		/// call.
		/// </summary>
		static void n_PerformLoginWithUsername_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.PerformLoginWithUsername (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for the argument-free startLogin callback.
		/// </summary>
		static Delegate cb_startLogin;
#pragma warning disable 0169
		static Delegate GetStartLoginHandler ()
		{
			if (cb_startLogin == null)
				cb_startLogin = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartLogin);
			return cb_startLogin;
		}

		/// <summary>
		/// Receiver lookup followed by the virtual call to StartLogin.
		/// </summary>
		static void n_StartLogin (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartLogin ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for verifyHsidAccountConfirmationResponse, which takes one response object.
		/// </summary>
		static Delegate cb_verifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_;
#pragma warning disable 0169
		static Delegate GetVerifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_Handler ()
		{
			if (cb_verifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_ == null)
				cb_verifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_VerifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_);
			return cb_verifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_;
		}

		/// <summary>
		/// Wraps the response object and forwards it to the virtual method.
		/// </summary>
		static void n_VerifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.VerifyHsidAccountConfirmationResponse (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Delegate for verifyUsernameAndPasswordResponse, which takes one response object.
		/// </summary>
		static Delegate cb_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_;
#pragma warning disable 0169
		static Delegate GetVerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_Handler ()
		{
			if (cb_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_ == null)
				cb_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_VerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_);
			return cb_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_;
		}

		/// <summary>
		/// Wraps the response object and forwards it to the virtual method; this is the last of the
		/// Java-to-managed entry points for this class.
		/// </summary>
		static void n_VerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.VerifyUsernameAndPasswordResponse (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Peer-member table shared by every instance: it resolves the Java class by its JNI name
		/// once and caches method IDs under the "name.signature" keys used below.
		/// typeof(HealthSafeIdLogin) records which managed type counts as the declaring type when a
		/// call chooses virtual or non-virtual dispatch.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/HealthSafeIdLogin", typeof (HealthSafeIdLogin));

		/// <summary>
		/// Raw handle of the Java class, for code that needs the class reference itself; the
		/// peer-member table keeps that reference alive.
		/// </summary>
		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the shared table to the base object, so the inherited machinery uses this class's
		/// cached IDs.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The class and type the runtime treats as the boundary when deciding how to call Java for
		/// this object.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java instance that already exists, such as one returned
		/// from Java or one created on the Java side; transfer says whether this wrapper takes over
		/// the given reference.
		/// </summary>
		protected HealthSafeIdLogin (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/constructor[@name='HealthSafeIdLogin' and count(parameter)=5 and parameter[1][@type='HealthSafeIdLogin.HealthSafeIdLoginListener'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/synevan/healthsafeid/Tasks/HealthSafeIdLogin$HealthSafeIdLoginListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe HealthSafeIdLogin (global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener p0, string p1, string p2, string p3, string p4) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero Handle here means the Java side created the object and the runtime
			// attached the handle before running this constructor, so a second Java instance must
			// not be built.
			if (Handle != IntPtr.Zero)
				return;

			// Each string becomes a new local reference that the finally block deletes; deleting
			// it does not free a string the Java object stored, since that field holds its own
			// reference.
			IntPtr native_p1 =  global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 =  global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 =  global::Android.Runtime.JNIEnv.NewString (p3);
			IntPtr native_p4 =  global::Android.Runtime.JNIEnv.NewString (p4);
			try {
				// One slot per constructor parameter, in the order of the JNI signature; the
				// buffer lives only for this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [5];
				// A null listener becomes a null Java reference; otherwise the listener's existing
				// Java handle is passed, so no new reference is made for it.
				__args [0] = new JniArgumentValue ((p0  == null) ? IntPtr.Zero : (((global::Java.Lang.Object) p0).Handle));
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				// Allocates the Java object; passing this.GetType() lets a managed subclass get an
				// instance of its own Java class rather than of the base Java class.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/synevan/healthsafeid/Tasks/HealthSafeIdLogin$HealthSafeIdLoginListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this.GetType (), __args);
				// TransferLocalRef gives the new local reference to this wrapper, so it is not
				// deleted here.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the five arguments, only after SetHandle, so the
				// object being constructed is already bound to this managed peer.
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/synevan/healthsafeid/Tasks/HealthSafeIdLogin$HealthSafeIdLoginListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs whether or not construction throws, so all four string references are
				// released.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p4);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='cancelLogin' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelLogin", "()V", "GetCancelLoginHandler")]
		public virtual unsafe void CancelLogin ()
		{
			// Java method name and JNI signature joined by a dot; the table uses it as the cache
			// key for the method ID.
			const string __id = "cancelLogin.()V";
			try {
				// For an object of exactly this type the call is virtual; for a managed subclass
				// it is made non-virtually on this class, so an override that calls
				// base.CancelLogin() reaches the Java method instead of returning through
				// n_CancelLogin. null means no arguments.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='checkAuthorizationResponse' and count(parameter)=1 and parameter[1][@type='com.synevan.healthsafeid.Models.HSIDAuthApiResponse']]"
		[global::Android.Runtime.Register ("checkAuthorizationResponse", "(Lcom/synevan/healthsafeid/Models/HSIDAuthApiResponse;)V", "GetCheckAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Handler")]
		public virtual unsafe void CheckAuthorizationResponse (global::Com.Synevan.Healthsafeid.Models.HSIDAuthApiResponse p0)
		{
			// The signature takes one response object and returns void.
			const string __id = "checkAuthorizationResponse.(Lcom/synevan/healthsafeid/Models/HSIDAuthApiResponse;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// An object argument is passed as its existing handle, so no local reference is
				// created and nothing needs deleting afterwards.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='checkForRsaLockResponse' and count(parameter)=1 and parameter[1][@type='com.synevan.healthsafeid.Models.RsaLockResponse']]"
		[global::Android.Runtime.Register ("checkForRsaLockResponse", "(Lcom/synevan/healthsafeid/Models/RsaLockResponse;)V", "GetCheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_Handler")]
		public virtual unsafe void CheckForRsaLockResponse (global::Com.Synevan.Healthsafeid.Models.RsaLockResponse p0)
		{
			// Same pattern as CheckAuthorizationResponse with a lock-status response model.
			const string __id = "checkForRsaLockResponse.(Lcom/synevan/healthsafeid/Models/RsaLockResponse;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null response is sent to Java as a null reference.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='continueLogin' and count(parameter)=0]"
		[global::Android.Runtime.Register ("continueLogin", "()V", "GetContinueLoginHandler")]
		public virtual unsafe void ContinueLogin ()
		{
			// No arguments, so the call below passes null for the argument buffer.
			const string __id = "continueLogin.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='getHubEligiblePlansResponse' and count(parameter)=3 and parameter[1][@type='com.synevan.healthsafeid.Models.HubEligibilityResponse'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getHubEligiblePlansResponse", "(Lcom/synevan/healthsafeid/Models/HubEligibilityResponse;Ljava/lang/String;Ljava/lang/String;)V", "GetGetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void GetHubEligiblePlansResponse (global::Com.Synevan.Healthsafeid.Models.HubEligibilityResponse p0, string p1, string p2)
		{
			// Signature: one response object, two Strings, void result.
			const string __id = "getHubEligiblePlansResponse.(Lcom/synevan/healthsafeid/Models/HubEligibilityResponse;Ljava/lang/String;Ljava/lang/String;)V";
			// Each call makes two local references; the finally block deletes them, since a long
			// run of calls without deleting them would fill the thread's local reference table.
			IntPtr native_p1 =  global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p2 =  global::Android.Runtime.JNIEnv.NewString (p2);
			try {
				// Three slots in signature order: response handle, then the two string references.
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Deleted after the call returns, whether it succeeded or threw.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='getOIDCRefreshTokenWithParam' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getOIDCRefreshTokenWithParam", "(Ljava/lang/String;)V", "GetGetOIDCRefreshTokenWithParam_Ljava_lang_String_Handler")]
		public virtual unsafe void GetOIDCRefreshTokenWithParam (string p0)
		{
			// Signature: one String, void result.
			const string __id = "getOIDCRefreshTokenWithParam.(Ljava/lang/String;)V";
			// Converted before the try so the finally block can always delete it.
			IntPtr native_p0 =  global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='getUserProfileResponse' and count(parameter)=3 and parameter[1][@type='com.synevan.healthsafeid.Models.AccountRecoveryResponse'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
		[global::Android.Runtime.Register ("getUserProfileResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V", "GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler")]
		public virtual unsafe void GetUserProfileResponse (global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0, string p1, bool p2)
		{
			// Signature: response object, String, then boolean (Z), void result.
			const string __id = "getUserProfileResponse.(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V";
			IntPtr native_p1 =  global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				// The bool is stored by value as a Java boolean, so only p1 needs a reference and
				// cleanup.
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='invokeLoginPrefetch' and count(parameter)=0]"
		[global::Android.Runtime.Register ("invokeLoginPrefetch", "()V", "GetInvokeLoginPrefetchHandler")]
		public virtual unsafe void InvokeLoginPrefetch ()
		{
			// No arguments; the call works only through the cached method ID.
			const string __id = "invokeLoginPrefetch.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='performLoginWithUsername' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("performLoginWithUsername", "(Ljava/lang/String;Ljava/lang/String;)V", "GetPerformLoginWithUsername_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void PerformLoginWithUsername (string p0, string p1)
		{
			// Signature: two Strings, void result; p0 maps to the first Java parameter and p1 to
			// the second.
			const string __id = "performLoginWithUsername.(Ljava/lang/String;Ljava/lang/String;)V";
			IntPtr native_p0 =  global::Android.Runtime.JNIEnv.NewString (p0);
			IntPtr native_p1 =  global::Android.Runtime.JNIEnv.NewString (p1);
			try {
				// Two slots in the order p0, p1, matching the Java parameter order.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both references are released in the finally block once the Java call returns or
				// throws.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='startLogin' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startLogin", "()V", "GetStartLoginHandler")]
		public virtual unsafe void StartLogin ()
		{
			// No arguments; like the other calls, it goes through the shared table.
			const string __id = "startLogin.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='verifyHsidAccountConfirmationResponse' and count(parameter)=1 and parameter[1][@type='com.synevan.healthsafeid.Models.VerifyEmailAndPhoneResponse']]"
		[global::Android.Runtime.Register ("verifyHsidAccountConfirmationResponse", "(Lcom/synevan/healthsafeid/Models/VerifyEmailAndPhoneResponse;)V", "GetVerifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_Handler")]
		public virtual unsafe void VerifyHsidAccountConfirmationResponse (global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse p0)
		{
			// Signature: one response object, void result.
			const string __id = "verifyHsidAccountConfirmationResponse.(Lcom/synevan/healthsafeid/Models/VerifyEmailAndPhoneResponse;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the existing handle, or a null reference when p0 is null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='HealthSafeIdLogin']/method[@name='verifyUsernameAndPasswordResponse' and count(parameter)=1 and parameter[1][@type='com.synevan.healthsafeid.Models.HSIDSiteminderXMLResponse']]"
		[global::Android.Runtime.Register ("verifyUsernameAndPasswordResponse", "(Lcom/synevan/healthsafeid/Models/HSIDSiteminderXMLResponse;)V", "GetVerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_Handler")]
		public virtual unsafe void VerifyUsernameAndPasswordResponse (global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse p0)
		{
			// Signature: one response object, void result.
			const string __id = "verifyUsernameAndPasswordResponse.(Lcom/synevan/healthsafeid/Models/HSIDSiteminderXMLResponse;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Passes the existing handle, or a null reference when p0 is null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Managed view of a Java object that implements the listener interface. When such an
		/// object reaches managed code without a managed peer, the runtime wraps it in this class,
		/// which the interface's Register attribute names, and each interface method calls the
		/// matching Java method on it.
		/// </summary>
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/HealthSafeIdLogin$HealthSafeIdLoginListener", DoNotGenerateAcw=true)]
		internal class IHealthSafeIdLoginListenerInvoker : global::Java.Lang.Object, IHealthSafeIdLoginListener {
			/// <summary>
			/// Separate peer table for the Java interface type; its class handle serves the
			/// instance check in Validate.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/HealthSafeIdLogin$HealthSafeIdLoginListener", typeof (IHealthSafeIdLoginListenerInvoker));

			/// <summary>
			/// Handle of the interface class itself, kept apart from the instance field class_ref
			/// that holds the wrapped object's own class.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the instance field class_ref, the wrapped object's concrete Java class;
			/// inside this class that field hides the outer static class_ref.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Global reference to the wrapped object's runtime class, made in the constructor and
			/// freed in Dispose; method IDs below are looked up on it.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Returns the managed listener for a handle, reusing an existing peer when there is
			/// one.
			/// </summary>
			public static global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor takes the handle, so a reference of the wrong type
			/// is refused with an InvalidCastException naming its actual Java class, before any
			/// wrapper is built.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!Android.Runtime.JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
								Android.Runtime.JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Tasks.HealthSafeIdLogin.HealthSafeIdLoginListener"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference before the base disposal.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				// Zeroing the field makes a second Dispose skip the delete.
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Validate checks the handle first, then the base takes it, and only then is Handle
			/// usable for the class lookup below.
			/// </summary>
			public IHealthSafeIdLoginListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				// A local class reference would lapse when the current JNI frame ends, so it is
				// promoted to a global one for the life of this invoker.
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				// The local reference is no longer needed once the global one exists.
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate for the accountLockedResponse callback from Java, built once on first use.
			/// </summary>
			static Delegate cb_accountLockedResponse_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Named, together with the invoker type, by the Register attribute on the interface
			/// method, so the runtime can bind it for a managed class that implements the
			/// interface.
			/// </summary>
			static Delegate GetAccountLockedResponse_Ljava_lang_String_Handler ()
			{
				if (cb_accountLockedResponse_Ljava_lang_String_ == null)
					cb_accountLockedResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AccountLockedResponse_Ljava_lang_String_);
				return cb_accountLockedResponse_Ljava_lang_String_;
			}

			/// <summary>
			/// Java-to-managed path: resolves the managed listener for the receiver and calls it
			/// through the interface, so any managed implementation receives the callback.
			/// </summary>
			static void n_AccountLockedResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.AccountLockedResponse (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per invoker; zero means it has not been looked up yet.
			/// </summary>
			IntPtr id_accountLockedResponse_Ljava_lang_String_;
			public unsafe void AccountLockedResponse (string p0)
			{
				// Looked up on the concrete class in class_ref rather than on the interface, on
				// the first call only.
				if (id_accountLockedResponse_Ljava_lang_String_ == IntPtr.Zero)
					id_accountLockedResponse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "accountLockedResponse", "(Ljava/lang/String;)V");
				// Managed-to-Java path: the string becomes a local reference, goes through a
				// one-slot JValue buffer, and is deleted right after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_accountLockedResponse_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			/// <summary>
			/// Delegate for the failedLoginResponse callback, built once on first use.
			/// </summary>
			static Delegate cb_failedLoginResponse_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetFailedLoginResponse_Ljava_lang_String_Handler ()
			{
				if (cb_failedLoginResponse_Ljava_lang_String_ == null)
					cb_failedLoginResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_FailedLoginResponse_Ljava_lang_String_);
				return cb_failedLoginResponse_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the one string and calls the managed listener through the interface.
			/// </summary>
			static void n_FailedLoginResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.FailedLoginResponse (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached method ID for failedLoginResponse; zero until first use.
			/// </summary>
			IntPtr id_failedLoginResponse_Ljava_lang_String_;
			public unsafe void FailedLoginResponse (string p0)
			{
				if (id_failedLoginResponse_Ljava_lang_String_ == IntPtr.Zero)
					id_failedLoginResponse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "failedLoginResponse", "(Ljava/lang/String;)V");
				// The local reference created here is released after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_failedLoginResponse_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			/// <summary>
			/// Delegate for incompleteAccountResponse, whose Java signature is three Strings.
			/// </summary>
			static Delegate cb_incompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetIncompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_incompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_incompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_IncompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
				return cb_incompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the three strings in signature order before the interface call.
			/// </summary>
			static void n_IncompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
			{
				global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				__this.IncompleteAccountResponse (p0, p1, p2);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached method ID for incompleteAccountResponse; zero until first use.
			/// </summary>
			IntPtr id_incompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			public unsafe void IncompleteAccountResponse (string p0, string p1, string p2)
			{
				if (id_incompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_incompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "incompleteAccountResponse", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				// Three slots in the order p0, p1, p2 of the Java signature.
				JValue* __args = stackalloc JValue [3];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_incompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
				// All three local references are released once the call returns.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}

			/// <summary>
			/// Delegate for the argument-free invalidUsernameOrPasswordResponse callback.
			/// </summary>
			static Delegate cb_invalidUsernameOrPasswordResponse;
#pragma warning disable 0169
			static Delegate GetInvalidUsernameOrPasswordResponseHandler ()
			{
				if (cb_invalidUsernameOrPasswordResponse == null)
					cb_invalidUsernameOrPasswordResponse = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_InvalidUsernameOrPasswordResponse);
				return cb_invalidUsernameOrPasswordResponse;
			}

			/// <summary>
			/// Only the receiver needs converting before the interface call.
			/// </summary>
			static void n_InvalidUsernameOrPasswordResponse (IntPtr jnienv, IntPtr native__this)
			{
				global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				__this.InvalidUsernameOrPasswordResponse ();
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached method ID for invalidUsernameOrPasswordResponse; zero until first use.
			/// </summary>
			IntPtr id_invalidUsernameOrPasswordResponse;
			/// <summary>
			/// No arguments, so no buffer is needed and the method is not marked unsafe.
			/// </summary>
			public void InvalidUsernameOrPasswordResponse ()
			{
				if (id_invalidUsernameOrPasswordResponse == IntPtr.Zero)
					id_invalidUsernameOrPasswordResponse = JNIEnv.GetMethodID (class_ref, "invalidUsernameOrPasswordResponse", "()V");
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_invalidUsernameOrPasswordResponse);
			}

			/// <summary>
			/// Delegate for noEligiblePlansFoundResponse, which takes one String.
			/// </summary>
			static Delegate cb_noEligiblePlansFoundResponse_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetNoEligiblePlansFoundResponse_Ljava_lang_String_Handler ()
			{
				if (cb_noEligiblePlansFoundResponse_Ljava_lang_String_ == null)
					cb_noEligiblePlansFoundResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_NoEligiblePlansFoundResponse_Ljava_lang_String_);
				return cb_noEligiblePlansFoundResponse_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts the string and calls the managed listener through the interface.
			/// </summary>
			static void n_NoEligiblePlansFoundResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.NoEligiblePlansFoundResponse (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached method ID for noEligiblePlansFoundResponse; zero until first use.
			/// </summary>
			IntPtr id_noEligiblePlansFoundResponse_Ljava_lang_String_;
			public unsafe void NoEligiblePlansFoundResponse (string p0)
			{
				if (id_noEligiblePlansFoundResponse_Ljava_lang_String_ == IntPtr.Zero)
					id_noEligiblePlansFoundResponse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "noEligiblePlansFoundResponse", "(Ljava/lang/String;)V");
				// One local reference, released after the call.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_noEligiblePlansFoundResponse_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			/// <summary>
			/// Delegate for successfulLoginResponse, whose Java signature is five Strings.
			/// </summary>
			static Delegate cb_successfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Seven-parameter delegate type: environment, receiver, then the five string
			/// references.
			/// </summary>
			static Delegate GetSuccessfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
			{
				if (cb_successfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
					cb_successfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SuccessfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
				return cb_successfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			}

			/// <summary>
			/// Converts all five strings in signature order, then makes one interface call.
			/// </summary>
			static void n_SuccessfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4)
			{
				global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin.IHealthSafeIdLoginListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
				string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
				string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
				string p4 = global::Android.Runtime.JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
				__this.SuccessfulLoginResponse (p0, p1, p2, p3, p4);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached method ID for successfulLoginResponse; zero until first use.
			/// </summary>
			IntPtr id_successfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
			public unsafe void SuccessfulLoginResponse (string p0, string p1, string p2, string p3, string p4)
			{
				if (id_successfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
					id_successfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "successfulLoginResponse", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				IntPtr native_p1 = JNIEnv.NewString (p1);
				IntPtr native_p2 = JNIEnv.NewString (p2);
				IntPtr native_p3 = JNIEnv.NewString (p3);
				IntPtr native_p4 = JNIEnv.NewString (p4);
				// Five slots in the order p0 to p4 of the Java signature.
				JValue* __args = stackalloc JValue [5];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				__args [2] = new JValue (native_p2);
				__args [3] = new JValue (native_p3);
				__args [4] = new JValue (native_p4);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_successfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_, __args);
				// Each of the five local references is released after the call.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
			}

		}

		/// <summary>
		/// A Java class under the mono/ prefix whose instances forward each listener callback to
		/// this object, which raises it as a managed event; managed code can then subscribe to
		/// events instead of implementing the interface.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/synevan/healthsafeid/Tasks/HealthSafeIdLogin_HealthSafeIdLoginListenerImplementor")]
		internal sealed class IHealthSafeIdLoginListenerImplementor : global::Java.Lang.Object, IHealthSafeIdLoginListener {

			/// <summary>
			/// Passed as the sender of every raised event; set once in the constructor.
			/// </summary>
			object sender;

			/// <summary>
			/// The base constructor receives a newly allocated Java instance and takes over its
			/// local reference.
			/// </summary>
			public IHealthSafeIdLoginListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/synevan/healthsafeid/Tasks/HealthSafeIdLogin_HealthSafeIdLoginListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				// Runs the Java no-argument constructor on the instance the base constructor took.
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// Assigned only after the Java object is fully constructed.
				this.sender = sender;
			}

			/// <summary>
			/// One public delegate field per listener method; null means no subscriber, and the
			/// matching callback then does nothing.
			/// </summary>
			public EventHandler<AccountLockedResponseEventArgs> AccountLockedResponseHandler;
			public EventHandler<FailedLoginResponseEventArgs> FailedLoginResponseHandler;
			public EventHandler<IncompleteAccountResponseEventArgs> IncompleteAccountResponseHandler;
			/// <summary>
			/// The argument-free callback uses plain EventHandler and is raised with a new empty
			/// EventArgs.
			/// </summary>
			public EventHandler InvalidUsernameOrPasswordResponseHandler;
			public EventHandler<NoEligiblePlansFoundResponseEventArgs> NoEligiblePlansFoundResponseHandler;
			public EventHandler<SuccessfulLoginResponseEventArgs> SuccessfulLoginResponseHandler;

			public void AccountLockedResponse (string p0)
			{
				// The field is copied to a local before the null check, so a handler removed on
				// another thread between the check and the call cannot cause a
				// NullReferenceException.
				var __h = AccountLockedResponseHandler;
				if (__h != null)
					__h (sender, new AccountLockedResponseEventArgs (p0));
			}

			public void FailedLoginResponse (string p0)
			{
				// Same copy-then-check pattern; the string reaches subscribers as P0.
				var __h = FailedLoginResponseHandler;
				if (__h != null)
					__h (sender, new FailedLoginResponseEventArgs (p0));
			}

			public void IncompleteAccountResponse (string p0, string p1, string p2)
			{
				// The three strings reach subscribers as P0, P1 and P2, in the Java argument
				// order.
				var __h = IncompleteAccountResponseHandler;
				if (__h != null)
					__h (sender, new IncompleteAccountResponseEventArgs (p0, p1, p2));
			}

			public void InvalidUsernameOrPasswordResponse ()
			{
				// Same copy-then-check pattern for the argument-free callback.
				var __h = InvalidUsernameOrPasswordResponseHandler;
				if (__h != null)
					__h (sender, new EventArgs ());
			}

			public void NoEligiblePlansFoundResponse (string p0)
			{
				// The string reaches subscribers as P0.
				var __h = NoEligiblePlansFoundResponseHandler;
				if (__h != null)
					__h (sender, new NoEligiblePlansFoundResponseEventArgs (p0));
			}

			public void SuccessfulLoginResponse (string p0, string p1, string p2, string p3, string p4)
			{
				// The five strings reach subscribers as P0 to P4, in the Java argument order.
				var __h = SuccessfulLoginResponseHandler;
				if (__h != null)
					__h (sender, new SuccessfulLoginResponseEventArgs (p0, p1, p2, p3, p4));
			}

			/// <summary>
			/// True only when all six handler fields are null, that is, when no event on this
			/// implementor has a subscriber.
			/// </summary>
			internal static bool __IsEmpty (IHealthSafeIdLoginListenerImplementor value) {
				return
					value.AccountLockedResponseHandler == null && 
					value.FailedLoginResponseHandler == null && 
					value.IncompleteAccountResponseHandler == null && 
					value.InvalidUsernameOrPasswordResponseHandler == null && 
					value.NoEligiblePlansFoundResponseHandler == null && 
					value.SuccessfulLoginResponseHandler == null;
			}
		}

		/// <summary>
		/// The third string names the invoker type used to wrap Java objects that implement the
		/// interface; each method's Register names its handler as "method:type, assembly" so the
		/// runtime finds the n_ callbacks on the invoker.
		/// </summary>
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/HealthSafeIdLogin$HealthSafeIdLoginListener", "", "Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin/IHealthSafeIdLoginListenerInvoker")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("CustomRules", "JI0017:DoNotDeriveFromJavaIdentifiers", Justification="This is a nested Java interface.")]
		#region "IHealthSafeIdLoginListener"
		public interface IHealthSafeIdLoginListener : IJavaObject {
			/// <summary>
			/// Takes one String; the implementor raises it as an event with a single string
			/// argument.
			/// </summary>
			[global::Android.Runtime.Register ("accountLockedResponse", "(Ljava/lang/String;)V", "GetAccountLockedResponse_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin/IHealthSafeIdLoginListenerInvoker, AndroidHSIDLibrary")]
			void AccountLockedResponse (string p0);

			[global::Android.Runtime.Register ("failedLoginResponse", "(Ljava/lang/String;)V", "GetFailedLoginResponse_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin/IHealthSafeIdLoginListenerInvoker, AndroidHSIDLibrary")]
			void FailedLoginResponse (string p0);

			/// <summary>
			/// Three Strings, kept in the same order by the invoker and the event arguments.
			/// </summary>
			[global::Android.Runtime.Register ("incompleteAccountResponse", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetIncompleteAccountResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin/IHealthSafeIdLoginListenerInvoker, AndroidHSIDLibrary")]
			void IncompleteAccountResponse (string p0, string p1, string p2);

			/// <summary>
			/// The only listener method without arguments.
			/// </summary>
			[global::Android.Runtime.Register ("invalidUsernameOrPasswordResponse", "()V", "GetInvalidUsernameOrPasswordResponseHandler:Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin/IHealthSafeIdLoginListenerInvoker, AndroidHSIDLibrary")]
			void InvalidUsernameOrPasswordResponse ();

			[global::Android.Runtime.Register ("noEligiblePlansFoundResponse", "(Ljava/lang/String;)V", "GetNoEligiblePlansFoundResponse_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin/IHealthSafeIdLoginListenerInvoker, AndroidHSIDLibrary")]
			void NoEligiblePlansFoundResponse (string p0);

			/// <summary>
			/// Five Strings in signature order; the implementor exposes them as P0 to P4.
			/// </summary>
			[global::Android.Runtime.Register ("successfulLoginResponse", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSuccessfulLoginResponse_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Tasks.HealthSafeIdLogin/IHealthSafeIdLoginListenerInvoker, AndroidHSIDLibrary")]
			void SuccessfulLoginResponse (string p0, string p1, string p2, string p3, string p4);

		}
		#endregion

		#region "Event classes."
		/// <summary>
		/// Carries the one string argument of accountLockedResponse to event subscribers; it cannot
		/// be changed after construction.
		/// </summary>
		public class AccountLockedResponseEventArgs : global::System.EventArgs
		{
			public AccountLockedResponseEventArgs (string p0)
			{
				this.p0 = p0;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries the one string argument of failedLoginResponse to subscribers; read-only once
		/// built.
		/// </summary>
		public class FailedLoginResponseEventArgs : global::System.EventArgs
		{
			public FailedLoginResponseEventArgs (string p0)
			{
				this.p0 = p0;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries the three string arguments of incompleteAccountResponse; P0, P1 and P2 follow
		/// the Java parameter order.
		/// </summary>
		public class IncompleteAccountResponseEventArgs : global::System.EventArgs
		{
			public IncompleteAccountResponseEventArgs (string p0, string p1, string p2)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}

			string p2;
			public string P2 {
				get { return p2; }
			}
		}

		/// <summary>
		/// Carries the one string argument of noEligiblePlansFoundResponse to subscribers;
		/// read-only once built.
		/// </summary>
		public class NoEligiblePlansFoundResponseEventArgs : global::System.EventArgs
		{
			public NoEligiblePlansFoundResponseEventArgs (string p0)
			{
				this.p0 = p0;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Carries the five string arguments of successfulLoginResponse; P0 to P4 map in order to
		/// the first to fifth Java parameters, and none can be changed after construction.
		/// </summary>
		public class SuccessfulLoginResponseEventArgs : global::System.EventArgs
		{
			public SuccessfulLoginResponseEventArgs (string p0, string p1, string p2, string p3, string p4)
			{
				this.p0 = p0;
				this.p1 = p1;
				this.p2 = p2;
				this.p3 = p3;
				this.p4 = p4;
			}

			string p0;
			public string P0 {
				get { return p0; }
			}

			string p1;
			public string P1 {
				get { return p1; }
			}

			string p2;
			public string P2 {
				get { return p2; }
			}

			string p3;
			public string P3 {
				get { return p3; }
			}

			string p4;
			public string P4 {
				get { return p4; }
			}
		}
		#endregion
	}
}
#pragma warning restore 1591
