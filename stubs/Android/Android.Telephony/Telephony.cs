// Stand-in for Android.Telephony: PhoneStateListener (a device without telephony never calls it) and
// PhoneNumberFormattingTextWatcher (leaves the typed number as it is; no formatting here).
using System;
using Android.Runtime;
using Android.Text;

namespace Android.Telephony
{
    public enum CallState { Idle = 0, Ringing = 1, Offhook = 2 }

    public partial class PhoneStateListener : Java.Lang.Object
    {
        public PhoneStateListener() { }
        protected PhoneStateListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void OnCallStateChanged(CallState state, string phoneNumber) { }
    }

    public partial class PhoneNumberFormattingTextWatcher : Java.Lang.Object, ITextWatcher
    {
        public PhoneNumberFormattingTextWatcher(string countryCode) { }
        protected PhoneNumberFormattingTextWatcher(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public virtual void AfterTextChanged(IEditable s) { }
        public virtual void BeforeTextChanged(Java.Lang.ICharSequence s, int start, int count, int after) { }
        public virtual void OnTextChanged(Java.Lang.ICharSequence s, int start, int before, int count) { }
    }
}
