using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Models
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='UpdatePasswordRequest']"
    [global::Android.Runtime.Register("com/synevan/healthsafeid/Models/UpdatePasswordRequest", DoNotGenerateAcw = true)]
    public partial class UpdatePasswordRequest : global::Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Models/UpdatePasswordRequest", typeof(UpdatePasswordRequest));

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

        protected UpdatePasswordRequest(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
