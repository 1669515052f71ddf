using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='CheckAuthorization']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/CheckAuthorization", DoNotGenerateAcw=true)]
	public partial class CheckAuthorization : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/CheckAuthorization", typeof (CheckAuthorization));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CheckAuthorization (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='CheckAuthorization.CheckAuthorizationResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/CheckAuthorization$CheckAuthorizationResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.CheckAuthorization/ICheckAuthorizationResponseListenerInvoker")]
		public interface ICheckAuthorizationResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("checkAuthorizationResponse", "(Lcom/synevan/healthsafeid/Models/HSIDAuthApiResponse;)V", "GetCheckAuthorizationResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Handler:Com.Synevan.Healthsafeid.Tasks.CheckAuthorization/ICheckAuthorizationResponseListenerInvoker, AndroidHSIDLibrary")]
			void CheckAuthorizationResponse (global::Com.Synevan.Healthsafeid.Models.HSIDAuthApiResponse p0);

		}
	}
}
