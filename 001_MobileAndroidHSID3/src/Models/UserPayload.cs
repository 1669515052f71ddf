using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Models
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='UserPayload']"
    [global::Android.Runtime.Register("com/synevan/healthsafeid/Models/UserPayload", DoNotGenerateAcw = true)]
    public partial class UserPayload : global::Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Models/UserPayload", typeof(UserPayload));

        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        protected UserPayload(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
