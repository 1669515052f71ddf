using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='VerifyEmail']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyEmail", DoNotGenerateAcw=true)]
	public partial class VerifyEmail : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/VerifyEmail", typeof (VerifyEmail));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected VerifyEmail (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='VerifyEmail.VerifyEmailResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyEmail$VerifyEmailResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.VerifyEmail/IVerifyEmailResponseListenerInvoker")]
		public interface IVerifyEmailResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("verifyEmailResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Z)V", "GetVerifyEmailResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.VerifyEmail/IVerifyEmailResponseListenerInvoker, AndroidHSIDLibrary")]
			void VerifyEmailResponse (global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0, bool p1);

		}
	}
}
