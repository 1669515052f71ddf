// Stand-in for Android.Text.Method.IKeyListener / DigitsKeyListener: the characters a field accepts.
using System;
using Android.Runtime;

namespace Android.Text.Method
{
    public partial interface IKeyListener : IJavaObject { }

    public partial class DigitsKeyListener : Java.Lang.Object, IKeyListener
    {
        DigitsKeyListener(string accepted) { Accepted = accepted; }
        protected DigitsKeyListener(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
        // Stand-in only: the accepted characters.
        public string Accepted { get; }
        public static DigitsKeyListener GetInstance(string accepted) => new DigitsKeyListener(accepted);
    }
}
