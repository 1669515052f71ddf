using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='MDMChallenge']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/MDMChallenge", DoNotGenerateAcw=true)]
	public partial class MDMChallenge : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/MDMChallenge", typeof (MDMChallenge));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected MDMChallenge (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='MDMChallenge.MDMChallengeResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/MDMChallenge$MDMChallengeResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.MDMChallenge/IMDMChallengeResponseListenerInvoker")]
		public interface IMDMChallengeResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("MDMChallengeResponse", "(Lcom/synevan/healthsafeid/Models/HSIDAuthApiResponse;Ljava/lang/String;Z)V", "GetMDMChallengeResponse_Lcom_synevan_healthsafeid_Models_HSIDAuthApiResponse_Ljava_lang_String_ZHandler:Com.Synevan.Healthsafeid.Tasks.MDMChallenge/IMDMChallengeResponseListenerInvoker, AndroidHSIDLibrary")]
			void MDMChallengeResponse (global::Com.Synevan.Healthsafeid.Models.HSIDAuthApiResponse p0, string p1, bool p2);

		}
	}
}
