using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='GetHubEligiblePlans']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetHubEligiblePlans", DoNotGenerateAcw=true)]
	public partial class GetHubEligiblePlans : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/GetHubEligiblePlans", typeof (GetHubEligiblePlans));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected GetHubEligiblePlans (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='GetHubEligiblePlans.GetHubEligiblePlansResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetHubEligiblePlans$GetHubEligiblePlansResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.GetHubEligiblePlans/IGetHubEligiblePlansResponseListenerInvoker")]
		public interface IGetHubEligiblePlansResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("getHubEligiblePlansResponse", "(Lcom/synevan/healthsafeid/Models/HubEligibilityResponse;Ljava/lang/String;Ljava/lang/String;)V", "GetGetHubEligiblePlansResponse_Lcom_synevan_healthsafeid_Models_HubEligibilityResponse_Ljava_lang_String_Ljava_lang_String_Handler:Com.Synevan.Healthsafeid.Tasks.GetHubEligiblePlans/IGetHubEligiblePlansResponseListenerInvoker, AndroidHSIDLibrary")]
			void GetHubEligiblePlansResponse (global::Com.Synevan.Healthsafeid.Models.HubEligibilityResponse p0, string p1, string p2);

		}
	}
}
