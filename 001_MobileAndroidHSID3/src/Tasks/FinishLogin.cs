using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='FinishLogin']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/FinishLogin", DoNotGenerateAcw=true)]
	public partial class FinishLogin : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/FinishLogin", typeof (FinishLogin));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected FinishLogin (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='FinishLogin.FinishLoginListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/FinishLogin$FinishLoginListener", "", "Com.Synevan.Healthsafeid.Tasks.FinishLogin/IFinishLoginListenerInvoker")]
		public interface IFinishLoginListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("hideLoadingIndicator", "()V", "GetHideLoadingIndicatorHandler:Com.Synevan.Healthsafeid.Tasks.FinishLogin/IFinishLoginListenerInvoker, AndroidHSIDLibrary")]
			void HideLoadingIndicator ();

			[global::Android.Runtime.Register ("saveUsernameAndPassword", "()V", "GetSaveUsernameAndPasswordHandler:Com.Synevan.Healthsafeid.Tasks.FinishLogin/IFinishLoginListenerInvoker, AndroidHSIDLibrary")]
			void SaveUsernameAndPassword ();

		}
	}
}
