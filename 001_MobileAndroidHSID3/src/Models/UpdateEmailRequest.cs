using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Synevan.Healthsafeid.Models
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.synevan.healthsafeid.Models']/class[@name='UpdateEmailRequest']"
    [global::Android.Runtime.Register("com/synevan/healthsafeid/Models/UpdateEmailRequest", DoNotGenerateAcw = true)]
    public partial class UpdateEmailRequest : global::Java.Lang.Object
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("com/synevan/healthsafeid/Models/UpdateEmailRequest", typeof(UpdateEmailRequest));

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

        protected UpdateEmailRequest(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
