/*
 * Binds a Java class into .NET so managed code can construct it and call its SSO, EULA and
 * eligibility methods, and so Java can call back into managed overrides of them. Each Java method
 * has a managed virtual method that marshals its arguments into JNI values and invokes the Java
 * method through the shared _members table. A static n_ method and its cached delegate handle the
 * opposite direction: they resolve the managed peer from the Java handle and call that virtual
 * method. The nested listener interface comes with an invoker, which wraps a Java implementation
 * for managed callers, and an implementor, which turns Java callbacks into a .NET event.
 */
using System;
using Android.Runtime;
using Com.Synevan.Healthsafeid.Interfaces;
using Com.Synevan.Healthsafeid.Models;
using Java.Interop;
using Java.Lang;
using Object = Java.Lang.Object;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']"
	[global::Android.Runtime.Register("com/synevan/healthsafeid/Tasks/EmployerSSO", DoNotGenerateAcw = true)]
	public class EmployerSSO : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Tasks.FinishLogin.IFinishLoginListener, global::Com.Synevan.Healthsafeid.Tasks.GetHubEligiblePlans.IGetHubEligiblePlansResponseListener
	{

		/// <summary>
		/// Returns the JNI class handle held by the shared peer table. The new modifier hides the
		/// base member of the same name.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returning _members makes the base class resolve fields and methods against this Java
		/// class instead of java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base class which Java class and which managed
		/// type this wrapper binds, so calls made on a managed subclass can be told apart from
		/// calls on this exact type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists. The transfer argument tells the base class
		/// whether it now owns the JNI reference it is given.
		/// </summary>
		protected EmployerSSO (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// One peer table per type, keyed by the Java class name. It must match the Register
		/// attribute, or every lookup through it fails.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/EmployerSSO", typeof (global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/constructor[@name='EmployerSSO' and count(parameter)=8 and parameter[1][@type='android.support.v4.app.FragmentActivity'] and parameter[2][@type='com.synevan.healthsafeid.Interfaces.HSIDLoginListener'] and parameter[3][@type='com.synevan.healthsafeid.Tasks.EmployerSSO.EmployerSSOResponseListener'] and parameter[4][@type='boolean'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='java.lang.String'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Landroid/support/v4/app/FragmentActivity;Lcom/synevan/healthsafeid/Interfaces/HSIDLoginListener;Lcom/synevan/healthsafeid/Tasks/EmployerSSO$EmployerSSOResponseListener;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe EmployerSSO (global::Android.Support.V4.App.FragmentActivity p0, global::Com.Synevan.Healthsafeid.Interfaces.IHSIDLoginListener p1, global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO.IEmployerSSOResponseListener p2, bool p3, string p4, string p5, string p6, string p7) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means this object is already bound to a Java instance, so
			// returning here avoids creating a second Java object for the same managed peer.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference here. All four are released in the finally
			// block, whatever the constructor does.
			IntPtr native_p4 = global::Android.Runtime.JNIEnv.NewString (p4);
			IntPtr native_p5 = global::Android.Runtime.JNIEnv.NewString (p5);
			IntPtr native_p6 = global::Android.Runtime.JNIEnv.NewString (p6);
			IntPtr native_p7 = global::Android.Runtime.JNIEnv.NewString (p7);
			try {
				// Eight slots, filled in the exact order of the constructor signature string.
				// Reordering them would pass arguments to the wrong Java parameters.
				JniArgumentValue* __args = stackalloc JniArgumentValue [8];
				// A null managed object is passed as a zero handle, which Java receives as null.
				// The same rule applies to the next two arguments.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				// The bool is passed directly as the Java boolean, which is Z in the signature.
				__args [3] = new JniArgumentValue (p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (native_p5);
				__args [6] = new JniArgumentValue (native_p6);
				__args [7] = new JniArgumentValue (native_p7);
				// Allocates the Java object. Passing this.GetType() lets the created Java object
				// match the runtime managed type rather than always this base type.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Landroid/support/v4/app/FragmentActivity;Lcom/synevan/healthsafeid/Interfaces/HSIDLoginListener;Lcom/synevan/healthsafeid/Tasks/EmployerSSO$EmployerSSOResponseListener;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this.GetType (), __args);
				// Binds the new handle to this wrapper. TransferLocalRef hands the local reference
				// over so the wrapper manages its lifetime from here on.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor with the same argument array on the instance that was
				// just bound.
				_members.InstanceMethods.FinishCreateInstance ("(Landroid/support/v4/app/FragmentActivity;Lcom/synevan/healthsafeid/Interfaces/HSIDLoginListener;Lcom/synevan/healthsafeid/Tasks/EmployerSSO$EmployerSSOResponseListener;ZLjava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Runs even if construction throws, so the four string local references never
				// outlive this call.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p4);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p5);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p6);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p7);
			}
		}

		/// <summary>
		/// Holds the delegate once it is built, so repeated registration reuses a single instance.
		/// </summary>
		static Delegate cb_cancelSSO;
#pragma warning disable 0169
		/// <summary>
		/// Named in the Register attribute of CancelSSO. The runtime calls it to get the native
		/// callback when a managed subclass overrides cancelSSO.
		/// </summary>
		static Delegate GetCancelSSOHandler ()
		{
			if (cb_cancelSSO == null)
				cb_cancelSSO = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelSSO);
			return cb_cancelSSO;
		}

		/// <summary>
		/// Entry point for calls coming from Java. DoNotTransfer is used because the handle belongs
		/// to the JNI call frame, not the wrapper. The call is virtual, so an override runs.
		/// </summary>
		static void n_CancelSSO (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CancelSSO ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/method[@name='cancelSSO' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelSSO", "()V", "GetCancelSSOHandler")]
		public virtual unsafe void CancelSSO ()
		{
			// The key joins the Java method name and its JNI signature with a dot. Null is passed
			// because the method takes no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("cancelSSO.()V", this, null);
		}

		static Delegate cb_eulaAcceptClicked_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Lazily builds the Java-to-managed delegate for eulaAcceptClicked. The PPL marshal shape
		/// is two pointers plus one object reference.
		/// </summary>
		static Delegate GetEulaAcceptClicked_Ljava_lang_String_Handler ()
		{
			if (cb_eulaAcceptClicked_Ljava_lang_String_ == null)
				cb_eulaAcceptClicked_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_EulaAcceptClicked_Ljava_lang_String_);
			return cb_eulaAcceptClicked_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the Java string into a managed string without taking ownership, then dispatches
		/// to the virtual EulaAcceptClicked.
		/// </summary>
		static void n_EulaAcceptClicked_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.EulaAcceptClicked (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/method[@name='eulaAcceptClicked' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("eulaAcceptClicked", "(Ljava/lang/String;)V", "GetEulaAcceptClicked_Ljava_lang_String_Handler")]
		public virtual unsafe void EulaAcceptClicked (string p0)
		{
			// The string local reference is created before the try, so the finally block can
			// always delete it once the Java call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("eulaAcceptClicked.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_getHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Same caching pattern as the other handlers, here for a method with three reference
		/// arguments: the PPLLL shape.
		/// </summary>
		static Delegate GetGetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_getHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_getHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_GetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_);
			return cb_getHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Resolves the response object and both strings from their JNI handles without taking
		/// ownership, then passes them to the virtual method.
		/// </summary>
		static void n_GetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.HubEligibilityResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.HubEligibilityResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.GetHubEligiblePlansResponse (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/method[@name='getHubEligiblePlansResponse' and count(parameter)=3 and parameter[1][@type='com.synevan.healthsafeid.Models.HubEligibilityResponse'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("getHubEligiblePlansResponse", "(Lcom/synevan/healthsafeid/Models/HubEligibilityResponse;Ljava/lang/String;Ljava/lang/String;)V", "GetGetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void GetHubEligiblePlansResponse (global::Com.Synevan.Healthsafeid.Models.HubEligibilityResponse p0, string p1, string p2)
		{
			// Only the two strings need new local references. The response object already has its
			// own handle.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null response is sent as a zero handle.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : p0.Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("getHubEligiblePlansResponse.(Lcom/synevan/healthsafeid/Models/HubEligibilityResponse;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Both string references are released here on success and on failure.
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate cb_hideLoadingIndicator;
#pragma warning disable 0169
		/// <summary>
		/// Builds and caches the callback delegate for hideLoadingIndicator the first time the
		/// runtime asks for it.
		/// </summary>
		static Delegate GetHideLoadingIndicatorHandler ()
		{
			if (cb_hideLoadingIndicator == null)
				cb_hideLoadingIndicator = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_HideLoadingIndicator);
			return cb_hideLoadingIndicator;
		}

		/// <summary>
		/// Looks up the managed peer from the Java this pointer and forwards to
		/// HideLoadingIndicator.
		/// </summary>
		static void n_HideLoadingIndicator (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.HideLoadingIndicator ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/method[@name='hideLoadingIndicator' and count(parameter)=0]"
		[global::Android.Runtime.Register ("hideLoadingIndicator", "()V", "GetHideLoadingIndicatorHandler")]
		public virtual unsafe void HideLoadingIndicator ()
		{
			// Takes no arguments, so no marshalling or cleanup is needed around the call.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("hideLoadingIndicator.()V", this, null);
		}

		static Delegate cb_saveUsernameAndPassword;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate used when Java calls saveUsernameAndPassword on a managed subclass.
		/// </summary>
		static Delegate GetSaveUsernameAndPasswordHandler ()
		{
			if (cb_saveUsernameAndPassword == null)
				cb_saveUsernameAndPassword = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SaveUsernameAndPassword);
			return cb_saveUsernameAndPassword;
		}

		/// <summary>
		/// Forwards the Java call to the managed virtual method.
		/// </summary>
		static void n_SaveUsernameAndPassword (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SaveUsernameAndPassword ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/method[@name='saveUsernameAndPassword' and count(parameter)=0]"
		[global::Android.Runtime.Register ("saveUsernameAndPassword", "()V", "GetSaveUsernameAndPasswordHandler")]
		public virtual unsafe void SaveUsernameAndPassword ()
		{
			// Invokes the parameterless Java method on this object.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("saveUsernameAndPassword.()V", this, null);
		}

		static Delegate cb_showFullEULAOrPrivacyPolicy_Ljava_lang_String_;
#pragma warning disable 0169
		/// <summary>
		/// Caches the delegate for the single-string showFullEULAOrPrivacyPolicy callback.
		/// </summary>
		static Delegate GetShowFullEULAOrPrivacyPolicy_Ljava_lang_String_Handler ()
		{
			if (cb_showFullEULAOrPrivacyPolicy_Ljava_lang_String_ == null)
				cb_showFullEULAOrPrivacyPolicy_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ShowFullEULAOrPrivacyPolicy_Ljava_lang_String_);
			return cb_showFullEULAOrPrivacyPolicy_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the string argument and dispatches to the managed override.
		/// </summary>
		static void n_ShowFullEULAOrPrivacyPolicy_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ShowFullEULAOrPrivacyPolicy (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/method[@name='showFullEULAOrPrivacyPolicy' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("showFullEULAOrPrivacyPolicy", "(Ljava/lang/String;)V", "GetShowFullEULAOrPrivacyPolicy_Ljava_lang_String_Handler")]
		public virtual unsafe void ShowFullEULAOrPrivacyPolicy (string p0)
		{
			// Same create, call, delete pattern as EulaAcceptClicked, applied to the EULA or
			// privacy-policy string.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("showFullEULAOrPrivacyPolicy.(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_startSSO;
#pragma warning disable 0169
		/// <summary>
		/// Caches the callback delegate for startSSO.
		/// </summary>
		static Delegate GetStartSSOHandler ()
		{
			if (cb_startSSO == null)
				cb_startSSO = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartSSO);
			return cb_startSSO;
		}

		/// <summary>
		/// Forwards a Java startSSO call to the managed virtual method, so an override runs.
		/// </summary>
		static void n_StartSSO (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartSSO ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/method[@name='startSSO' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startSSO", "()V", "GetStartSSOHandler")]
		public virtual unsafe void StartSSO ()
		{
			// Invokes the Java startSSO method with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("startSSO.()V", this, null);
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/interface[@name='EmployerSSOResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/EmployerSSO$EmployerSSOResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.EmployerSSO/IEmployerSSOResponseListenerInvoker")]
		public interface IEmployerSSOResponseListener : IJavaObject, IDisposable
		{

			// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='EmployerSSO']/interface[@name='EmployerSSOResponseListener']/method[@name='showFullEULAOrPrivacyPolicy' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("showFullEULAOrPrivacyPolicy", "(Ljava/lang/String;)V", "GetShowFullEULAOrPrivacyPolicy_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Tasks.EmployerSSO/IEmployerSSOResponseListenerInvoker, AndroidHSIDLibrary")]
			void ShowFullEULAOrPrivacyPolicy (string p0);

		}

		/// <summary>
		/// Used when Java hands managed code an object that implements the listener interface.
		/// Calls on it are forwarded to that Java object.
		/// </summary>
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/EmployerSSO$EmployerSSOResponseListener", DoNotGenerateAcw=true)]
		internal class IEmployerSSOResponseListenerInvoker : global::Java.Lang.Object, IEmployerSSOResponseListener {

			/// <summary>
			/// Global reference to the concrete Java class of the wrapped object. It is created in
			/// the constructor, used for method lookups, and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Peer table for the interface type itself.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/EmployerSSO$EmployerSSOResponseListener", typeof (IEmployerSSOResponseListenerInvoker));

			/// <summary>
			/// Handle of the interface class, used by Validate for the instance-of check.
			/// </summary>
			static IntPtr java_class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Returns the concrete class rather than the interface, so method IDs resolve against
			/// the real implementation.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Returns the managed listener for a Java handle, reusing an existing peer where the
			/// runtime has one.
			/// </summary>
			public static IEmployerSSOResponseListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IEmployerSSOResponseListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle whose object does not implement the
			/// interface is rejected with InvalidCastException before anything is wrapped.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Tasks.EmployerSSO.EmployerSSOResponseListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the global class reference once. Zeroing it afterwards makes a second
			/// Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (class_ref);
				class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// The class reference is fetched as a local reference and promoted to a global one, so
			/// it stays valid after the current JNI frame. The local reference is then deleted at
			/// once.
			/// </summary>
			public IEmployerSSOResponseListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			static Delegate cb_showFullEULAOrPrivacyPolicy_Ljava_lang_String_;
#pragma warning disable 0169
			/// <summary>
			/// Caches the delegate that lets Java call into a managed listener through this invoker
			/// registration.
			/// </summary>
			static Delegate GetShowFullEULAOrPrivacyPolicy_Ljava_lang_String_Handler ()
			{
				if (cb_showFullEULAOrPrivacyPolicy_Ljava_lang_String_ == null)
					cb_showFullEULAOrPrivacyPolicy_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ShowFullEULAOrPrivacyPolicy_Ljava_lang_String_);
				return cb_showFullEULAOrPrivacyPolicy_Ljava_lang_String_;
			}

			/// <summary>
			/// Resolves the managed listener and forwards the converted string to it.
			/// </summary>
			static void n_ShowFullEULAOrPrivacyPolicy_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO.IEmployerSSOResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.EmployerSSO.IEmployerSSOResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.ShowFullEULAOrPrivacyPolicy (p0);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID cached per instance. It starts at zero and is filled on the first call.
			/// </summary>
			IntPtr id_showFullEULAOrPrivacyPolicy_Ljava_lang_String_;
			public unsafe void ShowFullEULAOrPrivacyPolicy (string p0)
			{
				// Looked up on the concrete class held in class_ref, not on the interface.
				if (id_showFullEULAOrPrivacyPolicy_Ljava_lang_String_ == IntPtr.Zero)
					id_showFullEULAOrPrivacyPolicy_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "showFullEULAOrPrivacyPolicy", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				// Single argument slot holding the string local reference.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// Calls straight through the raw JNI handle on the wrapped Java object.
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_showFullEULAOrPrivacyPolicy_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

		}

		/// <summary>
		/// Carries the string argument of showFullEULAOrPrivacyPolicy to the event subscribers.
		/// </summary>
		public class EmployerSSOResponseEventArgs : global::System.EventArgs
		{

			string p0;

			public EmployerSSOResponseEventArgs (string p0)
			{
				this.p0 = p0;
			}

			public string P0 {
				get { return p0; }
			}
		}

		/// <summary>
		/// Managed listener with its own Java peer class. Java calls showFullEULAOrPrivacyPolicy on
		/// it, and the call reaches the .NET handler.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/synevan/healthsafeid/Tasks/EmployerSSO_EmployerSSOResponseListenerImplementor")]
		internal sealed class IEmployerSSOResponseListenerImplementor : global::Java.Lang.Object, IEmployerSSOResponseListener {

			/// <summary>
			/// Passed unchanged as the sender of every raised event.
			/// </summary>
			object sender;

			/// <summary>
			/// Multicast delegate, so several subscribers can be combined into it. It is null when
			/// none are attached.
			/// </summary>
			public EventHandler<EmployerSSOResponseEventArgs> Handler;

			/// <summary>
			/// Creates the Java peer through its no-argument constructor, and the base class takes
			/// over the local reference. FinishCreateInstance then runs the Java constructor once
			/// the managed peer is bound.
			/// </summary>
			public IEmployerSSOResponseListenerImplementor (object sender)
				: base (
			global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/synevan/healthsafeid/Tasks/EmployerSSO_EmployerSSOResponseListenerImplementor", "()V"),
			JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

#pragma warning disable 0169
			public void ShowFullEULAOrPrivacyPolicy (string p0)
			{
				// Copied to a local first, so a subscriber removed between the null check and the
				// call cannot cause a null invocation. With no subscribers, the callback does
				// nothing.
				var __h = Handler;
				if (__h != null)
					__h (sender, new EmployerSSOResponseEventArgs (p0));
			}
#pragma warning restore 0169

			/// <summary>
			/// Reports whether any handler is still attached to the given implementor.
			/// </summary>
			internal static bool __IsEmpty (IEmployerSSOResponseListenerImplementor value)
			{
				return value.Handler == null;
			}

		}

	}
}
