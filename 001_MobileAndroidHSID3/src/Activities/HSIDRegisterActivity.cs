/*
 * Exposes a Java activity class to managed code by mapping its two instance fields and nine
 * methods onto managed properties and virtual methods. Every field access and method call goes
 * through the static _members table, which is keyed to the Java class name and finds each target
 * by name plus JNI signature. Calls from managed code convert their arguments into JNI values,
 * invoke the Java method and release any temporary local references. Calls from Java arrive
 * through the static n_ callbacks, which recover the managed peer and call the virtual method, so
 * a managed override runs. Each Get...Handler method creates its callback delegate lazily and
 * caches it in a static field.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Activities {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Activities/HSIDRegisterActivity", DoNotGenerateAcw=true)]
	public class HSIDRegisterActivity : global::Android.Support.V7.App.AppCompatActivity {
		/// <summary>
		/// Binds to the Java class by its JNI name. Every field read, field write and method call
		/// in this class looks up its target through this table, so the name must match the Java
		/// class exactly or no lookup will find its target.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Activities/HSIDRegisterActivity", typeof (HSIDRegisterActivity));

		/// <summary>
		/// Reads and writes the Java boolean field directly, where the .Z suffix is its JNI type.
		/// Nothing is cached on the managed side, so each access crosses into Java.
		/// </summary>
		[global::Android.Runtime.Register ("canAddFragment")]
		public bool CanAddFragment {
			get {
				return _members.InstanceFields.GetBooleanValue ("canAddFragment.Z", this);
			}
			set {
				_members.InstanceFields.SetValue ("canAddFragment.Z", this, value);
			}
		}

		[global::Android.Runtime.Register ("nextButton")]
		public global::Android.Widget.Button NextButton {
			get {
				// The field value comes back as a local reference. TransferLocalRef hands it to
				// GetObject, which takes ownership and releases it, so reading the property leaves
				// no local reference behind.
				var __v = _members.InstanceFields.GetObjectValue ("nextButton.Landroid/widget/Button;", this);
				return global::Java.Lang.Object.GetObject<global::Android.Widget.Button> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
			set {
				// Makes a local reference for the button, stores it into the Java field and
				// deletes it in finally, so the reference is released even when SetValue throws.
				// The Java field then holds the object on its own.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("nextButton.Landroid/widget/Button;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Handle of the Java class object that this binding targets.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType name the Java class and the managed type this binding
		/// describes. The runtime compares them with an instance's actual type to tell this class
		/// apart from managed subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The runtime uses this to wrap a Java instance that already exists; transfer says whether
		/// the wrapper takes over the given reference.
		/// </summary>
		protected HSIDRegisterActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/constructor[@name='HSIDRegisterActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe HSIDRegisterActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a null handle. If the handle is non-zero anyway, this peer is
			// already bound to a Java object, and returning here keeps a second Java instance from
			// being created.
			if (Handle != IntPtr.Zero)
				return;

			// StartCreateInstance creates the Java object for the runtime type from GetType(), so
			// a managed subclass gets its own Java counterpart rather than this base class.
			// SetHandle takes ownership of the returned local reference, and FinishCreateInstance
			// completes construction with the no-argument ()V constructor.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		/// <summary>
		/// Cached delegate for calls from Java to clearDataAndCloseActivity. The Register attribute
		/// on the method names GetClearDataAndCloseActivityHandler, which is how the runtime
		/// obtains this delegate.
		/// </summary>
		static Delegate cb_clearDataAndCloseActivity;
#pragma warning disable 0169
		/// <summary>
		/// Creates the wrapper delegate only on the first request, so later native registrations
		/// reuse one instance. Keeping it in a static field also stops it being collected while
		/// Java can still call it.
		/// </summary>
		static Delegate GetClearDataAndCloseActivityHandler ()
		{
			if (cb_clearDataAndCloseActivity == null)
				cb_clearDataAndCloseActivity = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ClearDataAndCloseActivity);
			return cb_clearDataAndCloseActivity;
		}

		/// <summary>
		/// Entry point when Java calls clearDataAndCloseActivity on an object that has a managed
		/// peer. DoNotTransfer leaves the incoming reference owned by the JNI caller, and the call
		/// goes through the virtual method so a managed override runs.
		/// </summary>
		static void n_ClearDataAndCloseActivity (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearDataAndCloseActivity ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='clearDataAndCloseActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearDataAndCloseActivity", "()V", "GetClearDataAndCloseActivityHandler")]
		public virtual unsafe void ClearDataAndCloseActivity ()
		{
			// The method is found by name plus signature. When this object's managed type is
			// exactly this class, the call dispatches virtually; otherwise the Java implementation
			// is called non-virtually, so an override that calls base reaches Java instead of
			// looping back into itself.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("clearDataAndCloseActivity.()V", this, null);
		}

		static Delegate cb_onResume;
#pragma warning disable 0169
		static Delegate GetOnResumeHandler ()
		{
			if (cb_onResume == null)
				cb_onResume = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_OnResume);
			return cb_onResume;
		}

		/// <summary>
		/// Takes only the environment and the instance, so recovering the peer is the only
		/// conversion needed before OnResume runs.
		/// </summary>
		static void n_OnResume (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnResume ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='onResume' and count(parameter)=0]"
		[global::Android.Runtime.Register ("onResume", "()V", "GetOnResumeHandler")]
		public virtual unsafe void OnResume ()
		{
			// The method takes no arguments, so the argument pointer is null.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onResume.()V", this, null);
		}

		static Delegate cb_onSaveInstanceState_Landroid_os_Bundle_;
#pragma warning disable 0169
		static Delegate GetOnSaveInstanceState_Landroid_os_Bundle_Handler ()
		{
			if (cb_onSaveInstanceState_Landroid_os_Bundle_ == null)
				cb_onSaveInstanceState_Landroid_os_Bundle_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_OnSaveInstanceState_Landroid_os_Bundle_);
			return cb_onSaveInstanceState_Landroid_os_Bundle_;
		}

		/// <summary>
		/// The Bundle reference is wrapped without taking ownership, since the JNI caller still
		/// owns it.
		/// </summary>
		static void n_OnSaveInstanceState_Landroid_os_Bundle_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.OS.Bundle p0 = global::Java.Lang.Object.GetObject<global::Android.OS.Bundle> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnSaveInstanceState (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='onSaveInstanceState' and count(parameter)=1 and parameter[1][@type='android.os.Bundle']]"
		[global::Android.Runtime.Register ("onSaveInstanceState", "(Landroid/os/Bundle;)V", "GetOnSaveInstanceState_Landroid_os_Bundle_Handler")]
		public virtual unsafe void OnSaveInstanceState (global::Android.OS.Bundle p0)
		{
			// The id joins the Java method name to its JNI descriptor, which is how _members picks
			// this exact overload.
			const string __id = "onSaveInstanceState.(Landroid/os/Bundle;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null bundle is sent to Java as a null reference instead of being dereferenced. The
			// one-element argument array lives on the stack only for the length of this call.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_popBackstack;
#pragma warning disable 0169
		static Delegate GetPopBackstackHandler ()
		{
			if (cb_popBackstack == null)
				cb_popBackstack = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_PopBackstack);
			return cb_popBackstack;
		}

		/// <summary>
		/// Recovers the peer and runs the virtual PopBackstack; there are no arguments to convert.
		/// </summary>
		static void n_PopBackstack (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.PopBackstack ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='popBackstack' and count(parameter)=0]"
		[global::Android.Runtime.Register ("popBackstack", "()V", "GetPopBackstackHandler")]
		public virtual unsafe void PopBackstack ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("popBackstack.()V", this, null);
		}

		static Delegate cb_replaceFragment_Landroid_support_v4_app_Fragment_ZLjava_lang_String_;
#pragma warning disable 0169
		static Delegate GetReplaceFragment_Landroid_support_v4_app_Fragment_ZLjava_lang_String_Handler ()
		{
			if (cb_replaceFragment_Landroid_support_v4_app_Fragment_ZLjava_lang_String_ == null)
				cb_replaceFragment_Landroid_support_v4_app_Fragment_ZLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZL_V) n_ReplaceFragment_Landroid_support_v4_app_Fragment_ZLjava_lang_String_);
			return cb_replaceFragment_Landroid_support_v4_app_Fragment_ZLjava_lang_String_;
		}

		/// <summary>
		/// The boolean p1 arrives as a plain value and needs no conversion. Only the Fragment and
		/// string references are wrapped, and neither wrapper takes ownership of its reference.
		/// </summary>
		static void n_ReplaceFragment_Landroid_support_v4_app_Fragment_ZLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1, IntPtr native_p2)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.Fragment p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.ReplaceFragment (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='replaceFragment' and count(parameter)=3 and parameter[1][@type='android.support.v4.app.Fragment'] and parameter[2][@type='boolean'] and parameter[3][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("replaceFragment", "(Landroid/support/v4/app/Fragment;ZLjava/lang/String;)V", "GetReplaceFragment_Landroid_support_v4_app_Fragment_ZLjava_lang_String_Handler")]
		public virtual unsafe void ReplaceFragment (global::Android.Support.V4.App.Fragment p0, bool p1, string p2)
		{
			const string __id = "replaceFragment.(Landroid/support/v4/app/Fragment;ZLjava/lang/String;)V";
			// Creates the Java string as a local reference before the call. The finally block
			// deletes it whether or not the Java method throws, so repeated calls do not fill the
			// local reference table.
			IntPtr native_p2 = JNIEnv.NewString (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// The argument slots follow the descriptor order: Fragment, boolean, String.
				// Reordering them without changing the descriptor would pass values to the wrong
				// parameters.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p2);
			}
		}

		static Delegate cb_setUpBaseLayout_ZLjava_lang_String_ZLjava_lang_String_Ljava_lang_String_ZLjava_lang_String_IZ;
#pragma warning disable 0169
		static Delegate GetSetUpBaseLayout_ZLjava_lang_String_ZLjava_lang_String_Ljava_lang_String_ZLjava_lang_String_IZHandler ()
		{
			if (cb_setUpBaseLayout_ZLjava_lang_String_ZLjava_lang_String_Ljava_lang_String_ZLjava_lang_String_IZ == null)
				cb_setUpBaseLayout_ZLjava_lang_String_ZLjava_lang_String_Ljava_lang_String_ZLjava_lang_String_IZ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZLZLLZLIZ_V) n_SetUpBaseLayout_ZLjava_lang_String_ZLjava_lang_String_Ljava_lang_String_ZLjava_lang_String_IZ);
			return cb_setUpBaseLayout_ZLjava_lang_String_ZLjava_lang_String_Ljava_lang_String_ZLjava_lang_String_IZ;
		}

		/// <summary>
		/// Of the nine parameters, only the four string handles p1, p3, p4 and p6 are turned into
		/// managed strings. The booleans and the int pass through as values.
		/// </summary>
		static void n_SetUpBaseLayout_ZLjava_lang_String_ZLjava_lang_String_Ljava_lang_String_ZLjava_lang_String_IZ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1, bool p2, IntPtr native_p3, IntPtr native_p4, bool p5, IntPtr native_p6, int p7, bool p8)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			string p3 = JNIEnv.GetString (native_p3, JniHandleOwnership.DoNotTransfer);
			string p4 = JNIEnv.GetString (native_p4, JniHandleOwnership.DoNotTransfer);
			string p6 = JNIEnv.GetString (native_p6, JniHandleOwnership.DoNotTransfer);
			__this.SetUpBaseLayout (p0, p1, p2, p3, p4, p5, p6, p7, p8);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='setUpBaseLayout' and count(parameter)=9 and parameter[1][@type='boolean'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean'] and parameter[4][@type='java.lang.String'] and parameter[5][@type='java.lang.String'] and parameter[6][@type='boolean'] and parameter[7][@type='java.lang.String'] and parameter[8][@type='int'] and parameter[9][@type='boolean']]"
		[global::Android.Runtime.Register ("setUpBaseLayout", "(ZLjava/lang/String;ZLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;IZ)V", "GetSetUpBaseLayout_ZLjava_lang_String_ZLjava_lang_String_Ljava_lang_String_ZLjava_lang_String_IZHandler")]
		public virtual unsafe void SetUpBaseLayout (bool p0, string p1, bool p2, string p3, string p4, bool p5, string p6, int p7, bool p8)
		{
			const string __id = "setUpBaseLayout.(ZLjava/lang/String;ZLjava/lang/String;Ljava/lang/String;ZLjava/lang/String;IZ)V";
			// Four Java strings are created as local references, one for each string parameter,
			// and the finally block deletes all four after the call.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			IntPtr native_p3 = JNIEnv.NewString (p3);
			IntPtr native_p4 = JNIEnv.NewString (p4);
			IntPtr native_p6 = JNIEnv.NewString (p6);
			try {
				// The nine slots must follow the descriptor Z, String, Z, String, String, Z,
				// String, I, Z. For example, slot 7 carries the int p7 and slot 8 carries the
				// final boolean p8.
				JniArgumentValue* __args = stackalloc JniArgumentValue [9];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (native_p3);
				__args [4] = new JniArgumentValue (native_p4);
				__args [5] = new JniArgumentValue (p5);
				__args [6] = new JniArgumentValue (native_p6);
				__args [7] = new JniArgumentValue (p7);
				__args [8] = new JniArgumentValue (p8);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
				JNIEnv.DeleteLocalRef (native_p3);
				JNIEnv.DeleteLocalRef (native_p4);
				JNIEnv.DeleteLocalRef (native_p6);
			}
		}

		static Delegate cb_setupUI;
#pragma warning disable 0169
		static Delegate GetSetupUIHandler ()
		{
			if (cb_setupUI == null)
				cb_setupUI = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_SetupUI);
			return cb_setupUI;
		}

		/// <summary>
		/// Like the other callbacks without arguments, this only recovers the peer and calls the
		/// virtual SetupUI.
		/// </summary>
		static void n_SetupUI (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetupUI ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='setupUI' and count(parameter)=0]"
		[global::Android.Runtime.Register ("setupUI", "()V", "GetSetupUIHandler")]
		public virtual unsafe void SetupUI ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setupUI.()V", this, null);
		}

		static Delegate cb_showAccessibilityLinkInExternalBrowser;
#pragma warning disable 0169
		static Delegate GetShowAccessibilityLinkInExternalBrowserHandler ()
		{
			if (cb_showAccessibilityLinkInExternalBrowser == null)
				cb_showAccessibilityLinkInExternalBrowser = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ShowAccessibilityLinkInExternalBrowser);
			return cb_showAccessibilityLinkInExternalBrowser;
		}

		/// <summary>
		/// Recovers the peer and runs the virtual ShowAccessibilityLinkInExternalBrowser, with no
		/// arguments to convert.
		/// </summary>
		static void n_ShowAccessibilityLinkInExternalBrowser (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ShowAccessibilityLinkInExternalBrowser ();
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='showAccessibilityLinkInExternalBrowser' and count(parameter)=0]"
		[global::Android.Runtime.Register ("showAccessibilityLinkInExternalBrowser", "()V", "GetShowAccessibilityLinkInExternalBrowserHandler")]
		public virtual unsafe void ShowAccessibilityLinkInExternalBrowser ()
		{
			_members.InstanceMethods.InvokeVirtualVoidMethod ("showAccessibilityLinkInExternalBrowser.()V", this, null);
		}

		static Delegate cb_showWebView_Landroid_support_v4_app_Fragment_;
#pragma warning disable 0169
		static Delegate GetShowWebView_Landroid_support_v4_app_Fragment_Handler ()
		{
			if (cb_showWebView_Landroid_support_v4_app_Fragment_ == null)
				cb_showWebView_Landroid_support_v4_app_Fragment_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ShowWebView_Landroid_support_v4_app_Fragment_);
			return cb_showWebView_Landroid_support_v4_app_Fragment_;
		}

		/// <summary>
		/// The Fragment reference is wrapped without taking ownership before the virtual
		/// ShowWebView runs.
		/// </summary>
		static void n_ShowWebView_Landroid_support_v4_app_Fragment_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Activities.HSIDRegisterActivity> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Android.Support.V4.App.Fragment p0 = global::Java.Lang.Object.GetObject<global::Android.Support.V4.App.Fragment> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ShowWebView (p0);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='HSIDRegisterActivity']/method[@name='showWebView' and count(parameter)=1 and parameter[1][@type='android.support.v4.app.Fragment']]"
		[global::Android.Runtime.Register ("showWebView", "(Landroid/support/v4/app/Fragment;)V", "GetShowWebView_Landroid_support_v4_app_Fragment_Handler")]
		public virtual unsafe void ShowWebView (global::Android.Support.V4.App.Fragment p0)
		{
			const string __id = "showWebView.(Landroid/support/v4/app/Fragment;)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// As in OnSaveInstanceState, a null Fragment becomes a null Java reference and is not
			// dereferenced.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

	}
}
