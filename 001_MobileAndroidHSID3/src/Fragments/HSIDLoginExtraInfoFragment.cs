/*
 * Exposes a Java fragment class to C# as a managed peer, so C# code can create it and call its
 * getUserProfileResponse method, and Java calls to that method reach C#. The static _members
 * descriptor names the Java class and supplies the class handle, the peer type, instance creation
 * and method invocation. Java-to-C# calls enter through a cached native delegate that turns JNI
 * handles into managed objects and then calls the virtual method. C#-to-Java calls marshal their
 * arguments into a JNI argument array and invoke the Java method through _members.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Fragments
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Fragments']/class[@name='HSIDLoginExtraInfoFragment']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Fragments/HSIDLoginExtraInfoFragment", DoNotGenerateAcw=true)]
	public class HSIDLoginExtraInfoFragment : global::Android.Support.V4.App.Fragment, global::Com.Synevan.Healthsafeid.Tasks.GetUserProfile.IGetUserProfileResponseListener
	{
		/// <summary>
		/// Reads the JNI class handle from the shared _members descriptor, which the static field
		/// initializer creates before any member of the type is used.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps an existing Java object, and transfer tells the base class
		/// whether this peer takes ownership of that reference.
		/// </summary>
		protected HSIDLoginExtraInfoFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.synevan.healthsafeid.Fragments']/class[@name='HSIDLoginExtraInfoFragment']/constructor[@name='HSIDLoginExtraInfoFragment' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe HSIDLoginExtraInfoFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means a Java object is already attached, so creating another one
			// here would leave two Java objects for one peer.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Passing GetType() rather than this class lets a managed subclass create an
				// instance of its own Java type.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Holds the native callback delegate, which is created on first request and then reused
		/// for every later registration.
		/// </summary>
		static Delegate cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;
#pragma warning disable 0169
		/// <summary>
		/// The runtime finds this method through the name given in the Register attribute on
		/// GetUserProfileResponse.
		/// </summary>
		static Delegate GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler ()
		{
			if (cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z == null)
				cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLZ_V) n_GetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z);
			return cb_getUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z;
		}

		/// <summary>
		/// Called from Java with raw JNI handles, which are wrapped with DoNotTransfer because the
		/// caller still owns those references.
		/// </summary>
		static void n_GetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, bool p2)
		{
			HSIDLoginExtraInfoFragment __this = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Fragments.HSIDLoginExtraInfoFragment> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0 = global::Java.Lang.Object.GetObject<Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			// The call is virtual, so an override in a managed subclass receives calls that Java
			// makes.
			__this.GetUserProfileResponse (p0, p1, p2);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Fragments']/class[@name='HSIDLoginExtraInfoFragment']/method[@name='getUserProfileResponse' and count(parameter)=3 and parameter[1][@type='com.synevan.healthsafeid.Models.AccountRecoveryResponse'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='boolean']]"
		[Register ("getUserProfileResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V", "GetGetUserProfileResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_Ljava_lang_String_ZHandler")]
		public virtual unsafe void GetUserProfileResponse (global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0, string p1, bool p2)
		{
			const string __id = "getUserProfileResponse.(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Ljava/lang/String;Z)V";
			// Creates a JNI local reference to a Java string, which the finally block deletes even
			// if the invocation throws.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				// A null profile response is passed to Java as a zero handle, which is Java null.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		private static  readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Fragments/HSIDLoginExtraInfoFragment", typeof (HSIDLoginExtraInfoFragment));
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
	}
}
