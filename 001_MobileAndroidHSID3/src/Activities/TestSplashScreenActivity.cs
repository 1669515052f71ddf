/*
 * Binds a Java activity class that exposes construction only. The constructor taking a handle
 * wraps an object that already exists in Java. The public constructor creates a Java instance for
 * the runtime type and takes ownership of its reference, and the threshold properties tell the
 * runtime which Java class and managed type this binding covers.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Activities {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='TestSplashScreenActivity']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Activities/TestSplashScreenActivity", DoNotGenerateAcw=true)]
	public class TestSplashScreenActivity : global::Android.Support.V7.App.AppCompatActivity {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Activities/TestSplashScreenActivity", typeof (TestSplashScreenActivity));

		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected TestSplashScreenActivity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.synevan.healthsafeid.Activities']/class[@name='TestSplashScreenActivity']/constructor[@name='TestSplashScreenActivity' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe TestSplashScreenActivity () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// The new object's local reference is handed to SetHandle before FinishCreateInstance
			// runs the ()V constructor; an already bound peer returns earlier and skips both
			// steps.
			var __o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
