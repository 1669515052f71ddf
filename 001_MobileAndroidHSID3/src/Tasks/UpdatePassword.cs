/*
 * Lets managed code build a Java password-update task and receive its single callback over JNI.
 * The public constructor turns three strings into Java strings and packs them with the listener
 * and request handles into five argument slots. It then has the runtime create the Java object and
 * deletes the temporary strings in a finally block. Callbacks go through the nested listener
 * interface. The invoker forwards calls to listeners implemented in Java, a static connector
 * routes calls arriving from Java to the managed implementation, and the implementor raises an
 * EventHandler with the response and the flag in event args.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='UpdatePassword']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdatePassword", DoNotGenerateAcw=true)]
	public partial class UpdatePassword : global::Java.Lang.Object {
		
		/// <summary>
		/// Reads the class handle from the static _members table, so it depends on that field's
		/// initializer having run.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the peer table that resolves constructors and methods
		/// for this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class uses this class handle and the managed type below as this binding's
		/// reference class and type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference without creating a new object; transfer decides whether
		/// this wrapper takes over that reference.
		/// </summary>
		protected UpdatePassword (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcom/synevan/healthsafeid/Tasks/UpdatePassword$UpdatePasswordResponseListener;Lcom/synevan/healthsafeid/Models/UpdatePasswordRequest;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe UpdatePassword (global::Com.Synevan.Healthsafeid.Tasks.UpdatePassword.IUpdatePasswordResponseListener p0, global::Com.Synevan.Healthsafeid.Models.UpdatePasswordRequest p1, string p2, string p3, string p4)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java object is already attached, and creating another
			// would replace it, so the constructor returns early.
			if (Handle != IntPtr.Zero)
				return;
			
			// Each call yields a JNI local reference, and the outer finally deletes all three even
			// if creation throws.
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			IntPtr native_p4 = global::Android.Runtime.JNIEnv.NewString (p4);
			try {
				const string __id = "(Lcom/synevan/healthsafeid/Tasks/UpdatePassword$UpdatePasswordResponseListener;Lcom/synevan/healthsafeid/Models/UpdatePasswordRequest;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
				try {
					// The five slots follow the order of the signature in __id; a null listener or
					// request is passed as a zero handle, which Java receives as null.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [5];
					__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new global::Java.Interop.JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
					__args [2] = new global::Java.Interop.JniArgumentValue (native_p2);
					__args [3] = new global::Java.Interop.JniArgumentValue (native_p3);
					__args [4] = new global::Java.Interop.JniArgumentValue (native_p4);
					// StartCreateInstance yields the new Java object's reference, SetHandle binds
					// it to this wrapper and takes ownership of the local ref, and
					// FinishCreateInstance completes construction with the same arguments, so the
					// handle is already set when construction completes.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
				}
			} finally {
				// Deleting these local refs frees only the JNI references, not any string the Java
				// constructor kept.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p4);
			}
		}
		
		/// <summary>
		/// Static peer table naming the Java class and managed type; every class, constructor and
		/// type lookup above goes through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/synevan/healthsafeid/Tasks/UpdatePassword", typeof (global::Com.Synevan.Healthsafeid.Tasks.UpdatePassword));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='UpdatePassword.UpdatePasswordResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdatePassword$UpdatePasswordResponseListener", DoNotGenerateAcw=true)]
		internal partial class IUpdatePasswordResponseListenerInvoker : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Tasks.UpdatePassword.IUpdatePasswordResponseListener {
			/// <summary>
			/// Global reference to the wrapped object's concrete class, distinct from the interface
			/// class in java_class_ref; it is created in the constructor and released in Dispose.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// The listener interface's class, used by Validate to type-check incoming handles.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Resolves a raw handle to the listener interface through the runtime's peer lookup,
			/// applying the given ownership transfer.
			/// </summary>
			public static new global::Com.Synevan.Healthsafeid.Tasks.UpdatePassword.IUpdatePasswordResponseListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.UpdatePassword.IUpdatePasswordResponseListener> (handle, transfer);
			}

			/// <summary>
			/// Runs before the base constructor, so a handle whose object does not implement the
			/// Java interface throws InvalidCastException instead of producing a wrapper whose
			/// calls would fail.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Tasks.UpdatePassword.UpdatePasswordResponseListener"));
				return handle;
			}

			/// <summary>
			/// Zeroing class_ref after deleting it means a second Dispose skips the delete; the
			/// base then releases the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Promotes the object's class to a global ref so it stays valid beyond the current JNI
			/// frame for later GetMethodID lookups, then drops the local ref.
			/// </summary>
			public IUpdatePasswordResponseListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			/// <summary>
			/// Holds the connector delegate once it is built, so later requests reuse it.
			/// </summary>
			static Delegate cb_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
#pragma warning disable 0169
			/// <summary>
			/// Named in the Register attribute on the interface method; the runtime asks for it
			/// when linking the Java method, and the returned delegate becomes the entry point for
			/// calls from Java.
			/// </summary>
			static Delegate GetUpdatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler ()
			{
				if (cb_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z == null)
					cb_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_UpdatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z);
				return cb_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
			}

			/// <summary>
			/// Resolves both the receiver and the response handle to managed objects without taking
			/// ownership of either reference, then calls the managed implementation; a zero
			/// response handle arrives as null.
			/// </summary>
			static void n_UpdatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::Com.Synevan.Healthsafeid.Tasks.UpdatePassword.IUpdatePasswordResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.UpdatePassword.IUpdatePasswordResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.UpdatePasswordResponse (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Method ID looked up against class_ref on the first call and cached for this
			/// instance.
			/// </summary>
			IntPtr id_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
			/// <summary>
			/// Passes the response handle, or zero for null, and the flag to the Java listener's
			/// updatePasswordResponse.
			/// </summary>
			public unsafe void UpdatePasswordResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1)
			{
				if (id_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z == IntPtr.Zero)
					id_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z = JNIEnv.GetMethodID (class_ref, "updatePasswordResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_updatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z, __args);
			}

			/// <summary>
			/// Peer table for the listener interface; java_class_ref reads the class handle from
			/// it.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/synevan/healthsafeid/Tasks/UpdatePassword$UpdatePasswordResponseListener", typeof (global::Com.Synevan.Healthsafeid.Tasks.UpdatePassword.IUpdatePasswordResponseListenerInvoker));

		}

		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdatePassword$UpdatePasswordResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.UpdatePassword/IUpdatePasswordResponseListenerInvoker")]
		public partial interface IUpdatePasswordResponseListener : global::Android.Runtime.IJavaObject {
			
			/// <summary>
			/// Ties the Java name and signature to the connector getter on the invoker, which lets
			/// Java calls reach managed implementations.
			/// </summary>
			[global::Android.Runtime.Register ("updatePasswordResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", "GetUpdatePasswordResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.UpdatePassword/IUpdatePasswordResponseListenerInvoker, AndroidHSIDLibrary")]
			void UpdatePasswordResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1);

		}

		[global::Android.Runtime.Register ("mono/com/synevan/healthsafeid/Tasks/UpdatePassword_UpdatePasswordResponseListenerImplementor")]
		internal sealed partial class IUpdatePasswordResponseListenerImplementor : global::Java.Lang.Object, IUpdatePasswordResponseListener {
			
			/// <summary>
			/// Passed unchanged as sender to every handler call.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java counterpart through its no-argument constructor; the base takes the
			/// local ref, and FinishCreateInstance completes construction on that handle.
			/// </summary>
			public IUpdatePasswordResponseListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/synevan/healthsafeid/Tasks/UpdatePassword_UpdatePasswordResponseListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
			
#pragma warning disable 0169

			/// <summary>
			/// Public delegate field that can hold several combined handlers; null means no
			/// listener is attached.
			/// </summary>
			public global::System.EventHandler<UpdatePasswordResponseEventArgs> Handler;

			/// <summary>
			/// Copying Handler to a local first means a handler removed on another thread between
			/// the test and the call cannot cause a null invocation; each call gets fresh event
			/// args.
			/// </summary>
			public void UpdatePasswordResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new UpdatePasswordResponseEventArgs (p0, p1));
			}

			/// <summary>
			/// True when no handler is attached to the implementor.
			/// </summary>
			internal static bool __IsEmpty (IUpdatePasswordResponseListenerImplementor value)
			{
				return value.Handler == null;
			}
#pragma warning restore 0169
		}
	}

	public partial class UpdatePassword {
		/// <summary>
		/// Carries one callback's two arguments, exposed read-only as P0 and P1.
		/// </summary>
		public class UpdatePasswordResponseEventArgs : global::System.EventArgs
		{
			public UpdatePasswordResponseEventArgs (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1)
			{
				this.p0 = p0;
				this.p1 = p1;
			}
			global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0;
			public global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse P0 {
				get { return p0; }
			}

			bool p1;
			public bool P1 {
				get { return p1; }
			}
		}
	}
}
