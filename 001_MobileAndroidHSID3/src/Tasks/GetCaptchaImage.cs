using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Tasks
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/class[@name='GetCaptchaImage']"
	[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetCaptchaImage", DoNotGenerateAcw=true)]
	public partial class GetCaptchaImage : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/synevan/healthsafeid/Tasks/GetCaptchaImage", typeof (GetCaptchaImage));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected GetCaptchaImage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.synevan.healthsafeid.Tasks']/interface[@name='GetCaptchaImage.GetCaptchaImageResponseListener']"
		[global::Android.Runtime.Register ("com/synevan/healthsafeid/Tasks/GetCaptchaImage$GetCaptchaImageResponseListener", "", "Com.Synevan.Healthsafeid.Tasks.GetCaptchaImage/IGetCaptchaImageResponseListenerInvoker")]
		public interface IGetCaptchaImageResponseListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
		{
			[global::Android.Runtime.Register ("getCaptchaImageResponse", "(Landroid/graphics/Bitmap;Ljava/lang/String;Z)V", "GetGetCaptchaImageResponse_Landroid_graphics_Bitmap_Ljava_lang_String_ZHandler:Com.Synevan.Healthsafeid.Tasks.GetCaptchaImage/IGetCaptchaImageResponseListenerInvoker, AndroidHSIDLibrary")]
			void GetCaptchaImageResponse (global::Android.Graphics.Bitmap p0, string p1, bool p2);

		}
	}
}
