using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='UpdateSecurityQuestions']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdateSecurityQuestions", DoNotGenerateAcw=true)]
	public partial class UpdateSecurityQuestions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/UpdateSecurityQuestions", typeof (UpdateSecurityQuestions));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected UpdateSecurityQuestions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='UpdateSecurityQuestions.UpdateSecurityQuestionsResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/UpdateSecurityQuestions$UpdateSecurityQuestionsResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.UpdateSecurityQuestions/IUpdateSecurityQuestionsResponseListenerInvoker")]
		public interface IUpdateSecurityQuestionsResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("updateSecurityQuestionsResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", "GetUpdateSecurityQuestionsResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.UpdateSecurityQuestions/IUpdateSecurityQuestionsResponseListenerInvoker, AndroidHSIDLibrary")]
			void UpdateSecurityQuestionsResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1);

		}
	}
}
