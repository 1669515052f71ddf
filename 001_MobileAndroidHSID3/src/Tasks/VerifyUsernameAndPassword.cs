/*
 * Lets managed code create and use a Java class that takes a response listener and three strings,
 * and bridges that class's nested Java listener interface into C#. The constructor turns the
 * strings into JNI local references, creates the Java instance through the shared _members cache,
 * and frees those references afterwards. Listener calls cross the boundary two ways: the Invoker
 * wraps a listener implemented in Java and calls into it through a cached method ID, while the
 * Implementor is a Java object whose callback raises a C# EventHandler. The static n_ method is
 * the native entry point that turns incoming JNI handles into managed objects and dispatches to
 * the managed listener.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword", DoNotGenerateAcw=true)]
	public class VerifyUsernameAndPassword : global::Java.Lang.Object {
		/// <summary>
		/// Per-class JNI member cache, keyed by the Java class name. Every handle, type and
		/// constructor lookup below goes through it, so the name must match the Java class exactly
		/// or the lookups fail.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword", typeof (VerifyUsernameAndPassword));

		/// <summary>
		/// Returns the Java class handle held by _members rather than creating a new reference.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>The interface that provides access to the members of the type.</summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// Returns the same handle as class_ref and is paired with ThresholdType below.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>Used internally to know which class to use to instantiate new instances when constructing derived classes.</summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>Construct an instance by transitioning from a Java handle.</summary>
		/// <param name="javaReference">A JNI Local Reference to an existing Java object.</param>
		/// <param name="transfer">The <see cref="global::Android.Runtime.JniHandleOwnership" /> to use with <paramref name="javaReference" /> when marshaling to managed code.</param>
		protected VerifyUsernameAndPassword (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='VerifyUsernameAndPassword']/constructor[@name='VerifyUsernameAndPassword' and count(parameter)=4 and parameter[1][@type='com.synevan.healthsafeid.Tasks.VerifyUsernameAndPassword.VerifyUsernameAndPasswordResponseListener'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String'] and parameter[4][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Lcom/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword$VerifyUsernameAndPasswordResponseListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
		public unsafe VerifyUsernameAndPassword (global::Com.Synevan.Healthsafeid.Tasks.VerifyUsernameAndPassword.IVerifyUsernameAndPasswordResponseListener p0, string p1, string p2, string p3)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passes a zero handle, so a non-zero Handle here means a Java object is
			// already attached to this instance. Creating another one would leave one of the two
			// unowned.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Each string becomes a JNI local reference. All three are released in the finally
			// block, whether construction succeeds or throws.
			global::System.IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString (p1);
			global::System.IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString (p2);
			global::System.IntPtr native_p3 = global::Android.Runtime.JNIEnv.NewString (p3);
			try {
				// Arguments follow the order of the JNI signature: listener first, then p1, p2 and
				// p3. A null listener is passed as a zero handle, which Java sees as null.
				JniArgumentValue* __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (native_p3);
				// StartCreateInstance allocates the Java object and SetHandle gives this instance
				// ownership of the returned local reference. FinishCreateInstance then runs the
				// Java constructor with __args on that handle, so the handle must be set before
				// this call.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword$VerifyUsernameAndPasswordResponseListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword$VerifyUsernameAndPasswordResponseListener;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Only the local string references are freed here. The Java object keeps whatever
				// references it took during its constructor.
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p3);
			}
		}

		/// <summary>
		/// The third argument names the Invoker type, which the runtime uses to wrap a Java object
		/// implementing this interface for use as IVerifyUsernameAndPasswordResponseListener.
		/// </summary>
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword$VerifyUsernameAndPasswordResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.VerifyUsernameAndPassword/IVerifyUsernameAndPasswordResponseListenerInvoker")]
		public interface IVerifyUsernameAndPasswordResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			/// <summary>
			/// The third argument names the connector method below, which supplies the native
			/// callback delegate when a managed class implements this interface.
			/// </summary>
			[global::Android.Runtime.Register ("verifyUsernameAndPasswordResponse", "(Lcom/synevan/healthsafeid/Models/HSIDSiteminderXMLResponse;)V", "GetVerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_Handler:Com.Synevan.Healthsafeid.Tasks.VerifyUsernameAndPassword/IVerifyUsernameAndPasswordResponseListenerInvoker, AndroidHSIDLibrary")]
			void VerifyUsernameAndPasswordResponse (global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse p0);

		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='VerifyUsernameAndPassword.VerifyUsernameAndPasswordResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword$VerifyUsernameAndPasswordResponseListener", DoNotGenerateAcw=true)]
		internal class IVerifyUsernameAndPasswordResponseListenerInvoker : global::Java.Lang.Object, IVerifyUsernameAndPasswordResponseListener {

			static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword$VerifyUsernameAndPasswordResponseListener", typeof (IVerifyUsernameAndPasswordResponseListenerInvoker));

			/// <summary>
			/// Global reference to the runtime class of the wrapped object, not to the interface.
			/// It is created in the constructor, released in Dispose, and used for method ID
			/// lookups.
			/// </summary>
			IntPtr class_ref;

			/// <summary>
			/// Class handle of the interface itself. Validate uses it to type-check incoming
			/// handles.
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
			/// Returns a managed object of this interface type for a Java handle, with ownership
			/// handled according to transfer.
			/// </summary>
			public static IVerifyUsernameAndPasswordResponseListener GetObject (IntPtr handle, JniHandleOwnership transfer)
			{
				return global::Java.Lang.Object.GetObject<IVerifyUsernameAndPasswordResponseListener> (handle, transfer);
			}

			/// <summary>
			/// Runs as the base constructor's argument, so a handle whose object does not implement
			/// the interface throws InvalidCastException before any wrapper exists. The message
			/// names the handle's actual Java class and the expected interface.
			/// </summary>
			static IntPtr Validate (IntPtr handle)
			{
				if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
					throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.synevan.healthsafeid.Tasks.VerifyUsernameAndPassword.VerifyUsernameAndPasswordResponseListener"));
				return handle;
			}

			/// <summary>
			/// Frees the global class reference at most once. Setting the field to zero makes a
			/// second Dispose skip the delete.
			/// </summary>
			protected override void Dispose (bool disposing)
			{
				if (this.class_ref != IntPtr.Zero)
					JNIEnv.DeleteGlobalRef (this.class_ref);
				this.class_ref = IntPtr.Zero;
				base.Dispose (disposing);
			}

			public IVerifyUsernameAndPasswordResponseListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
			{
				// GetObjectClass returns a local reference, which is valid only for the current
				// JNI call. It is promoted to a global reference so it lasts as long as this
				// wrapper, and the local reference is then deleted.
				IntPtr local_ref  = JNIEnv.GetObjectClass (((global::Java.Lang.Object) this).Handle);
				this.class_ref = JNIEnv.NewGlobalRef (local_ref);
				JNIEnv.DeleteLocalRef (local_ref);
			}

			/// <summary>
			/// Delegate for the native callback. It is created on first request and the same
			/// instance is returned afterwards.
			/// </summary>
			static Delegate cb_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_;
			static Delegate GetVerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_Handler ()
			{
				if (cb_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_ == null)
					cb_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_VerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_);
				return cb_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_;
			}

			/// <summary>
			/// Entry point when Java calls the listener. Both handles are borrowed (DoNotTransfer),
			/// so no ownership is taken. A zero native_p0 arrives as a null p0 before the call is
			/// forwarded to the managed implementation.
			/// </summary>
			static void n_VerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				global::Com.Synevan.Healthsafeid.Tasks.VerifyUsernameAndPassword.IVerifyUsernameAndPasswordResponseListener __this = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Tasks.VerifyUsernameAndPassword.IVerifyUsernameAndPasswordResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse p0 = global::Java.Lang.Object.GetObject<global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.VerifyUsernameAndPasswordResponse (p0);
			}

			/// <summary>
			/// Method ID cached per wrapper. It is resolved on the first call against class_ref,
			/// the object's runtime class.
			/// </summary>
			IntPtr id_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_;
			// Metadata.xml XPath method reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='VerifyUsernameAndPassword.VerifyUsernameAndPasswordResponseListener']/method[@name='verifyUsernameAndPasswordResponse' and count(parameter)=1 and parameter[1][@type='com.synevan.healthsafeid.Models.HSIDSiteminderXMLResponse']]"
			[global::Android.Runtime.Register ("verifyUsernameAndPasswordResponse", "(Lcom/synevan/healthsafeid/Models/HSIDSiteminderXMLResponse;)V", "GetVerifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_Handler:Com.Synevan.Healthsafeid.Tasks.VerifyUsernameAndPassword/IVerifyUsernameAndPasswordResponseListenerInvoker, AndroidHSIDLibrary")]
			public unsafe void VerifyUsernameAndPasswordResponse (global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse p0)
			{
				if (id_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_ == IntPtr.Zero)
					id_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_ = JNIEnv.GetMethodID (class_ref, "verifyUsernameAndPasswordResponse", "(Lcom/synevan/healthsafeid/Models/HSIDSiteminderXMLResponse;)V");
				// A null response is passed to Java as a zero handle.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JNIEnv.CallVoidMethod (((global::Java.Lang.Object) this).Handle, id_verifyUsernameAndPasswordResponse_Lcom_synevan_healthsafeid_Models_HSIDSiteminderXMLResponse_, __args);
			}

		}

		/// <summary>
		/// Java-side listener object created from managed code. Each callback it receives is turned
		/// into a Handler event.
		/// </summary>
		[global::Android.Runtime.Register ("mono/com/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword_VerifyUsernameAndPasswordResponseListenerImplementor")]
		internal sealed class IVerifyUsernameAndPasswordResponseListenerImplementor : global::Java.Lang.Object, IVerifyUsernameAndPasswordResponseListener {
			/// <summary>
			/// Object reported as the event sender. It is fixed at construction.
			/// </summary>
			object sender;

			/// <summary>
			/// Creates the Java object with its no-argument constructor. The base takes ownership
			/// of the returned local reference before FinishCreateInstance runs the constructor.
			/// </summary>
			public IVerifyUsernameAndPasswordResponseListenerImplementor (object sender) : base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/synevan/healthsafeid/Tasks/VerifyUsernameAndPassword_VerifyUsernameAndPasswordResponseListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
			{
				global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				this.sender = sender;
			}

			/// <summary>
			/// Multicast subscriber list. A null value means no one is subscribed, and callbacks
			/// are then dropped.
			/// </summary>
			public global::System.EventHandler<VerifyUsernameAndPasswordResponseEventArgs> Handler;
			public void VerifyUsernameAndPasswordResponse (global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse p0)
			{
				// Copying to a local means an unsubscribe between the null check and the call
				// cannot turn the invocation into a null dereference.
				global::System.EventHandler<VerifyUsernameAndPasswordResponseEventArgs> __h = Handler;
				if (__h != null)
					__h (sender, new VerifyUsernameAndPasswordResponseEventArgs (p0));
			}

			/// <summary>
			/// True when no subscribers remain on Handler.
			/// </summary>
			internal static bool __IsEmpty (IVerifyUsernameAndPasswordResponseListenerImplementor value)
			{
				return value.Handler == null;
			}
		}

		/// <summary>
		/// Carries the response object from a listener callback to event subscribers. P0 is
		/// read-only after construction and may be null when Java passed null.
		/// </summary>
		public class VerifyUsernameAndPasswordResponseEventArgs : global::System.EventArgs {

			public VerifyUsernameAndPasswordResponseEventArgs (global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse p0)
			{
				this.p0 = p0;
			}

			global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse p0;
			public global::Com.Synevan.Healthsafeid.Models.HSIDSiteminderXMLResponse P0 {
				get { return p0; }
			}
		}
	}
}
