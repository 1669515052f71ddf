using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='SendSMSCode']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/SendSMSCode", DoNotGenerateAcw=true)]
	public partial class SendSMSCode : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/SendSMSCode", typeof (SendSMSCode));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected SendSMSCode (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='SendSMSCode.SendSmsCodeResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/SendSMSCode$SendSmsCodeResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.SendSMSCode/ISendSmsCodeResponseListenerInvoker")]
		public interface ISendSmsCodeResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("sendSmsCodeResponse", "(Lcom/synevan/healthsafeid/Models/SMSResponse;Z)V", "GetSendSmsCodeResponse_Lcom_synevan_healthsafeid_Models_SMSResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.SendSMSCode/ISendSmsCodeResponseListenerInvoker, AndroidHSIDLibrary")]
			void SendSmsCodeResponse (global::Com.Synevan.Healthsafeid.Models.SMSResponse p0, bool p1);

		}
	}
}
