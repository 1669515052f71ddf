/*
 * Lets managed code construct a Java phone-number update task and receive its one callback over
 * JNI. The constructor turns five strings into Java strings and places them with the listener and
 * request handles into seven argument slots, in the order of the Java constructor signature. It
 * then creates the Java object and deletes the temporary strings in a finally block. The response
 * listener interface carries the callback: an invoker wraps Java-side listeners and calls them by
 * cached method ID, a static connector routes Java calls to the managed implementation, and the
 * implementor raises an EventHandler with the response and flag in event args.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks {
	
	
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='UpdatePhoneNumber']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdatePhoneNumber", DoNotGenerateAcw=true)]
	public partial class UpdatePhoneNumber : global::Java.Lang.Object {
		
		/// <summary>
		/// Class handle taken from the static _members table; it requires that field to be
		/// initialized first.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Supplies the peer table that the base Java.Lang.Object uses for constructor and method
		/// resolution on this Java class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The base class uses this class handle and ThresholdType as this binding's reference
		/// class and type.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Attaches to a Java object that already exists; transfer states whether the wrapper now
		/// owns the reference.
		/// </summary>
		protected UpdatePhoneNumber (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Lcom/synevan/healthsafeid/Tasks/UpdatePhoneNumber$UpdatePhoneNumberResponseListener;Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdatePhoneNumberRequest;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe UpdatePhoneNumber (global::Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber.IUpdatePhoneNumberResponseListener p0, string p1, global::Com.Synevan.Healthsafeid.Models.UpdatePhoneNumberRequest p2, string p3, string p4, string p5, string p6)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a handle is already set, the Java object exists, so nothing more is created.
			if (Handle != IntPtr.Zero)
				return;
			
			// Five new JNI local references; every one is deleted in the outer finally, including
			// when creation throws.
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			IntPtr native_p4 = global::Android.Runtime.JNIEnv.NewString (p4);
			IntPtr native_p5 = global::Android.Runtime.JNIEnv.NewString (p5);
			IntPtr native_p6 = global::Android.Runtime.JNIEnv.NewString (p6);
			try {
				const string __id = "(Lcom/synevan/healthsafeid/Tasks/UpdatePhoneNumber$UpdatePhoneNumberResponseListener;Ljava/lang/String;Lcom/synevan/healthsafeid/Models/UpdatePhoneNumberRequest;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
				try {
					// Seven slots, one per signature parameter in order: the listener handle, the
					// first string, the request handle, then the last four strings; a null
					// listener or request goes as a zero handle, seen by Java as null.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [7];
					__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					__args [1] = new global::Java.Interop.JniArgumentValue (native_p1);
					__args [2] = new global::Java.Interop.JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
					__args [3] = new global::Java.Interop.JniArgumentValue (native_p3);
					__args [4] = new global::Java.Interop.JniArgumentValue (native_p4);
					__args [5] = new global::Java.Interop.JniArgumentValue (native_p5);
					__args [6] = new global::Java.Interop.JniArgumentValue (native_p6);
					// StartCreateInstance returns the new object's reference, SetHandle binds it
					// and takes the local ref, and FinishCreateInstance completes construction
					// with the same arguments; the handle is bound first so the wrapper is
					// attached when construction completes.
					var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
				} finally {
				}
			} finally {
				// Deleting the local refs releases only the JNI references; strings the Java
				// object stored are unaffected.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p4);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p5);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p6);
			}
		}
		
		/// <summary>
		/// Peer table for the Java class and managed type, through which the constructor and
		/// properties above resolve.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/synevan/healthsafeid/Tasks/UpdatePhoneNumber", typeof (global::Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber));

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='UpdatePhoneNumber.UpdatePhoneNumberResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdatePhoneNumber$UpdatePhoneNumberResponseListener", DoNotGenerateAcw=true)]
		internal partial class IUpdatePhoneNumberResponseListenerInvoker : global::Java.Lang.Object, global::Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber.IUpdatePhoneNumberResponseListener {
			/// <summary>
			/// Per-instance global reference to the concrete class of the wrapped object, set in
			/// the constructor and deleted in Dispose; it differs from java_class_ref, the
			/// interface class.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Interface class that Validate checks handles against.
			/// </summary>
			static IntPtr java_class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the object's concrete class, not the interface.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Maps a raw handle to the listener interface using the runtime's peer lookup and the
			/// given ownership transfer.
			/// </summary>
			public static new global::Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber.IUpdatePhoneNumberResponseListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber.IUpdatePhoneNumberResponseListener> (handle, transfer);
			}

			/// <summary>
			/// Evaluated inside the base constructor call, so an object not implementing the Java
			/// listener interface fails with InvalidCastException before any wrapper state is set
			/// up.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Tasks.UpdatePhoneNumber.UpdatePhoneNumberResponseListener"));
				return handle;
			}

			/// <summary>
			/// Deletes the class global ref once and zeros it, so a repeated Dispose skips the
			/// delete, then defers to the base for the object handle.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			/// <summary>
			/// Turns the object's class into a global ref that outlives the current JNI frame, for
			/// the later GetMethodID call, and deletes the local ref.
			/// </summary>
			public IUpdatePhoneNumberResponseListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}
			
			/// <summary>
			/// Cache for the connector delegate, filled on the first request.
			/// </summary>
			static Delegate cb_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
#pragma warning disable 0169
			/// <summary>
			/// The interface method's Register attribute names this getter; the runtime calls it
			/// when linking updatePhoneNumberResponse, and the delegate it returns receives calls
			/// from Java.
			/// </summary>
			static Delegate GetUpdatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler ()
			{
				if (cb_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z == null)
					cb_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_UpdatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z);
				return cb_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
			}

			/// <summary>
			/// Maps the receiver and response handles to managed objects without taking ownership,
			/// then dispatches to the managed listener; a zero response handle becomes null.
			/// </summary>
			static void n_UpdatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
			{
				global::Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber.IUpdatePhoneNumberResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber.IUpdatePhoneNumberResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.UpdatePhoneNumberResponse (p0, p1);
			}
#pragma warning restore 0169

			/// <summary>
			/// Cached after the first GetMethodID lookup on class_ref for this instance.
			/// </summary>
			IntPtr id_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z;
			/// <summary>
			/// Sends the response handle, or zero if null, and the flag to the Java listener's
			/// updatePhoneNumberResponse on the wrapped object.
			/// </summary>
			public unsafe void UpdatePhoneNumberResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1)
			{
				if (id_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z == IntPtr.Zero)
					id_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z = JNIEnv.GetMethodID (class_ref, "updatePhoneNumberResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V");
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JValue (p1);
				JNIEnv.CallVoidMethod  (Handle, id_updatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Z, __args);
			}

			/// <summary>
			/// Interface peer table; java_class_ref reads its class handle.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/synevan/healthsafeid/Tasks/UpdatePhoneNumber$UpdatePhoneNumberResponseListener", typeof (global::Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber.IUpdatePhoneNumberResponseListenerInvoker));

		}

		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdatePhoneNumber$UpdatePhoneNumberResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber/IUpdatePhoneNumberResponseListenerInvoker")]
		public partial interface IUpdatePhoneNumberResponseListener : global::Android.Runtime.IJavaObject {
			
			/// <summary>
			/// Binds the Java method name and signature to the connector getter on the invoker
			/// class, so calls from Java reach managed implementations.
			/// </summary>
			[global::Android.Runtime.Register ("updatePhoneNumberResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", "GetUpdatePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.UpdatePhoneNumber/IUpdatePhoneNumberResponseListenerInvoker, AndroidHSIDLibrary")]
			void UpdatePhoneNumberResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1);

		}

		[global::Android.Runtime.Register ("mono/com/synevan/healthsafeid/Tasks/UpdatePhoneNumber_UpdatePhoneNumberResponseListenerImplementor")]
		internal sealed partial class IUpdatePhoneNumberResponseListenerImplementor : global::Java.Lang.Object, IUpdatePhoneNumberResponseListener {
			
			/// <summary>
			/// Object handed as sender to each handler call.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java counterpart class through its no-argument constructor; the base
			/// owns the returned local ref, and FinishCreateInstance completes construction.
			/// </summary>
			public IUpdatePhoneNumberResponseListenerImplementor (object sender)
				: base (
					global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/synevan/healthsafeid/Tasks/UpdatePhoneNumber_UpdatePhoneNumberResponseListenerImplementor", "()V"),
					JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}
			
#pragma warning disable 0169

			/// <summary>
			/// Public delegate field; handlers may be combined, and null means none are attached.
			/// </summary>
			public global::System.EventHandler<UpdatePhoneNumberResponseEventArgs> Handler;

			/// <summary>
			/// Reads Handler into a local before the null test, so a handler removed concurrently
			/// cannot lead to invoking null; new event args are built for every call.
			/// </summary>
			public void UpdatePhoneNumberResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1)
			{
				var __h = Handler;
				if (__h != null)
					__h (sender, new UpdatePhoneNumberResponseEventArgs (p0, p1));
			}

			/// <summary>
			/// Reports whether no handler is attached.
			/// </summary>
			internal static bool __IsEmpty (IUpdatePhoneNumberResponseListenerImplementor value)
			{
				return value.Handler == null;
			}
#pragma warning restore 0169
		}
	}

	public partial class UpdatePhoneNumber {
		/// <summary>
		/// Holds the response and flag from one callback, read-only through P0 and P1.
		/// </summary>
		public class UpdatePhoneNumberResponseEventArgs : global::System.EventArgs
		{
			public UpdatePhoneNumberResponseEventArgs (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1)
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
