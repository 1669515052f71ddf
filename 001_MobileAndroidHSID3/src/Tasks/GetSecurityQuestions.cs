using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='GetSecurityQuestions']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetSecurityQuestions", DoNotGenerateAcw=true)]
	public partial class GetSecurityQuestions : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/GetSecurityQuestions", typeof (GetSecurityQuestions));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected GetSecurityQuestions (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='GetSecurityQuestions.GetSecurityQuestionsResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetSecurityQuestions$GetSecurityQuestionsResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.GetSecurityQuestions/IGetSecurityQuestionsResponseListenerInvoker")]
		public interface IGetSecurityQuestionsResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("getSecurityQuestionsResponse", "(Ljava/util/ArrayList;Z)V", "GetGetSecurityQuestionsResponse_Ljava_util_ArrayList_ZHandler:Com.Synevan.Healthsafeid.Tasks.GetSecurityQuestions/IGetSecurityQuestionsResponseListenerInvoker, AndroidHSIDLibrary")]
			void GetSecurityQuestionsResponse (global::System.Collections.Generic.IList<global::Com.Synevan.Healthsafeid.Models.SecurityQuestionAndAnswer> p0, bool p1);

		}
	}
}
