using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='CheckForRsaLock']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/CheckForRsaLock", DoNotGenerateAcw=true)]
	public partial class CheckForRsaLock : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/CheckForRsaLock", typeof (CheckForRsaLock));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected CheckForRsaLock (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='CheckForRsaLock.CheckForRsaLockResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/CheckForRsaLock$CheckForRsaLockResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.CheckForRsaLock/ICheckForRsaLockResponseListenerInvoker")]
		public interface ICheckForRsaLockResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("checkForRsaLockResponse", "(Lcom/synevan/healthsafeid/Models/RsaLockResponse;)V", "GetCheckForRsaLockResponse_Lcom_synevan_healthsafeid_Models_RsaLockResponse_Handler:Com.Synevan.Healthsafeid.Tasks.CheckForRsaLock/ICheckForRsaLockResponseListenerInvoker, AndroidHSIDLibrary")]
			void CheckForRsaLockResponse (global::Com.Synevan.Healthsafeid.Models.RsaLockResponse p0);

		}
	}
}
