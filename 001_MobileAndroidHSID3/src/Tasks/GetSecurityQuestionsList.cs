using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='GetSecurityQuestionsList']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetSecurityQuestionsList", DoNotGenerateAcw=true)]
	public partial class GetSecurityQuestionsList : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/GetSecurityQuestionsList", typeof (GetSecurityQuestionsList));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected GetSecurityQuestionsList (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='GetSecurityQuestionsList.GetSecurityQuestionsListResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetSecurityQuestionsList$GetSecurityQuestionsListResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.GetSecurityQuestionsList/IGetSecurityQuestionsListResponseListenerInvoker")]
		public interface IGetSecurityQuestionsListResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("getSecurityQuestionsListResponse", "(Ljava/util/ArrayList;Z)V", "GetGetSecurityQuestionsListResponse_Ljava_util_ArrayList_ZHandler:Com.Synevan.Healthsafeid.Tasks.GetSecurityQuestionsList/IGetSecurityQuestionsListResponseListenerInvoker, AndroidHSIDLibrary")]
			void GetSecurityQuestionsListResponse (global::System.Collections.Generic.IList<global::Com.Synevan.Healthsafeid.Models.SecurityQuestionAndAnswer> p0, bool p1);

		}
	}
}
