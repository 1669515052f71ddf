using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='RemovePhoneNumber']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/RemovePhoneNumber", DoNotGenerateAcw=true)]
	public partial class RemovePhoneNumber : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/RemovePhoneNumber", typeof (RemovePhoneNumber));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected RemovePhoneNumber (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='RemovePhoneNumber.RemovePhoneNumberResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/RemovePhoneNumber$RemovePhoneNumberResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.RemovePhoneNumber/IRemovePhoneNumberResponseListenerInvoker")]
		public interface IRemovePhoneNumberResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("removePhoneNumberResponse", "(Lcom/synevan/healthsafeid/Models/UpdateAccountResponse;Z)V", "GetRemovePhoneNumberResponse_Lcom_synevan_healthsafeid_Models_UpdateAccountResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.RemovePhoneNumber/IRemovePhoneNumberResponseListenerInvoker, AndroidHSIDLibrary")]
			void RemovePhoneNumberResponse (global::Com.Synevan.Healthsafeid.Models.UpdateAccountResponse p0, bool p1);

		}
	}
}
