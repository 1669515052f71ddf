using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='UpdateEmail']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdateEmail", DoNotGenerateAcw=true)]
	public partial class UpdateEmail : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/UpdateEmail", typeof (UpdateEmail));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected UpdateEmail (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='UpdateEmail.UpdateEmailResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdateEmail$UpdateEmailResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.UpdateEmail/IUpdateEmailResponseListenerInvoker")]
		public interface IUpdateEmailResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("updateEmailResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Ljava/lang/String;Z)V", "GetUpdateEmailResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_Ljava_lang_String_ZHandler:Com.Synevan.Healthsafeid.Tasks.UpdateEmail/IUpdateEmailResponseListenerInvoker, AndroidHSIDLibrary")]
			void UpdateEmailResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, string p1, bool p2);

		}
	}
}
