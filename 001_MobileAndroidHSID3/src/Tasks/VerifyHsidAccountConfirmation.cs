using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='VerifyHsidAccountConfirmation']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyHsidAccountConfirmation", DoNotGenerateAcw=true)]
	public partial class VerifyHsidAccountConfirmation : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/VerifyHsidAccountConfirmation", typeof (VerifyHsidAccountConfirmation));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected VerifyHsidAccountConfirmation (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='VerifyHsidAccountConfirmation.VerifyHsidAccountConfirmationResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifyHsidAccountConfirmation$VerifyHsidAccountConfirmationResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.VerifyHsidAccountConfirmation/IVerifyHsidAccountConfirmationResponseListenerInvoker")]
		public interface IVerifyHsidAccountConfirmationResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("verifyHsidAccountConfirmationResponse", "(Lcom/synevan/healthsafeid/Models/VerifyEmailAndPhoneResponse;)V", "GetVerifyHsidAccountConfirmationResponse_Lcom_synevan_healthsafeid_Models_VerifyEmailAndPhoneResponse_Handler:Com.Synevan.Healthsafeid.Tasks.VerifyHsidAccountConfirmation/IVerifyHsidAccountConfirmationResponseListenerInvoker, AndroidHSIDLibrary")]
			void VerifyHsidAccountConfirmationResponse (global::Com.Synevan.Healthsafeid.Models.VerifyEmailAndPhoneResponse p0);

		}
	}
}
