using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='VerifyCaptchaWithUsername']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyCaptchaWithUsername", DoNotGenerateAcw=true)]
	public partial class VerifyCaptchaWithUsername : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/VerifyCaptchaWithUsername", typeof (VerifyCaptchaWithUsername));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected VerifyCaptchaWithUsername (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='VerifyCaptchaWithUsername.VerifyCaptchaWithUsernameResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyCaptchaWithUsername$VerifyCaptchaWithUsernameResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.VerifyCaptchaWithUsername/IVerifyCaptchaWithUsernameResponseListenerInvoker")]
		public interface IVerifyCaptchaWithUsernameResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("verifyCaptchaWithUsernameResponse", "(Lcom/synevan/healthsafeid/Models/AccountRecoveryResponse;Z)V", "GetVerifyCaptchaWithUsernameResponse_Lcom_synevan_healthsafeid_Models_AccountRecoveryResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.VerifyCaptchaWithUsername/IVerifyCaptchaWithUsernameResponseListenerInvoker, AndroidHSIDLibrary")]
			void VerifyCaptchaWithUsernameResponse (global::Com.Synevan.Healthsafeid.Models.AccountRecoveryResponse p0, bool p1);

		}
	}
}
