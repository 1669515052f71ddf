using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='VerifySMSCode']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifySMSCode", DoNotGenerateAcw=true)]
	public partial class VerifySMSCode : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/VerifySMSCode", typeof (VerifySMSCode));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected VerifySMSCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='VerifySMSCode.VerifySMSCodeResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/VerifySMSCode$VerifySMSCodeResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.VerifySMSCode/IVerifySMSCodeResponseListenerInvoker")]
		public interface IVerifySMSCodeResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("verifySMSCodeResponse", "(Lcom/synevan/healthsafeid/Models/SMSResponse;Z)V", "GetVerifySMSCodeResponse_Lcom_synevan_healthsafeid_Models_SMSResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.VerifySMSCode/IVerifySMSCodeResponseListenerInvoker, AndroidHSIDLibrary")]
			void VerifySMSCodeResponse (global::Com.Synevan.Healthsafeid.Models.SMSResponse p0, bool p1);

		}
	}
}
