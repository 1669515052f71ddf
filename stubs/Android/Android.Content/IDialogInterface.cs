// Stand-in for Android.Content.IDialogInterface, its click listener and DialogClickEventArgs.
using System;
using Android.Runtime;

namespace Android.Content
{
    public partial interface IDialogInterface : IJavaObject
    {
        void Cancel();
        void Dismiss();
    }

    public partial interface IDialogInterfaceOnClickListener : IJavaObject
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public partial class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public enum DialogButtonType { Positive = -1, Negative = -2, Neutral = -3 }
}
