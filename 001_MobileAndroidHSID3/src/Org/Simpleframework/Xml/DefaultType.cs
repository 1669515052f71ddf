using System;
using Android.Runtime;
using Java.Interop;

namespace Org.Simpleframework.Xml
{
	// Metadata.xml XPath class reference: path="/api/package[@name='org.simpleframework.xml']/class[@name='DefaultType']"
	[global::Android.Runtime.Register ("org/simpleframework/xml/DefaultType", DoNotGenerateAcw=true)]
	public sealed partial class DefaultType : global::Java.Lang.Enum {
		static readonly JniPeerMembers _members = new XAPeerMembers ("org/simpleframework/xml/DefaultType", typeof (DefaultType));

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		internal DefaultType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
