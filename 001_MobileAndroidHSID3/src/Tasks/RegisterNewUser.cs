using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='RegisterNewUser']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/RegisterNewUser", DoNotGenerateAcw=true)]
	public partial class RegisterNewUser : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/RegisterNewUser", typeof (RegisterNewUser));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected RegisterNewUser (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='RegisterNewUser.RegisterNewUserResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/RegisterNewUser$RegisterNewUserResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.RegisterNewUser/IRegisterNewUserResponseListenerInvoker")]
		public interface IRegisterNewUserResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("registerNewUserResponse", "(ZLcom/synevan/healthsafeid/Models/RegisterNewUserResponse;Z)V", "GetRegisterNewUserResponse_ZLcom_synevan_healthsafeid_Models_RegisterNewUserResponse_ZHandler:Com.Synevan.Healthsafeid.Tasks.RegisterNewUser/IRegisterNewUserResponseListenerInvoker, AndroidHSIDLibrary")]
			void RegisterNewUserResponse (bool p0, global::Com.Synevan.Healthsafeid.Models.RegisterNewUserResponse p1, bool p2);

		}
	}
}
